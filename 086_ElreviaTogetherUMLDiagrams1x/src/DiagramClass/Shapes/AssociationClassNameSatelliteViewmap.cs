/*
 * Draws an association class's name as a satellite label. The label's text is always the element's
 * alias or fully qualified name, and the label turns italic when the parent element's "$abstract"
 * property is true. The shared provider supplies the text, and the nested shape applies the style
 * on each update.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes
{
	public class AssociationClassNameSatelliteViewmap : PropertySatelliteViewmap
	{
		/// <summary>
		/// Every instance shares the single AssociationClassSatellitePropertyProvider.
		/// </summary>
		public AssociationClassNameSatelliteViewmap( string propName ) : base( propName, AssociationClassSatellitePropertyProvider.Instance, false )
		{
		}

		protected override IDiagramElement createTopShape( Reference reference, IDiagramElement parent )
		{
			return new AssociationClassPropertySatelliteShape( reference, parent, base.PropertyName, myPropertyProvider );
		}

		#region AssociationClassPropertySatelliteShape
		public class AssociationClassPropertySatelliteShape : PropertySatelliteShape
		{
			public AssociationClassPropertySatelliteShape( Reference reference, IDiagramElement parent, string propName, ISatellitePropertyProvider valueConverter )
				: base( reference, parent, propName, valueConverter, false )
			{
			}

			/// <summary>
			/// The base update runs first, and then the italic flag is set on the label style it
			/// prepared.
			/// </summary>
			protected override void doSpecificUpdate()
			{
				base.doSpecificUpdate();

				// The parent entity is cast straight to PropertyMap, so any other entity type
				// makes this cast throw InvalidCastException.
				bool AbstractFlag = ViewmapUtil.getPropertyAsBool( ( (PropertyMap)ReferenceParentElement.ElementEntity ).getPropertyValue( "$abstract" ) );

				this.LabelShape.Style.FontStyleItalic = AbstractFlag;
				this.LabelShape.Style.fixState( StyleStates.ABSTRACT );
			}
		}
		#endregion

		#region AssociationClassSatellitePropertyProvider
		public class AssociationClassSatellitePropertyProvider : ISatellitePropertyProvider
		{
			private static ISatellitePropertyProvider instance = null;

			public static ISatellitePropertyProvider Instance
			{
				get
				{
					// The provider is created on first access and the same object is returned
					// afterward.
					if( null == instance )
					{
						instance = new AssociationClassSatellitePropertyProvider();
					}

					return instance;
				}
			}

			private AssociationClassSatellitePropertyProvider()
			{
			}

			public string GetValue( IDiagramElement diagel, string propertyName )
			{
				// propertyName is ignored, so every property shown by this provider yields the
				// alias-or-qualified-name text.
				return InplaceUtils.getAliasOrFQNameText( diagel );
			}
		}
		#endregion
	}
}
