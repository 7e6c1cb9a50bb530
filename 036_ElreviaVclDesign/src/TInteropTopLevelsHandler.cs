/*
 * Lets COM and interop callers map top-level windows to components and act on them.
 * ComponentFromHandle resolves a window handle to a VCL control and wraps it in an
 * InteropComponent. The other methods take an IComponent and test its concrete type (TWinControl
 * or TCustomForm) to choose what to do, returning false or an empty string for anything else. Each
 * explicit interface member forwards to a protected internal method of the same name.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl.Design
{
    /// <summary>
    /// The fixed Guid together with ComVisible gives COM clients a stable identity for this class.
    /// </summary>
    [Guid("BF1DDEEE-F09D-451E-9A61-136DC40A1A6A")] 
    [ComVisible(true)]
    [TUnitName("Elrevia.Vcl.Design.Interop")]
    public class TInteropTopLevelsHandler : IInteropTopLevelsHandler
    {
        protected internal virtual System.ComponentModel.IComponent ComponentFromHandle(uint Window)
        {
            System.ComponentModel.IComponent Result = default(System.ComponentModel.IComponent);
            System.ComponentModel.Component LControl = default(System.ComponentModel.Component);
            // The handle is converted through THandleHelper and looked up; a handle that no
            // control owns gives null, which is returned unwrapped.
            LControl = Controls.FindControl(THandleHelper.op_Implicit(Window));
            if (LControl != null)
                Result = new InteropComponent(LControl);
            else
                Result = null;
            return Result;
        }
        System.ComponentModel.IComponent IInteropTopLevelsHandler.ComponentFromHandle(uint Window)
        {
            return ComponentFromHandle(Window);
        }
        protected internal bool Activate([In] System.ComponentModel.IComponent Component)
        {
            bool Result = default(bool);
            if (Component is TWinControl)
            {
                // Result is set before SetActiveWindow, and the call's return value is not
                // checked, so true means only that the component was a windowed control.
                Result = true;
                Windows.SetActiveWindow((Component as TWinControl).Handle);
            }
            else
                Result = false;
            return Result;
        }
        bool IInteropTopLevelsHandler.Activate(System.ComponentModel.IComponent Component)
        {
            return Activate(Component);
        }
        protected internal string GetCaptionOf([In] System.ComponentModel.IComponent Component)
        {
            string Result = default(string);
            if (Component is TCustomForm)
            {
                Result = (Component as TCustomForm).Caption;
                // A blank caption is replaced by the formatted SNoCaption resource text with the
                // class name inserted; for example, a TForm1 instance with an empty caption gets
                // that text with "TForm1" filled in.
                if (Elrevia.Delphi.Units.System.CompareStr(Result, "") == 0)
                    Result = SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Elrevia.Vcl.Design.Units.Interop), "Elrevia.Vcl.Design.Interop:SNoCaption"), new object[] {TObjectHelper.ClassName(Elrevia.Delphi.Units.System.ClassOfObject(Component))});
            }
            else
                Result = "";
            return Result;
        }
        string IInteropTopLevelsHandler.GetCaptionOf(System.ComponentModel.IComponent Component)
        {
            return GetCaptionOf(Component);
        }
        protected internal bool IsDesignerRoot([In] System.ComponentModel.IComponent Component)
        {
            bool Result = default(bool);
            // Only a form with a Designer assigned counts as a designer root; the &&
            // short-circuits, so the cast is reached only for TCustomForm instances.
            if ((Component is TCustomForm) && (Component as TCustomForm).Designer != null)
                Result = true;
            else
                Result = false;
            return Result;
        }
        bool IInteropTopLevelsHandler.IsDesignerRoot(System.ComponentModel.IComponent Component)
        {
            return IsDesignerRoot(Component);
        }
    }
}
