// The custom modules' design-form hooks, which no file declared: the form designer asks a custom
// module for them (ICustomDesignForm80 first, then ICustomDesignForm) to make the window its root
// is designed in; the container (VclFormContainer's IDERegister) sets the hook the data module and
// windowed-control modules hand on to (DMForm's and WCtlForm's TCreateDesignerFormProc).
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;

namespace Elrevia.Vcl.Design.VCLEditors
{
    public interface ICustomDesignForm
    {
        void CreateDesignerForm(IDesigner Designer, Component Root, out TCustomForm DesignForm, out TWinControl ComponentContainer);
    }

    public interface ICustomDesignForm80
    {
        void CreateDesignerForm(IDesigner Designer, Component Root, out IHostForm DesignForm, out TWinControl ComponentContainer);
    }

    public delegate void TCreateDesignerFormProc(TCustomModule CustomModule, [In] IDesigner Designer, Component Root, out IHostForm DesignForm, out TWinControl ComponentContainer);
}
