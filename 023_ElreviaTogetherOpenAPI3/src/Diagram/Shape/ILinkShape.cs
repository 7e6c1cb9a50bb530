/*
 * Shape of a link: it connects source and destination shapes at given points, keeps an indexed
 * list of bend points, carries label shapes attached per property, and draws with a replaceable
 * ILinkShapeStyle.
 */
using System;
using System.Collections;
using System.Drawing; 

namespace Elrevia.Together.OpenAPI3.Diagram.Shape
{
	public interface ILinkShape : IShape
	{
		// updates positions of labels
		void updateLabelPositions();
		void updateConnection();
		
		// labels
		IList LabelShapes
		{
			get;
		}

		// link shape connectivity
		IShape SourceShape
		{
			get;
			set;
		}

		IShape DestinationShape
		{
			get;
			set;
		}

		Point SourcePoint
		{
			get;
			set;
		}

		Point DestinationPoint
		{
			get;
			set;
		}

		Boolean isValidConnection();

		// point management
		IEnumerator PointListEnumerator
		{
			get;
		}


		void addPoint(Point p);
		
		void setPointAt(Point p, int index);

		void insertPointAt(Point p, int index);
		void removePointAt(int index);
		void removePoints();
		
		Point getPointAt(int index);
		int pointCount();

		int splitSegment(int x, int y);

		Boolean joinSegments(int x, int y);

		// attaching labels
		void attachLabel(String propertyName, String propertyValue, int position);
		/// <summary>
		/// These attachLabel overloads add an optional inplace edit region, a given label text
		/// shape, or both.
		/// </summary>
		void attachLabel(String propertyName, String propertyValue, int position, IShapeInplace inplace);
		void attachLabel(String propertyName, String propertyValue, int position, ITextShape labelShape);
		void attachLabel(String propertyName, String propertyValue, int position, ITextShape labelShape, IShapeInplace inplace);
		
		//  link shape style
		ILinkShapeStyle LinkStyle
		{
			get;
			set;
		}

		// start end end shape rerouting
		Boolean StartReroutable
		{
			// StartReroutable and EndReroutable have setters only, so callers cannot read them
			// back through this interface.
			set;
		}
		
		Boolean EndReroutable
		{
			set;
		}
	}
}
