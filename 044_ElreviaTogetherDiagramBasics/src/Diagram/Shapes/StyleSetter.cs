/*
 * Single shared operator that fills a shape's style defaults from its parent shape's style, with
 * the true flag passed to setDefaultStyle.
 */
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;

namespace Elrevia.Together.Diagram.Basics.Diagram.Shapes
{
	/// <summary>
	/// Summary description for StyleSetter.
	/// </summary>
	public class StyleSetter : IShapeOperator
	{
		private static StyleSetter fld_instance = null;

		public static StyleSetter Instance
		{
			get
			{
				if( fld_instance == null )
				{
					// Created on first access and reused after that; the constructor is private,
					// so this is the only instance.
					fld_instance = new StyleSetter();
				}
				return fld_instance;
			}
		}
		
		#region IShapeOperator Members

		public void execute(Elrevia.Together.DrawingSurface.IShape shape, Elrevia.Together.DrawingSurface.IShape parent)
		{
			shape.Style.setDefaultStyle(parent.Style, true);
		}

		#endregion

		private StyleSetter()
		{
		}
	}
}
