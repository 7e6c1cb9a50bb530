/*
 * Declares an edge label that computes its rotation from the start and end points of a guide
 * segment, reports bounds, shifts by x and y offsets, copies itself and hands out a Descriptor.
 * The Descriptor holds position, size, a Rotation and a Constraints set, and readFrom takes its
 * values from another Descriptor.
 */
using System;
using System.Drawing;
using com.tormera.modules.nlayout.geometry;
using com.tormera.modules.nlayout.util;

namespace com.tormera.modules.nlayout.graph.edge
{
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface Label
	{

        void calculateRotation(java.awt.Point startPointOfGuideSegment, java.awt.Point endPointOfGuideSegment);


        java.awt.Rectangle getBoundsTo(java.awt.Rectangle storage);


        void applyParallelTranslation(int shiftX, int shiftY);

        com.tormera.modules.nlayout.graph.edge.Label getCopy();


        com.tormera.modules.nlayout.graph.edge.Label.Descriptor getDescriptor();

		[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/util/ConstraintSet;")]
		[com.ms.vjsharp.cor.JavaInterface()]
		[com.ms.vjsharp.cor.JavaFlags(1545)]
		public interface Constraints:com.tormera.modules.nlayout.util.ConstraintSet
		{
			/// <summary>
			/// Flag keys, distinct powers of two: 1, 2 and 4.
			/// </summary>
			public const int ORIENTED = 1;

			public const int CALULATE_ROTATION_INSTRUCTION = 2;

			public const int OVER_EDGE_POSITIONING = 4;

			/// <summary>
			/// Key 0 selects the affixment group, with values 3, 6 and 16 below; these are ints, so
			/// passing one to ConstraintSet picks setConstraint(int, float) by implicit conversion.
			/// </summary>
			public const int AFFIXMENT_GROUP = 0;

			public const int START_AFFIXMENT_GROUP = 3;

			public const int END_AFFIXMENT_GROUP = 6;

			public const int NO_AFFIXMENT_GROUP = 16;

			/// <summary>
			/// Key 1 repeats the value of ORIENTED. Its prescription values 2, 4 and 8 are sbytes
			/// and likewise take the float overload.
			/// </summary>
			public const int POSITION_PRESCRIPTION = 1;

			public const System.SByte KEEP_WEIGHT_COEFF_POSITION_PRESCRIPTION = (System.SByte) 2;

			public const System.SByte NO_POSITION_PRESCRIPTION = (System.SByte) 4;

			public const System.SByte SIMPLE_FIXATION_POSITION_PRESCRIPTION = (System.SByte) 8;

			public const int ORDERING_NO_IN_GROUP = 2;

			/// <summary>
			/// The weight coefficient defaults to 0.5 and is paired with MIN and MAX constants of
			/// 0.05 and 0.95; for example 0.5 lies between them, while 0.0 or 1.0 falls outside.
			/// </summary>
			public const int WEIGHT_COEFFICIENT = 3;

			public const float DEFAULT_WEIGHT_COEFFICIENT = 0.5f;

			public const float MIN_WEIGHT_COEFFICIENT = 0.05f;

			public const float MAX_WEIGHT_COEFFICIENT = 0.95f;
		}
		
		[com.ms.vjsharp.cor.JavaInterface()]
		[com.ms.vjsharp.cor.JavaFlags(1545)]
		public interface Descriptor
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
			
			com.tormera.modules.nlayout.geometry.Rotation getRotation();
			
			void  setRotation(com.tormera.modules.nlayout.geometry.Rotation rotation);
			
			com.tormera.modules.nlayout.graph.edge.Label.Constraints getConstraints();
			
			void  setConstraints(com.tormera.modules.nlayout.graph.edge.Label.Constraints constraints);
			
			void  readFrom(com.tormera.modules.nlayout.graph.edge.Label.Descriptor descriptor);
		}
	}
}
