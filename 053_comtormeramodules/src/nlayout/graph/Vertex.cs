/*
 * Declares the vertex contract of the layout graph. A vertex hands out a Descriptor carrying its
 * position, size, area Shape, compound flag and a Constraints set, and it can also report its size
 * and position and be resized directly. Info widens Descriptor with flags for whether the stored
 * position and size are valid. Constraints adds no methods of its own: it reuses the generic
 * ConstraintSet get and set calls with the keys and defaults declared here.
 */
using System;
using System.Drawing;

namespace com.tormera.modules.nlayout.graph
{
	/// <summary>
	/// The attribute string gives a count and then the Java-style interfaces this type extends,
	/// matching the C# base list below.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/GraphElement;")]
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface Vertex:com.tormera.modules.nlayout.graph.GraphElement
	{
		com.tormera.modules.nlayout.graph.Vertex.Descriptor getDescriptor();
		
		java.awt.Dimension getSizeTo(java.awt.Dimension sizeStorage);
		
		java.awt.Point getPositionTo(java.awt.Point positionStorage);
		
		void  resize(int newWidth, int newHeight);

		[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/util/ConstraintSet;")]
		[com.ms.vjsharp.cor.JavaInterface()]
		[com.ms.vjsharp.cor.JavaFlags(1545)]
		public interface Constraints:com.tormera.modules.nlayout.util.ConstraintSet
		{
			/// <summary>
			/// The six flag keys here are distinct powers of two, 1 through 32.
			/// </summary>
			public const int EXTERNAL_CHILD = 1;

			public const int SIDE_AFFIXED_CHILD = 2;

			public const int CHILDREN_ARE_FREE = 4;

			public const int IS_CIRCULAR = 8;

			public const int PREDEFINED_COORDINATES = 16;

			public const int CAN_BE_OVERLAPPED = 32;

			/// <summary>
			/// From here the keys run 0 to 3 and reuse values of the flag keys above, with float or
			/// sbyte defaults. ConstraintSet has only bool and float setters, so an sbyte such as
			/// DEAFULT_PARENT_ATTACH_SIDE picks setConstraint(int, float) by implicit conversion,
			/// never the bool overload.
			/// </summary>
			public const int PARENT_ATTACH_SIDE = 0;

			public const System.SByte DEAFULT_PARENT_ATTACH_SIDE = (System.SByte) 77;

			public const int SIDE_RELATIVE_ALIGN = 1;

			public const float DEAFAULT_SIDE_RELATIVE_ALIGN = 0.5F;

			public const int SIDE_WEIGHT = 2;

			public const float DEAFAULT_SIDE_WEIGHT = 0.0F;

			public const int POSITION_PRESCRIPTION = 3;

			public const System.SByte PARENT_RELATIVE_POSITION_PRESCRIPTION = (System.SByte) 4;

			public const System.SByte DEFAULT_POSITION_PRESCRIPTION = (System.SByte) 8;
		}
		
		[com.ms.vjsharp.cor.JavaInterface()]
		[com.ms.vjsharp.cor.JavaFlags(1545)]
		[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/GraphElement+Descriptor;")]
		public interface Descriptor:com.tormera.modules.nlayout.graph.GraphElement.Descriptor
		{
			void  setPosition(java.awt.Point position);
			
			void  setPosition(int x, int y);
			
			int getX();
			
			void  setX(int x);
			
			int getY();
			
			void  setY(int y);
			
			void  setSize(java.awt.Dimension size);
			
			void  setSize(int width, int height);
			
			int getWidth();
			
			void  setWidth(int width);
			
			int getHeight();
			
			void  setHeight(int height);
			
			void  setArea(Shape shape);
			
			Shape getArea();
			
			bool isCompound();
			
			Vertex.Constraints getConstraints();
			
			void  setConstraints(Vertex.Constraints childConstraint);
			
			void  readFrom(Vertex.Descriptor descriptorToBeRead);
		}
		
		[com.ms.vjsharp.cor.JavaInterfaces("2;com/tormera/modules/nlayout/graph/Vertex+Descriptor;com/tormera/modules/nlayout/graph/GraphElement+Info;")]
		[com.ms.vjsharp.cor.JavaInterface()]
		[com.ms.vjsharp.cor.JavaFlags(1545)]
		public interface Info:Vertex.Descriptor, com.tormera.modules.nlayout.graph.GraphElement.Info
		{
			bool positionIsValid();
			
			void  setPositionisValid(bool isValid);
			
			bool sizeIsValid();
			
			void  setSizeIsValid(bool isValid);
		}
	}
}
