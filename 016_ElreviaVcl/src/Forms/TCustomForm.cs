using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;

namespace Elrevia.Vcl.Forms
{
    /// <summary>
    /// A top-level window that holds controls. A form is hidden until it is shown; while it
    /// exists it is in Screen's list of forms; it scrolls its contents (TScrollingWinControl).
    /// Only the members that callers use are written.
    /// </summary>
    public partial class TCustomForm : TScrollingWinControl
    {
        public TCustomForm(Component AOwner) : base(AOwner)
        {
            FVisible = false;
            if (Unit.Screen != null)
                Unit.Screen.AddForm(this);
        }

        protected internal override bool IsTopLevel()
        {
            return true;
        }

        /// <summary>A top-level window: no parent window, its owner the one GetOwnerWindow names.</summary>
        protected internal override void CreateParams(ref TCreateParams Params)
        {
            base.CreateParams(ref Params);
            Params.Style = 0x00CF0000u;
            Params.WndParent = GetOwnerWindow();
        }

        /// <summary>The window that owns the form's window: none for a plain form; a form hosted in another window names it.</summary>
        protected internal virtual uint GetOwnerWindow()
        {
            return 0;
        }

        /// <summary>Whether a key is a short-cut of one of the form's main menus, which then runs its item.</summary>
        public virtual bool IsShortCut(ref Elrevia.Vcl.Messages.TWMKey Message)
        {
            int Count = Elrevia.Vcl.Classes.TComponentHelper.get_ComponentCount(this);
            for (int I = 0; I < Count; I++)
            {
                Elrevia.Vcl.Menus.TMainMenu Menu = Elrevia.Vcl.Classes.TComponentHelper.get_Components(this, I) as Elrevia.Vcl.Menus.TMainMenu;
                if (Menu != null && Menu.IsShortCut(ref Message))
                    return true;
            }
            return false;
        }

        public void Show()
        {
            if (!Visible) DoShow();
            Visible = true;
        }

        public void Hide()
        {
            Visible = false;
        }

        /// <summary>
        /// Closing the application's main form ends the application; any other form is hidden.
        /// </summary>
        public void Close()
        {
            if (Unit.Application != null && Unit.Application.MainForm == this)
                Unit.Application.Terminate();
            else
                Hide();
        }

        public override void Dispose()
        {
            Destroy();
        }

        /// <summary>
        /// The destructor under its own name, which descendants (the designer's windows) override;
        /// Dispose calls it.
        /// </summary>
        public virtual void Destroy()
        {
            if (!Disposed_)
                DoDestroy();
            if (!Disposed_ && Unit.Screen != null)
                Unit.Screen.RemoveForm(this);
            base.Dispose();
        }

        [CLSCompliant(false), ComVisible(false)]
        public partial class go : TScrollingWinControl.gp
        {
            public static readonly go clo = new go();
            public go()
            {
                FInstanceTypeHandle = typeof(TCustomForm).TypeHandle;
                FClassParent = TScrollingWinControl.gp.clp;
            }
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TCustomForm(AOwner);
            }
        }
    }

    public partial class TForm : TCustomForm
    {
        /// <summary>Create: a form of a derived class reads its form image (and its ancestors'), where its assembly holds one.</summary>
        public TForm(Component AOwner) : base(AOwner)
        {
            Elrevia.Vcl.Classes.Unit.InitInheritedComponent(this, gn.cln);
        }

        [CLSCompliant(false), ComVisible(false)]
        public class gn : TCustomForm.go
        {
            public static readonly gn cln = new gn();
            public gn()
            {
                FInstanceTypeHandle = typeof(TForm).TypeHandle;
                FClassParent = TCustomForm.go.clo;
            }
            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return new TForm(AOwner);
            }
        }
    }
}
