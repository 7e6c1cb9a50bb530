/*
 * Creates a new style object for each kind of shape through one lazily created shared factory.
 * Styles of the same class still share their class's static table. createInnerElementStyle and
 * createInnerNodeStyle both produce an InnerNodeStyle.
 */
namespace Elrevia.Together.DrawingSurface.Shapes
{
	public class StyleFactory
	{
		private static StyleFactory instance;

		public ShapeStyle createSimpleStyle()
		{
			// A plain DynamicShapeStyle, with no override table defined in this file.
			return new DynamicShapeStyle();
		}
		public ShapeStyle createNameStyle()
		{
			return new NameStyle();
		}
		public ShapeStyle createStereotypeStyle()
		{
			return new StereotypeStyle();
		}
		public ShapeStyle createCompartmentStyle()
		{
			return new CompartmentStyle();
		}
		public ShapeStyle createDiagramStyle()
		{
			return new DefaultDrawingStyle();
		}
		public ShapeStyle createTopElementStyle()
		{
			return new TopElementStyle();
		}
		public ShapeStyle createInnerElementStyle()
		{
			return new InnerNodeStyle();
		}
		public ShapeStyle createInnerNodeStyle()
		{
			return new InnerNodeStyle();
		}
		public ShapeStyle createMultiTextStyle()
		{
			return new MultiTextStyle();
		}
		public ShapeStyle createExplanationStyle()
		{
			return new ExplanationStyle();
		}
		public ShapeStyle createDashBorderStyle()
		{
			return new DashBorderStyle();
		}
		public ShapeStyle createCustomBorderStyle()
		{
			return new CustomBorderStyle();
		}

		public static StyleFactory Instance
		{
			get
			{
				// Created on first access and reused afterwards.
				if (instance == null)
				{
					instance = new StyleFactory();
				}
				return instance;
			}
		}
	}
}
