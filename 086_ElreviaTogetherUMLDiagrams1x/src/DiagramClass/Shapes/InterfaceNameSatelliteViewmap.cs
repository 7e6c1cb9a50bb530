/*
 * Shows an interface's name as a satellite label attached to the node. The viewmap creates an
 * InterfacePropertySatelliteShape, and that shape's italic label is fixed in the "interface" style
 * state. The label text comes from a single shared provider that ignores the requested property
 * and returns the element's alias or fully qualified name.
 */
using System;
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.Util;
using D=Elrevia.Together.DrawingSurface;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes
{
	public class InterfaceNameSatelliteViewmap : PropertySatelliteViewmap {
		/// <summary>
		/// Always uses the shared provider, so every satellite created by this viewmap shows the
		/// same kind of name text.
		/// </summary>
		public InterfaceNameSatelliteViewmap(System.String propName) :base(propName, InterfaceSatellitePropertyProvider.Instance, false){
		}
		
		protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent) {
			// Passes the property name and provider that the base viewmap stored, so the shape
			// reads its text through them.
			return new InterfacePropertySatelliteShape(reference, parent, PropertyName, myPropertyProvider);
		}

		public class InterfacePropertySatelliteShape : Elrevia.Together.Diagram.Basics.Diagram.Shapes.PropertySatelliteShape {
			public InterfacePropertySatelliteShape(Reference reference, IDiagramElement parent, System.String propName, ISatellitePropertyProvider valueConverter) : base(reference, parent, propName, valueConverter, false){
				// Italic is set first, then the "interface" state is fixed on the label's style.
				this.LabelShape.Style.FontStyleItalic = true;
				this.LabelShape.Style.fixState("interface");
			}

		}
	}

	public class InterfaceSatellitePropertyProvider : ISatellitePropertyProvider{
		/// <summary>
		/// Holds the single shared provider, created on first access to Instance.
		/// </summary>
		private static ISatellitePropertyProvider _instance;

		/// <summary>
		/// The private constructor makes Instance the only way to get a provider.
		/// </summary>
		private InterfaceSatellitePropertyProvider(){

		}

		/// <summary>
		/// The propertyName argument is ignored, so any property asked for yields the alias or
		/// fully qualified name.
		/// </summary>
		public System.String GetValue(IDiagramElement diagel, System.String propertyName) {
			return InplaceUtils.getAliasOrFQNameText(diagel);
		}

		/// <summary>
		/// Creates the provider on first use and returns the same object after that.
		/// </summary>
		public static ISatellitePropertyProvider Instance{
			get {
				if (_instance == null)
					_instance = new InterfaceSatellitePropertyProvider();
				return _instance;
			}
		}
	}
}
