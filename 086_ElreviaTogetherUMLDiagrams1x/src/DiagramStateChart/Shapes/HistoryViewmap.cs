/*
 * Shows a History node as a 30x30 circle with a centred letter, "H" or "H*" for deep history.
 * HistoryShape holds the letter as a child text shape. The constructor sets the letter from
 * isDeep, and doSpecificUpdate resets it from the entity's $deep property unless the shape was
 * built as deep. HStyle styles the letter with a transparent background, a bold, size-adjusted
 * font and no border. HystoryStyle turns off the node's shadow.
 */
using System;
using System.Drawing;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.DrawingSurface.Shapes.Figure;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Viewmap;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using System.Collections;
using System.Collections.Specialized;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.Shapes {
    public class HistoryViewmap : MutableNodeViewmap {
        protected override IDiagramElement createTopShape(Reference reference, IDiagramElement parent) {
            return new HistoryShape(reference, parent);            
        }
    }
    public class HistoryShape : TopShape {
        private ScalableTextShape letter;
        /// <summary>
        /// Set only in the constructor. When true, the letter stays "H*" whatever $deep holds.
        /// </summary>
        private bool deep;

        /// <summary>
        /// The default is not deep, so the $deep property alone decides the letter.
        /// </summary>
        public HistoryShape(Reference reference, IDiagramElement parent) : this(reference, parent, false) {}
        public HistoryShape(Reference reference, IDiagramElement parent, 
            bool isDeep) : base(reference, parent) {
            deep = isDeep;

            PreferredSize = new Size(30, 30);
            Size = new Size(30, 30);
            
            letter = new ScalableTextShape();
            letter.Style = new HStyle();
            letter.Alignment = TextShape.CENTER_ALIGNMENT;
            letter.Text = deep ? "H*" : "H";
            
            // Removing the container insets lets the centred letter use the whole circle.
            DefaultContainer.Insets = Insets.Empty;
            DefaultContainer.add(letter);
        }
        
        protected override AbstractFigure createFigure() {
            return new CircleFigure(false);
        }
        
        protected override ShapeStyle createStyle() {
            return new HystoryStyle();
        }

        protected override void doSpecificUpdate() {
          // The local `deep` string hides the field, and the field is reached as this.deep.
          String deep = ((PropertyMap) ElementEntity).getPropertyValue("$deep");
            
          if (this.deep) {
            letter.Text = "H*";
          } else {
            // The comparison with bool.FalseString ("False") is case-sensitive. Null or "False"
            // gives "H", and anything else, such as "True" or "false", gives "H*".
            letter.Text = ((deep == null) || (bool.FalseString.Equals(deep))) ?
                "H" : "H*";
          }
        }

        /// <summary>
        /// Adds the letter to the base labels, so "H" or "H*" is included in the shape's label
        /// list.
        /// </summary>
        public override StringCollection getLabelCollection() {
          StringCollection result = base.getLabelCollection();
          result.Add(letter.Text);
          return result;
        }

        public class HStyle : DynamicShapeStyle {
            /// <summary>
            /// A static table shared by every HStyle instance and filled once by the static
            /// constructor. getInitialState returns this same table, not a copy.
            /// </summary>
            private static Hashtable STATE;
            
            static HStyle() {
                STATE = new Hashtable(5, 1);
                STATE[ShapeStyleProperties.BackColor] = System.Drawing.Color.Transparent;
                STATE[ShapeStyleProperties.FontSizeDiff] = (float)4.0;
                STATE[ShapeStyleProperties.FontStyleBold] = true;
                STATE[ShapeStyleProperties.DrawBorder] = false;
            }
            
            protected override Hashtable getInitialState() {
                return STATE;
            }
        }
        public class HystoryStyle : DynamicShapeStyle {
            /// <summary>
            /// Likewise one shared table, holding only the no-shadow setting, and returned as is.
            /// </summary>
            private static Hashtable styleSettings;
            static HystoryStyle(){
                styleSettings = new Hashtable(2, 1);
                styleSettings[ShapeStyleProperties.DrawShadow] = (bool)false;
            }
            protected override Hashtable getInitialState() {
               return styleSettings;
            }
       }      
    }
}
