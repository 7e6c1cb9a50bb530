/*
 * Draws includes links with an arrow end and the shared use case link style. Its nested provider
 * returns one fixed resource string no matter which element or property it is given.
 */
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using ResourcesAccess = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using static Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.DiagramUseCase.Shapes
{
	public class IncludesLinkShape : DiagramLinkShape
    {
        public IncludesLinkShape(Reference reference, IDiagramElement parent, IDiagramElement source, IDiagramElement dest)
            : base(reference, parent, source, dest)
        {
			// The same end decoration is used by extends links.
			setEndDecoration("pointer_arrow");
        }
		protected override ShapeStyle createStyle()
        {
            return new TheUCLinkStyle();
        }
		
		/// <summary>
		/// Single shared provider; the private constructor forces callers to go through Instance.
		/// </summary>
		public class IncludeSatellitePropertyProvider : ISatellitePropertyProvider 
		{
			private static IncludeSatellitePropertyProvider instance;

			private IncludeSatellitePropertyProvider()
			{
			}

			/// <summary>
			/// Both arguments are ignored; the result is the caller's "IncludesLinkViewmap"
			/// resource string.
			/// </summary>
			public string GetValue(IDiagramElement diagel, string propertyName)
			{
				return ResManager.CallerResourceProvider().GetString("IncludesLinkViewmap");
			}

			/// <summary>
			/// Created on first access and reused afterwards, without locking.
			/// </summary>
			public static IncludesLinkShape.IncludeSatellitePropertyProvider Instance
			{
				get
				{
					if ( instance == null )
					{
						instance = new IncludesLinkShape.IncludeSatellitePropertyProvider();
					}
					return instance;
				}
			}	
		}
	}
}
