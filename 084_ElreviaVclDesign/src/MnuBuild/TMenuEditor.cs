/*
 * A component editor that offers one design verb. Its constructor subscribes OnDesignerDeactivate
 * to the shared designer-deactivated event list, but only if that list exists. When the designer
 * deactivates, the shared menu editor then redraws its form designer. Verb 0 is labelled with
 * SMenuDesigner and runs Edit. Any other index gets an empty label and does nothing.
 */
namespace Elrevia.Vcl.Design.MnuBuild
{
    using System.ComponentModel;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Design.DesignEditors;
    using Elrevia.Vcl.Design.DesignIntf;

    public partial class TMenuEditor : TComponentEditor
    {
        public TMenuEditor(Component AComponent, IDesigner ADesigner)
            : base(AComponent, ADesigner)
        {
            if (Elrevia.Vcl.Design.ComponentDesigner.Unit.EvDesignerDeactivated != null)
            {
                Elrevia.Vcl.Design.ComponentDesigner.Unit.EvDesignerDeactivated.Add(new TNotifyEvent(OnDesignerDeactivate));
            }
        }

        /// <summary>
        /// Runs only when the shared editor instance is set; with no editor the deactivation is
        /// ignored.
        /// </summary>
        public void OnDesignerDeactivate(object Sender)
        {
            if (Unit.MenuEditor != null)
            {
                Unit.MenuEditor.FormDesignerRedraw();
            }
        }

        public override void ExecuteVerb(int Index)
        {
            if (Index == 0)
            {
                Edit();
            }
        }

        public override string GetVerb(int Index)
        {
            if (Index == 0)
            {
                return Elrevia.Vcl.Design.MnuConst.Unit.SMenuDesigner;
            }

            return "";
        }

        public override int GetVerbCount()
        {
            return 1;
        }
    }
}
