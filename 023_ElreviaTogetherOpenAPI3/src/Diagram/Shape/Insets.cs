namespace Elrevia.Together.OpenAPI3.Diagram.Shape
{
	/// <summary>
	/// Represents distances between shape border and it's children.
	/// </summary>
	public struct Insets 
	{
		/// <summary>
		/// Creates Insets instance with specified margins.
		/// </summary>
		/// <param name="top">Top margin.</param>
		/// <param name="left">Left margin.</param>
		/// <param name="bottom">Bottom margin.</param>
		/// <param name="right">Right margin.</param>
		public Insets(int top, int left, int bottom, int right)
		{
			// The parameter order is top, left, bottom, right, not the left, top, right, bottom
			// order used by Rectangle.
			this.top = top;
			this.left = left;
			this.bottom = bottom;
			this.right = right;
		}

		/// <summary>
		/// Gets an Insets instance with zero-valued margins.
		/// </summary>
		public static Insets Empty
		{
			// Returns a fresh value each time. Being a struct, Insets is copied on assignment, so
			// changing a copy never changes Empty.
			get {return new Insets(0, 0, 0, 0);}
		}

		/// <summary>
		/// Gets a value indicating whether this Insets instance is empty.
		/// </summary>
		public bool IsEmpty
		{
			get {return top == 0 && left == 0 && bottom == 0 && right == 0;}
		}

		/// <summary>
		/// The left and right margins together.
		/// </summary>
		public int width
		{
			get {return left + right;}
		}

		/// <summary>
		/// The top and bottom margins together.
		/// </summary>
		public int height
		{
			get {return top + bottom;}
		}

		/// <summary>
		/// The top margin.
		/// </summary>
		public int top;  

		/// <summary>
		/// The left margin.
		/// </summary>
		public int left;  
		
		/// <summary>
		/// The bottom margin.
		/// </summary>
		public int bottom;  

		/// <summary>
		/// The right margin.
		/// </summary>
		public int right;  
	}
}
