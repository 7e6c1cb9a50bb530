/*
 * Draws a property member inside its parent shape and restyles it on each update from the model
 * element's flags. doSpecificUpdate reads two boolean flags and mirrors each one into both a font
 * style and a fixed style state, so italics follow abstractness and underline follows staticness.
 */
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes;
using Elrevia.Together.UMLDiagrams1x;
using Elrevia.Together.Diagram;
using Elrevia.Together.UMLDiagrams1x.Common;
using Elrevia.Together.InternalAPI;
using Elrevia.Together.InternalAPI.Diagram;
using Elrevia.Together.Diagram.Basics;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.Shapes;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.ModelBasics;
using Elrevia.Together.DiagramClass.ModelPerformers;
using Elrevia.Together.Model;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes;

namespace Elrevia.Together.DiagramClass.Diagram.Shapes {
  public class PropertyShape : InnerMemberShape {
    public PropertyShape (Reference reference, IDiagramElement parent) : base (reference, parent, true) {
    }
    protected override void doSpecificUpdate () {
      // A property counts as abstract whenever its parent's metaclass is "Interface", even when
      // the element's own $abstract value is false or missing.
      bool abstr = ("Interface" == Parent.getMetaclass ()) || ViewmapUtil.convertFromString (ElementEntity.getPropertyValue ("$abstract"));
      this.Style.FontStyleItalic = abstr;
      if (abstr) {
        this.Style.fixState (StyleStates.ABSTRACT);
      } else {
        this.Style.cancelState (StyleStates.ABSTRACT);
      }
      bool static_ = ViewmapUtil.convertFromString (ElementEntity.getPropertyValue ("@Static"));
      this.Style.FontStyleUnderline = static_;
      // Each flag sets the font and also fixes or cancels its state, so clearing the flag removes
      // a state left by an earlier update.
      if (static_) {
        this.Style.fixState (StyleStates.STATIC);
      } else {
        this.Style.cancelState (StyleStates.STATIC);
      }
    }
  }
}
