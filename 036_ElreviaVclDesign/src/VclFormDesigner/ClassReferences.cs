// The VCL form designer's members that the ComponentDesigner unit's interfaces name and that it
// holds as protected methods of its base (TComponentDesigner, TComponentRoot), and the frame
// record of TVCLRootDesigner.AdjustComponent.
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignIntf;

namespace Elrevia.Vcl.Design.VclFormDesigner
{
    internal partial class TVCLFormDesigner
    {
        IDesignEnvironment IComponentDesigner.Environment => GetEnvironment();
        bool IInternalComponentDesigner.ValidBaseClass(ClassReference ComponentClass) => ValidBaseClass(ComponentClass);
    }

    internal partial class TVCLRootDesigner
    {
        /// <summary>The rectangle dropped into and the bounds the components came from.</summary>
        internal struct TFormAdjust
        {
            public TRect AdjustmentRect;
            public TRect AdjustmentBounds;
        }

        bool IOTATabOrderable.GetTabCompInfo(int Order, out string Name, out string ClassName, out object Comp) => GetTabCompInfo(Order, out Name, out ClassName, out Comp);
        bool IRoot.SpecialPropertyHelp(string Member, out string HelpFile, out string Context, out THelpType HelpType) => SpecialPropertyHelp(Member, out HelpFile, out Context, out HelpType);
    }
}
