using System.Drawing;

using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/// <summary>
	/// Simulates a CoreAffineTransform
	/// </summary>
	public class AffineTransform
	{
		#region Members
		double	m00, m01, m10, m11, m02, m12;
		#endregion

		#region Constructors
		/// <summary>
		/// The array is read in column order: scale X, shear Y, shear X, scale Y, translate X,
		/// translate Y. It must hold at least six values.
		/// </summary>
		public AffineTransform( double[] _matrix )
		{
			m00 = _matrix[0];
			m10 = _matrix[1];
			m01 = _matrix[2];
			m11 = _matrix[3];
			m02 = _matrix[4];
			m12 = _matrix[5];
		}

		/// <summary>
		/// An identity transform, since a unit scale leaves every matrix entry at identity.
		/// </summary>
		public AffineTransform()
		{
			setToScale( 1, 1 );
		}
		#endregion

		#region Methods
		public void setToScale( double sx, double sy )
		{
			m00 = sx;
			m10 = 0.0;
			m01 = 0.0;
			m11 = sy;
			m02 = 0.0;
			m12 = 0.0;
		}

		public void setToTranslation( double shiftX, double shiftY )
		{
			m00 = 1;
			m10 = 0;
			m01 = 0;
			m11 = 1;
			m02 = shiftX;
			m12 = shiftY;
		}

		public void setTransform( double m00, double m10, double m01,
			double m11, double m02, double m12 )
		{
			this.m00 = m00;
			this.m10 = m10;
			this.m01 = m01;
			this.m11 = m11;
			this.m02 = m02;
			this.m12 = m12;
		}

		/// <summary>
		/// Writes entries in the same order the array constructor reads them, so the output can be
		/// passed back to that constructor.
		/// </summary>
		public void getMatrix( double[] matrix )
		{
			matrix[0] = m00;
			matrix[1] = m10;
			matrix[2] = m01;
			matrix[3] = m11;
			matrix[4] = m02;
			matrix[5] = m12;
		}

		/// <summary>
		/// Only the translation is applied here, and each result is truncated to an int. Scale and
		/// shear are ignored, so (2.0, 3.0) with a shift of 0.7 gives (2, 3).
		/// </summary>
		private Point transform( Point src )
		{
			double x = src.X;
			double y = src.Y;
			return new Point( ( int )( x + m02 ), ( int )( y + m12 ) );
		}

		/// <summary>
		/// Only the scale terms are applied, and the result is truncated. Width 10 scaled by 1.5
		/// gives 15, and width 3 scaled by 0.5 gives 1.
		/// </summary>
		private Size transform( Size src )
		{
			double x = src.Width;
			double y = src.Height;
			return new Size( ( int )( x * m00 ), ( int )( y * m11 ) );
		}

		/// <summary>
		/// Both arrays must hold at least 2 * nPoints values. Each point maps as x' = m00*x + m01*y
		/// + m02 and y' = m10*x + m11*y + m12.
		/// </summary>
		public void transform( double[] srcCoords, double[] dstCoords, int nPoints )
		{
			for ( int i = 0; i < nPoints; i++ )
			{
				double x = srcCoords[i * 2];
				double y = srcCoords[i * 2 + 1];
				dstCoords[i * 2] = m00 * x + m01 * y + m02;
				dstCoords[i * 2 + 1] = m10 * x + m11 * y + m12;
			}
		}

		/// <summary>
		/// The location is moved by the translation and the size is scaled, each step ignoring the
		/// other terms. A scale about the origin therefore leaves the location unchanged.
		/// </summary>
		public Rectangle transform( Rectangle r )
		{
			return new Rectangle( transform( r.Location ), transform( r.Size ) );
		}
		#endregion
	}
}

namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/// <summary>
	/// This is a dummy class, that is only needed to get a ILayoutItem.
	/// In case there is any approach available to get the CoreLayoutItem,
	/// which is connected to the current class, this could be deleted.
	/// </summary>
	public class DummyLayoutFigure : Elrevia.Together.DrawingSurface.ILayoutFigure
	{
		#region Members

		/// <summary>
		/// The dummy path container
		/// </summary>
		private IPathContainer _dummyPathContainer;

		#endregion

		#region Constructors

		/// <summary>
		/// Creates new instance of DummyLayoutFigure and initializes
		/// its DummyPathContainer;
		/// </summary>
		/// <param name="dummyPathContainer">
		/// The path container of the DummyLayoutFigure
		/// </param>
		public DummyLayoutFigure( IPathContainer dummyPathContainer )
		{
			this._dummyPathContainer = dummyPathContainer;
		}

		#endregion

		#region ILayoutFigure Members

		/// <summary>
		/// Checks if the figure is of rectangular shape. For any layout item
		/// to be arranged as child in a composition layout, the figure must
		/// be rectangular
		/// </summary>
		/// <returns>
		/// True if the figure is rectangular, otherwise false
		/// </returns>
		public bool isRectangular()
		{
			// Always reports a non-rectangular figure, so hit-testing goes through the path.
			return false;
		}

		/// <summary>
		/// Returns the path container
		/// </summary>
		/// <param name="bounds">
		/// The rectangle describing the figure boundaries
		/// </param>
		/// <returns>
		/// Returns the path container
		/// </returns>
		public IPathContainer getPathContainer( Rectangle bounds )
		{
			// Bounds are ignored, and the same container is returned for any rectangle.
			return this._dummyPathContainer;
		}

		/// <summary>
		/// Clones the instance of the object
		/// </summary>
		/// <returns>
		/// Cloned instance
		/// </returns>
		public object clone()
		{
			// The container is cloned, so the copy does not share path state with this figure.
			return new DummyLayoutFigure(
				this._dummyPathContainer.clone() as IPathContainer );
		}

		#endregion
	}
}

namespace Elrevia.Together.Diagram.Basics.Diagram
{
	/// <summary>
	/// This is a dummy class, that is only needed to get a ILayoutItem.
	/// In case there is any approach available to get the CoreBoundedFigure,
	/// which is connected to the current class, this could be deleted.
	/// </summary>
	public class DummyBoundedFigure : IBoundedFigure
	{
		#region Members

		/// <summary>
		/// The rectangle describing the boundaries of the bounded figure
		/// </summary>
		private Rectangle _bounds;
        
		/// <summary>
		/// The margin of the bounded figure
		/// </summary>
		private int _margin;

		#endregion		

		#region Constructors

		/// <summary>
		/// Creates new instance of DummyBoundedFigure and
		/// initializes its bounds and its margin
		/// </summary>
		/// <param name="bounds">
		/// The required bounds
		/// </param>
		/// <param name="margin">
		/// The required margin
		/// </param>
		public DummyBoundedFigure( Rectangle bounds, int margin )
		{
			this._bounds = bounds;
			this._margin = margin;
		}

		#endregion
		
		#region IBoundedFigure Members

		/// <summary>
		/// Returns the bounds
		/// </summary>
		/// <returns>
		/// The bounds
		/// </returns>
		public Rectangle getBounds()
		{
			return this._bounds;
		}        

		/// <summary>
		/// Clones the instance of the object
		/// </summary>
		/// <returns>
		/// Cloned instance
		/// </returns>
		public object clone()
		{
			return new DummyBoundedFigure( this._bounds, this.getMargin() );
		}

		/// <summary>
		/// Sets the bounds
		/// </summary>
		/// <param name="bounds">The bounds</param>
		public void setBounds( Rectangle bounds )
		{
			this._bounds = bounds;
		}
		#endregion

		#region IMarginable Members

		/// <summary>
		/// Returns the margin of the layout item
		/// </summary>
		/// <returns>The layout items margin</returns>
		public virtual int getMargin()
		{
			// Always returns zero, whatever margin was given to the constructor, and clone reads
			// this value.
			return 0;
		}

		#endregion
	}
}
