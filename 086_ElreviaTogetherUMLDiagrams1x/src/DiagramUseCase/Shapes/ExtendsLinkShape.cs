/*
 * Draws extends links with an arrow end and the shared use case link style, and supplies the
 * satellite text for the link's condition in brackets.
 */
using System.Drawing.Drawing2D;

using Elrevia.Together.DrawingSurface;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.Shapes
{
	public class ExtendsLinkShape : DiagramLinkShape
	{
        public ExtendsLinkShape(Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest)
            : base(reference, parent, source, dest)
        {
			// The same end decoration is used by includes links.
			setEndDecoration("pointer_arrow");
        }

		protected override ShapeStyle createStyle()
        {
            return new TheUCLinkStyle();
        }
		
		/// <summary>
		/// Single shared provider reached through Instance; the private constructor blocks other
		/// instances.
		/// </summary>
		public class ConditionSatellitePropertyProvider : ISatellitePropertyProvider 
		{
			static private ISatellitePropertyProvider instance;
			private ConditionSatellitePropertyProvider()
			{
			}
		
			/// <summary>
			/// Ignores propertyName and always reads "$condition", wrapping the value with the
			/// bracket pair "[]".
			/// </summary>
			public string GetValue(IDiagramElement diagel, string propertyName)
			{
				
				return Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace.InplaceUtils.addBrackets(diagel.ElementEntity.getPropertyValue("$condition"), "[]");
			}

			/// <summary>
			/// Created on first access and reused afterwards, without locking.
			/// </summary>
			public static ISatellitePropertyProvider Instance
			{
				get
				{
					if (instance == null)
					{
						instance = new ExtendsLinkShape.ConditionSatellitePropertyProvider();
					}
					return instance;
				}
			}	
		}
	}
}
