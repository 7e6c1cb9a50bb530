using System;
using com.tormera.modules.impl.nlayout.util;
using com.tormera.modules.nlayout.adjustment;
using com.tormera.modules.nlayout.graph;
using com.tormera.modules.nlayout.uml;

namespace com.tormera.modules.impl.nlayout
{
	
	/// <summary>This interface defines custom methods that should be implemented by
	/// objects used for testing.
	/// <p>
	/// Test instances are retrieved through an {@link com.tormera.modules.impl.nlayout.Test.Creator
	/// object creator}.</p>
	/// 
	/// </summary>
	/// <seealso cref="Test.Creator">
	/// </seealso>
	public interface Test
	{
        /// <summary> Creates test instances.</summary>
        public interface Creator
        {
            Test createTest();
        }

        public class ShapePrinter : ObjectPrinter
        {
            private java.lang.StringBuffer buffer;
            public ShapePrinter()
            {
                buffer = new java.lang.StringBuffer();
            }

            public override System.String print(System.Object obj)
            {
                if (obj == null)
                {
                    return "null";
                }
                // Vertices and shapes append to the shared buffer; any other object gives an empty
                // string.
                if (obj is Vertex)
                {
                    print((Vertex) obj);
                }
                else if (obj is java.awt.Shape)
                {
                    // The object is checked against java.awt.Shape but cast to the graph Shape
                    // type, so the cast fails for an object that is only the former.
                    print((com.tormera.modules.nlayout.graph.Shape) obj);
                }
                System.String result = buffer.ToString();
                // The buffer is cleared after each call so one print never carries text into the
                // next.
                buffer.setLength(0);
                return result;
            }

            private void print(Vertex vertex)
            {
                buffer.append("\n vertex with id ");
                buffer.append(vertex.getId());
                buffer.append(" has the following shape:");
                print(vertex.getDescriptor().getArea());
            }
            
            private void print(com.tormera.modules.nlayout.graph.Shape shape)
            {
                if (shape == null)
                {
                    buffer.append("null\n");
                    return ;
                }
                PathIterator it = shape.getPathIterator(null);
                // Six slots cover the most points any path segment returns.
                double[] coords = new double[6];
                int newPoint = System.Int32.MinValue;
                int cell;
                buffer.append("\n");
                for (; !it.isDone();)
                {
                    // Slots are preset to Int32.MinValue so the loop below can stop at the first
                    // one the segment left unset.
                    setCoords(coords, System.Int32.MinValue);
                    newPoint = it.currentSegment(coords);
                    buffer.append(translateType(newPoint));
                    buffer.append(" : ");
                    for (cell = 0; cell < coords.Length; cell++)
                    {
                        double cor = coords[cell];
                        // A coordinate equal to the marker value ends the segment's output, so a
                        // real coordinate of that value would be cut off.
                        if (cor == System.Int32.MinValue)
                        {
                            break;
                        }
                        buffer.append(cor);
                        buffer.append("  ");
                    }
                    buffer.append("\n");
                    it.next();
                }
            }
            
            private void  setCoords(double[] coords, double value)
            {
                for (int i = 0; i < coords.Length; i++)
                {
                    coords[i] = value;
                }
            }

            /// <summary>
            /// Segment type codes follow the java.awt.geom.PathIterator constants SEG_MOVETO to
            /// SEG_CLOSE.
            /// </summary>
            private System.String translateType(int type)
            {
                if (type == 4)
                {
                    return "close   ";
                }
                if (type == 3)
                {
                    return "bezeir^3";
                }
                if (type == 1)
                {
                    return "line    ";
                }
                if (type == 0)
                {
                    return "move to ";
                }
                if (type == 2)
                {
                    return "bezeir^2";
                }
                return "unknown";
            }
            static private ObjectPrinter printer = null;
            /// <summary>
            /// The printer is created lazily and shared; it holds one buffer, so concurrent calls
            /// would mix their output.
            /// </summary>
            static public ObjectPrinter getPrinter()
            {
                if (printer == null)
                    printer = new ShapePrinter();
                return printer;
            }
        }

        
		
		/// <summary> Associates the given graph with <code>this</code>.
		/// 
		/// </summary>
		/// <param name="graph">graph to use
		/// </param>
		/// <seealso cref="Graph">
		/// </seealso>
		void  setGraph(Graph graph);
		
		/// <summary> Associates the given {@link DiagramType diagram type} with
		/// <code>this</code>.
		/// 
		/// </summary>
		/// <param name="diagramType">the type of layout to use
		/// 
		/// </param>
		/// <seealso cref="DiagramType">
		/// </seealso>
		void  setDiagramType(DiagramType diagramType);
		
		/// <summary> Sets the property manager to use for adjustments.
		/// <p>
		/// Be careful to pass the right property to each test.</p>
		/// 
		/// </summary>
		/// <param name="propertyManager">manager to use in adjustments
		/// 
		/// </param>
		/// <seealso cref="PropertyManager">
		/// </seealso>
		void  setPropertyManager(PropertyManager propertyManager);
		
		/// <summary> Retrieves the viewer associated with the test.
		/// </summary>
		System.Object getViewer();
	}
}
