namespace com.elrevia.cbuilder.ui
{
	/// <summary>
	/// The margins around a control or inside a container, in pixels.
	/// </summary>
	public class Insets
	{
		public static readonly Insets NONE = new Insets(0, 0, 0, 0);

		public int top;
		public int left;
		public int bottom;
		public int right;

		public Insets(int top, int left, int bottom, int right)
		{
			this.top = top;
			this.left = left;
			this.bottom = bottom;
			this.right = right;
		}
	}
}
