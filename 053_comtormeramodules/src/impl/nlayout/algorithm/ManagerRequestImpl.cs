/*
 * Carries the inputs of one layout request to an algorithm: the graph, print options, diagram
 * type, a property manager and a visible-area proportion. It is a plain holder with constructors
 * for an empty request or one with a graph, plus setters for everything else. Values are stored as
 * given, without any checks.
 */
#region Using directives

using System;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

using com.tormera.modules.nlayout.@event;
using com.tormera.modules.nlayout.adjustment;
using com.tormera.modules.nlayout.uml;
using com.tormera.modules.nlayout.algorithm;
using com.tormera.modules.nlayout.graph;

#endregion

namespace com.tormera.modules.impl.nlayout.algorithm
{
    [JavaInterfaces("1;com/tormera/modules/nlayout/algorithm/ManagerRequest;")]
    public class ManagerRequestImpl : ManagerRequest
    {
        private Graph myGraph;
        private PrintOptions myPrintOptions;
        /// <summary>
        /// Not a constructor argument, so it stays null until setPropertyManager is called.
        /// </summary>
        private PropertyManager myPropertyManager;
        private DiagramType myDiagramType;
        /// <summary>
        /// Starts at 1.0 whichever constructor is used; only setVisibleAreaProportion changes it,
        /// and the value is not range-checked.
        /// </summary>
        private double visibleAreaProportion = 1.0D;
        /// <summary>
        /// Both shorter constructors pass nulls on to the three-argument one, so the fields are
        /// assigned in one place.
        /// </summary>
        public ManagerRequestImpl() : this((Graph)null, (PrintOptions)null, (DiagramType)null)
        {
        }

        public ManagerRequestImpl(Graph graph) : this(graph, (PrintOptions)null, (DiagramType)null)
        {
        }

        public ManagerRequestImpl(Graph graph, PrintOptions printOptions, DiagramType diagramType)
        {
            this.myGraph = graph;
            this.myPrintOptions = printOptions;
            this.myDiagramType = diagramType;
        }

        public virtual void setPropertyManager(PropertyManager propertyManager)
        {
            this.myPropertyManager = propertyManager;
        }

        public virtual PropertyManager getPropertyManager()
        {
            return this.myPropertyManager;
        }

        public virtual void setGraph(Graph graph)
        {
            this.myGraph = graph;
        }

        public virtual Graph getGraph()
        {
            return this.myGraph;
        }

        public virtual void setPrintOptions(PrintOptions printOptions)
        {
            this.myPrintOptions = printOptions;
        }

        public virtual PrintOptions getPrintOptions()
        {
            return this.myPrintOptions;
        }

        public virtual DiagramType getDiagramType()
        {
            return this.myDiagramType;
        }

        public virtual void setDiagramType(DiagramType diagramType)
        {
            this.myDiagramType = diagramType;
        }

        public virtual double getVisibleAreaProportion()
        {
            return this.visibleAreaProportion;
        }

        public virtual void setVisibleAreaProportion(double visibleAreaProportion)
        {
            this.visibleAreaProportion = visibleAreaProportion;
        }

        /// <summary>
        /// Leaves out the property manager and the visible-area proportion.
        /// </summary>
        public override String ToString()
        {
            return new java.lang.StringBuffer().append("ManagerRequest: graph = ").append(this.myGraph).append("\n printOptions = ").append(this.myPrintOptions).append("\n diagram type = ").append(this.myDiagramType).ToString();
        }
    }
}
