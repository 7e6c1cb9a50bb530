/*
 * Defines two label styles for interface names, each with a static table of initial properties
 * shared by all its instances. The inner style is bold and italic; the outer one is bold only.
 * Both have a transparent background, no shadow and no border.
 */
using System.Collections;
using System.Windows.Forms;
using System.Drawing;

using Elrevia.Together.DrawingSurface;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Shapes	{
    public class IfaceNameLabelStyle : DynamicShapeStyle {
		/// <summary>
		/// Built once in the static constructor; getInitialState returns this same table to every
		/// instance.
		/// </summary>
		private static Hashtable myInit;
		
		static IfaceNameLabelStyle() {
			// Capacity 6 with load factor 1.0 holds the five entries below without resizing.
			myInit = new Hashtable(6, 1.0f);
		
			myInit[ShapeStyleProperties.BackColor] = System.Drawing.Color.Transparent;
			myInit[ShapeStyleProperties.FontStyleBold] = true;
			myInit[ShapeStyleProperties.FontStyleItalic] = true;
			myInit[ShapeStyleProperties.DrawShadow] = false;
			myInit[ShapeStyleProperties.DrawBorder] = false;
		}
		
		protected override Hashtable getInitialState(){
			return myInit;
		}
	}

    public class IfaceOuterNameLabelStyle : DynamicShapeStyle {
        private static Hashtable myInit;

        static IfaceOuterNameLabelStyle() {
            // Capacity 5 with load factor 1.0 fits the four entries set here.
            myInit = new Hashtable(5, 1.0f);

            myInit[ShapeStyleProperties.BackColor] = System.Drawing.Color.Transparent;
            myInit[ShapeStyleProperties.FontStyleBold] = true;
            myInit[ShapeStyleProperties.DrawShadow] = false;
            myInit[ShapeStyleProperties.DrawBorder] = false;
        }

        protected override Hashtable getInitialState() {
            return myInit;
        }
    }
}
