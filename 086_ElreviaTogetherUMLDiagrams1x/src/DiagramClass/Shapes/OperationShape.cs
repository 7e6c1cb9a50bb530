/*
 * Draws an operation inside a classifier compartment and restyles it on each update. It is shown
 * italic and in the ABSTRACT state when the operation is abstract or its parent's metaclass is
 * "Interface". The name is underlined and in the STATIC state when "@Static" is set.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Printing;

using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;
using UMLR=Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.DrawingSurface;
using DSN=Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.Diagram.Basics.Diagram;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes	{
	public class OperationShape : ExtendedInnerMemberShape {
		
		/// <summary>
		/// Private, so it is reached only through the public constructor, which passes true for
		/// showStereotype.
		/// </summary>
		private OperationShape(Reference reference, Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement parent, bool showStereotype) : base(reference, parent, null, true, showStereotype) {
		}
		public OperationShape(Reference reference, Elrevia.Together.Diagram.Basics.Diagram.IDiagramElement parent) : this(reference, parent, true){
			// Sets up in-place editing on the name label after the base has built it.
			NameInplace = new InnerShapeInplace(this, NameLabelShape);
		}
		
		protected override void doSpecificUpdate() {
			// Members of an interface are treated as abstract whatever their own "$abstract" value
			// says.
			bool isInterfaceMember = ("Interface".Equals(Parent.getMetaclass()));
		
			// Short-circuits, so "$abstract" is not read for interface members.
			bool abs = isInterfaceMember || ViewmapUtil.convertFromString(((PropertyMap)ElementEntity).getPropertyValue("$abstract"));
			Style.FontStyleItalic = abs;
			if (abs) {
				// The state is fixed or cancelled on every update, so it follows changes in either
				// direction.
				Style.fixState(StyleStates.ABSTRACT);
			} else {
				Style.cancelState(StyleStates.ABSTRACT);
			}
			
			// Only the name label is underlined for static operations, not the whole shape.
			bool stat = ViewmapUtil.convertFromString(((PropertyMap)ElementEntity).getPropertyValue("@Static"));
			this.NameLabelShape.Style.FontStyleUnderline = stat;
			
			if (stat) {
				this.NameLabelShape.Style.fixState(StyleStates.STATIC);
			} else {
				this.NameLabelShape.Style.cancelState(StyleStates.STATIC);
			}
		}
	}
}
