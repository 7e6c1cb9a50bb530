namespace Elrevia.Vcl.CustomizeDlg
{
    // The customize dialog component's fields, which no file declared (its accessors read them
    // under these names), and its class reference's shared instance.
    public partial class TCustomizeDlg
    {
        /// <summary>The action manager whose bars the dialog customizes.</summary>
        internal Elrevia.Vcl.ActnMan.TCustomActionManager jo;
        /// <summary>The customize form, made at the first Show.</summary>
        internal TCustomizeFrm jl;
        /// <summary>Whether the form stays on top.</summary>
        internal bool jm;
        /// <summary>OnClose: the form was freed.</summary>
        internal Elrevia.Vcl.Classes.TNotifyEvent jn;
        /// <summary>OnShow, handed on to the form.</summary>
        internal Elrevia.Vcl.Classes.TNotifyEvent b;

        public partial class df { public static df mq; }
    }
}

namespace Elrevia.Vcl.BandActn
{
    public partial class TCustomizeActionBars
    {
        /// <summary>The customize dialog the action owns and shows (its CustomizeDlg).</summary>
        internal Elrevia.Vcl.CustomizeDlg.TCustomizeDlg a;
    }
}
