namespace Elrevia.Together.DrawingSurface
{
	/// <summary>
	///  Interface for inplace editor of the drawing surface.
	/// </summary>
	public interface IShapeInplace
	{
		/// <summary>
		/// Specifies what content is being edited.
		/// </summary>
		/// <value>
		/// String.
		/// </value>
		/// <returns>
		/// String.
		/// </returns>
		string Type { get; set; }

		/// <summary>
		/// Specifies the position and dimensions of the shape being edited.
		/// </summary>
		/// <value>
		/// Rectangle.
		/// </value>
		/// <returns>
		/// Rectangle.
		/// </returns>
		System.Drawing.Rectangle Bounds { get; }

		/// <summary>
		/// Gets the text being edited.
		/// </summary>
		/// <value>
		/// String - text being edited.
		/// </value>
		/// <returns>
		/// String - text being edited.
		/// </returns>
		string Text { get; }

		/// <summary>
		/// Gets information to put in ToolTip control that can be displayed near the edit box.
		/// </summary>
		/// <value>
		/// string.
		/// </value>
		/// <returns>
		/// Text to be put into tooltip.
		/// </returns>
		string ToolTip { get; }

		/// <summary>
		/// Reterive Font used to Current text from Diagram
		/// </summary>
		/// <value>
		/// <code>Font</code> of Current text.
		/// </value>
		System.Drawing.Font Font { get; }

		/// <summary>
		/// The edited shape.
		/// </summary>
		IShape Shape { get; set; }

		/// <summary>
		/// Callback for editor to pass the new values.
		/// </summary>
		/// <param name = "newText">Edited text or null if the launcher doesn't support passing of the text.</param>
		void OnEditFinished(string newText);
	}
}
