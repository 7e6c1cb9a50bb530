#pragma warning disable 109

namespace com.elrevia.cbuilder.ui
{



public class Rect
{
	public unsafe Rect()
	{
		this.x = 0;
		this.y = 0;
		this.width = 0;
		this.height = 0;
	}

	/// <summary>
	/// Chains to the default constructor first, then overwrites all four fields.
	/// </summary>
	public unsafe Rect(int x, int y, int w, int h) : this()
	{
		this.x = x;
		this.y = y;
		this.width = w;
		this.height = h;
	}

	/// <summary>
	/// Inflate this rect by the given amount
	/// </summary>
	/// <remarks>Note that this method preserves the location of the center of the rectangle.
	/// </remarks>
	public unsafe virtual void  inflate(int dx, int dy)
	{
		// Each side moves out by dx and dy, so width and height grow by twice the amount. For
		// example, inflating (10,10,4,4) by 2,1 gives (8,9,8,6). Negative values shrink the rect,
		// and width or height can go below zero.
		x -= dx;
		width += dx * 2;
		y -= dy;
		height += dy * 2;
	}

	/// <summary>
	/// Compares this Rect with the specified object
	/// </summary>
	/// <returns>
	/// true if the rectangles are equal, false otherwise
	/// </returns>
	public unsafe override bool Equals(System.Object obj)
	{
		// A subclass instance with the same bounds also compares equal here. GetHashCode is not
		// overridden to match.
		if (obj is Rect)
		{
			Rect r = (Rect) obj;
			return (r.width == width) && (r.height == height) && (r.x == x) && (r.y == y);
		}
		else
		{
			return false;
		}
	}


	/// <summary>
	/// Creates a duplicate of this object.
	/// </summary>
	/// <returns>
	/// the cloned object.
	/// </returns>
	public unsafe virtual System.Object MemberwiseClone()
	{
		return base.MemberwiseClone();
	}

	/// <summary>
	/// Gets a String representing this rect.
	/// </summary>
	/// <returns>
	/// a String representation of the bounds of this Rectangle.
	/// </returns>
	public unsafe override System.String ToString()
	{
		// The string comes from the J# runtime's default object formatting, not from the field
		// values.
		return com.ms.vjsharp.lang.ObjectImpl.jloToString((System.Object) this);
	}
	public	int      x;
	public	int      y;
	public	int      width;
	public	int      height;
} // Rect
} // namespace com.elrevia.cbuilder.ui
