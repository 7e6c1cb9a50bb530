/*
 * Defines the menu error type and the list that routes window messages for popup menus. EMenuError
 * is an exception whose Delphi-style factory and class members forward to ExceptionHelper and
 * TObjectHelper. TPopupList holds popup menus and owns one hidden window: Add allocates it when
 * the first popup goes in, and Remove frees it when the list becomes empty. Messages sent to that
 * window pass through MainWndProc, which guards WndProc against exceptions. WndProc offers
 * owner-draw, command, popup, selection, menu-key and help messages to the popups in list order
 * and falls back to DefWindowProc when none claims them.
 */
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using Elrevia.Delphi;
using System.ComponentModel;
using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using TClass = Elrevia.Delphi.ClassReference;

namespace Elrevia.Vcl.Menus
{
    public partial class EMenuError : Exception
    {
        /// <summary>
        /// The factory methods pass the metaclass as Self together with Msg, Args and AHelpContext
        /// to ExceptionHelper, which returns the exception built for that class.
        /// </summary>
        public static Exception CreateFmt(EMenuError.MetaClass Self, [In()] global::System.String Msg, [In()] params object[] Args)
        { return SysUtils.ExceptionHelper.CreateFmt(Self, Msg, Args); }
        public static Exception CreateHelp(EMenuError.MetaClass Self, [In()] global::System.String Msg, int AHelpContext)
        { return SysUtils.ExceptionHelper.CreateHelp(Self, Msg, AHelpContext); }
        public static Exception CreateFmtHelp(EMenuError.MetaClass Self, [In()] global::System.String Msg, [In()] object[] Args, int AHelpContext)
        { return SysUtils.ExceptionHelper.CreateFmtHelp(Self, Msg, Args, AHelpContext); }

        /// <summary>
        /// Obtains the value through ExceptionHelper, passing this exception, rather than computing
        /// it here.
        /// </summary>
        public int HResult()
        {
            return SysUtils.ExceptionHelper.HResult(this);
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(TClass))]
        public TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// Class-level members take the metaclass as Self and forward to TObjectHelper, in the same
        /// way as the instance members above.
        /// </summary>
        public static global::System.String ClassName(EMenuError.MetaClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        public static bool ClassNameIs(EMenuError.MetaClass Self, [In()] global::System.String Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [return: TAliasType(typeof(TClass))]
        public static TClass ClassParent(EMenuError.MetaClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        public static global::System.Type ClassInfo(EMenuError.MetaClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        public static bool InheritsFrom(EMenuError.MetaClass Self, TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        public static MemberInfo MethodAddress(EMenuError.MetaClass Self, [In()] global::System.String AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        public static global::System.String MethodName(EMenuError.MetaClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In()] global::System.String AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Runs the Menus unit's class constructor before this type is first used, so unit-level
        /// state exists when an EMenuError is created.
        /// </summary>
        static EMenuError()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
        }

        public EMenuError()
        {
        }

        /// <summary>
        /// The message constructors pass straight to System.Exception; the parameterless one leaves
        /// the base default message.
        /// </summary>
        public EMenuError(global::System.String message)
            : base(message)
        {
        }

        public EMenuError(global::System.String message, global::System.Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Each entry is treated as a TPopupMenu, or as a TMenu for help lookups. FWindow is the hidden
    /// window that receives their menu messages while the list is non-empty.
    /// </summary>
    public class TPopupList : TList
    {
        /// <summary>
        /// Windows message, menu-flag and help-command constants used by WndProc; the names follow
        /// the Win32 API.
        /// </summary>
        private const int WM_DRAWITEM = 0x002B;
        private const int WM_MEASUREITEM = 0x002C;
        private const int WM_HELP = 0x0053;
        private const int WM_COMMAND = 0x0111;
        private const int WM_INITMENUPOPUP = 0x0117;
        private const int WM_MENUSELECT = 0x011F;
        private const int WM_MENUCHAR = 0x0120;
        private const int MF_POPUP = 0x0010;
        private const int HELP_CONTEXTPOPUP = 0x0008;

        /// <summary>
        /// Handle returned by AllocateHWnd. Add sets it when the first popup is added, and Remove
        /// passes it to DeallocateHWnd when the last one leaves.
        /// </summary>
        protected internal uint FWindow;

        /// <summary>
        /// Entry point registered with AllocateHWnd. An exception from WndProc is reported to the
        /// application here and is not rethrown to the caller of the window procedure.
        /// </summary>
        protected internal void MainWndProc(ref TMessage Message)
        {
            try
            {
                this.WndProc(ref Message);
            }
            catch (global::System.Exception E)
            {
                // A thrown object that is not an Exception arrives wrapped in
                // RuntimeWrappedException, so it is unwrapped to give HandleException the object
                // that was actually thrown.
                object AObject = E is RuntimeWrappedException ? ((RuntimeWrappedException)E).WrappedException : (E);
                // SharedException is set only for the duration of HandleException and reset to
                // null afterwards, so it does not outlive this one report.
                Elrevia.Delphi.Units.System.SharedException = AObject;
                Forms.Unit.Application.HandleException(this);
                Elrevia.Delphi.Units.System.SharedException = null;
            }
            return;
        }

        /// <summary>
        /// Each handled case searches the popups in list order and returns as soon as one claims
        /// the message, which skips DefWindowProc. Unlisted messages, and listed ones that no popup
        /// matches, fall through to DefWindowProc at the end.
        /// </summary>
        protected internal virtual void WndProc(ref TMessage Message)
        {
            int I;
            TMenuItem MenuItem;
            TCanvas Canvas;
            TPopupMenu Popup;
            int Value;
            int ItemId;
            TFindItemKind Kind;
            uint DC;
            TWMMeasureItem Msg;
            tagMEASUREITEMSTRUCT MeasureItemStruct;
            int W;
            int H;
            TWMInitMenuPopup Msg2;
            TWMMenuSelect Msg3;
            tagHELPINFO Info;
            tagDRAWITEMSTRUCT DrawStruct;
            int Save;
            switch (Message.Msg)
            {
                // Owner-drawn item sizing: find the item by command ID, measure it on a DC of the
                // hidden window using the screen menu font, and write the resulting width and
                // height back into the struct.
                case WM_MEASUREITEM:
                    Msg = new TWMMeasureItem(Message);
                    MeasureItemStruct = Msg.MeasureItemStruct;
                    for (I = 0; I < Count; I++)
                    {
                        MenuItem = (this[I] as TPopupMenu).FindItem((int)MeasureItemStruct.itemID, TFindItemKind.fkCommand);
                        if ((object)MenuItem != null)
                        {
                            // Measuring needs a canvas, so a DC of the hidden window is fetched
                            // here. The nested finally blocks undo the steps in reverse order:
                            // detach the canvas, restore the DC state, free the canvas, then
                            // release the DC.
                            DC = Windows.Unit.GetWindowDC(this.Window);
                            try
                            {
                                Canvas = new TControlCanvas();
                                try
                                {
                                    Save = Windows.Unit.SaveDC(DC);
                                    try
                                    {
                                        Canvas.Handle = DC;
                                        Canvas.Font = Forms.Unit.Screen.MenuFont;
                                        // W and H start from the values already in the struct, so
                                        // MeasureItem adjusts those sizes through its ref
                                        // parameters.
                                        W = (int)MeasureItemStruct.itemWidth;
                                        H = (int)MeasureItemStruct.itemHeight;
                                        MenuItem.MeasureItem(Canvas, ref W, ref H);
                                        MeasureItemStruct.itemWidth = (uint)(W);
                                        MeasureItemStruct.itemHeight = (uint)(H);
                                    }
                                    finally
                                    {
                                        // The handle is cleared before RestoreDC so the canvas no
                                        // longer refers to the DC once its state is reset and the
                                        // DC is released.
                                        Canvas.Handle = 0;
                                        Windows.Unit.RestoreDC(DC, Save);
                                    }
                                }
                                finally
                                {
                                    Canvas.Free();
                                }
                            }
                            finally
                            {
                                Windows.Unit.ReleaseDC(this.Window, DC);
                            }
                            // Writes the adjusted struct back through the message wrapper so the
                            // sizes computed above reach the message.
                            Msg.MeasureItemStruct = MeasureItemStruct;
                            return;
                        }
                    }
                    break;
                case WM_COMMAND:
                    // The low 16 bits of WParam carry the command ID; for example, WParam
                    // 0x00010005 gives ID 5. The first popup whose DispatchCommand returns true
                    // ends the search.
                    for (I = 0; I < Count; I++)
                        if ((this[I] as TPopupMenu).DispatchCommand((ushort)Message.WParam))
                            return;
                    break;
                case WM_INITMENUPOPUP:
                    // MenuPopup identifies the menu that is about to open; each popup checks
                    // through DispatchPopup whether it owns that menu.
                    Msg2 = new TWMInitMenuPopup(Message);
                    for (I = 0; I < Count; I++)
                        if ((this[I] as TPopupMenu).DispatchPopup(Msg2.MenuPopup))
                            return;
                    break;
                case WM_DRAWITEM:
                    // Drawing uses the DC supplied in the message, so unlike the measuring case no
                    // DC is fetched or released; only its state is saved and restored.
                    DrawStruct = new TWMDrawItem(Message).DrawItemStruct;
                    for (I = 0; I < Count; I++)
                    {
                        MenuItem = (this[I] as TPopupMenu).FindItem((int)DrawStruct.itemID, TFindItemKind.fkCommand);
                        if ((object)MenuItem != null)
                        {
                            Canvas = new TControlCanvas();
                            try
                            {
                                Save = Windows.Unit.SaveDC(DrawStruct.hDC);
                                try
                                {
                                    Canvas.Handle = DrawStruct.hDC;
                                    Canvas.Font = Forms.Unit.Screen.MenuFont;
                                    // itemState is masked to its low 16 bits before ConvertSet
                                    // turns it into the TOwnerDrawState set that DrawMenuItem
                                    // receives.
                                    Unit.DrawMenuItem(MenuItem, Canvas, DrawStruct.rcItem, (TOwnerDrawState)(ushort)Elrevia.Delphi.Units.System.ConvertSet((ulong)(DrawStruct.itemState & 0x0000ffffu), 2, 0, 4, 0));
                                }
                                finally
                                {
                                    Canvas.Handle = 0;
                                    Windows.Unit.RestoreDC(DrawStruct.hDC, Save);
                                }
                            }
                            finally
                            {
                                Canvas.Free();
                            }
                            return;
                        }
                    }
                    break;
                case WM_MENUSELECT:
                    Msg3 = new TWMMenuSelect(Message);
                    // With MF_POPUP set, the selection is a submenu given by position, so it is
                    // matched by handle. GetSubMenu turns Menu and the IDItem position into that
                    // handle, and -1 is used when Menu is 0. Otherwise IDItem is matched as a
                    // command ID.
                    Kind = TFindItemKind.fkCommand;
                    if ((Msg3.MenuFlag & MF_POPUP) != 0)
                        Kind = TFindItemKind.fkHandle;
                    for (I = 0; I < Count; I++)
                    {
                        if (Kind == TFindItemKind.fkHandle)
                            ItemId = (Msg3.Menu != 0) ? (int)Windows.Unit.GetSubMenu(Msg3.Menu, (int)Msg3.IDItem) : -1;
                        else
                            ItemId = Msg3.IDItem;
                        MenuItem = (this[I] as TPopupMenu).FindItem(ItemId, Kind);
                        if ((object)MenuItem != null)
                        {
                            // The matching item's long hint becomes the application hint. When no
                            // popup matches, the hint is cleared to an empty string before default
                            // processing.
                            Forms.Unit.Application.Hint = Controls.Unit.GetLongHint(MenuItem.Hint);
                            return;
                        }
                    }
                    Forms.Unit.Application.Hint = "";
                    break;
                case WM_MENUCHAR:
                    for (I = 0; I < Count; I++)
                    {
                        Popup = this[I] as TPopupMenu;
                        // A popup claims the key if LParam is either its own menu handle or the
                        // handle of one of its submenus.
                        if (((int)Popup.Handle == Message.LParam) || ((object)Popup.FindItem(Message.LParam, TFindItemKind.fkHandle) != null))
                        {
                            Popup.ProcessMenuChar(new TWMMenuChar(Message));
                            return;
                        }
                    }
                    break;
                case WM_HELP:
                    // Help request: the handle is matched either to the popup's own menu, which
                    // maps to its root Items, or to a submenu found by handle.
                    Info = new TWMHelp(Message).HelpInfo;
                    for (I = 0; I < Count; I++)
                    {
                        if (Info.hItemHandle == (int)(this[I] as TMenu).Handle)
                            MenuItem = (this[I] as TMenu).Items;
                        else
                            MenuItem = (this[I] as TPopupMenu).FindItem(Info.hItemHandle, TFindItemKind.fkHandle);
                        if ((object)MenuItem != null)
                        {
                            // The help context is chosen in this order: by control ID, then by
                            // menu handle, then from the active form's HelpContext. For example,
                            // if both lookups give 0 and the form's HelpContext is 5, help is
                            // shown for context 5.
                            Value = (int)(this[I] as TMenu).GetHelpContext(Info.iCtrlId, true);
                            if (Value == 0)
                                Value = (int)(this[I] as TMenu).GetHelpContext(Info.hItemHandle, false);
                            // With no active form, the request is dropped and DefWindowProc is not
                            // called.
                            if ((object)Forms.Unit.Screen.ActiveForm == null)
                                return;
                            if (Value == 0)
                                Value = (int)Forms.Unit.Screen.ActiveForm.HelpContext;
                            // A form that shows the help border icon gets a context popup through
                            // HELP_CONTEXTPOPUP; otherwise the plain HelpContext call is used.
                            if ((Forms.Unit.Screen.ActiveForm.BorderIcons & TBorderIcons.biHelp) != 0)
                            {
                                Forms.Unit.Application.HelpCommand(HELP_CONTEXTPOPUP, Value);
                                return;
                            }
                            Forms.Unit.Application.HelpContext((THelpContext)Value);
                            return;
                        }
                    }
                    break;
            }
            // Default processing for everything not handled above; its result is stored on the
            // message.
            Message.Result = Unit.DefWindowProc(this.Window, (uint)Message.Msg, Message.WParam, Message.LParam);
        }

        [Browsable(false)]
        public uint Window
        {
            [return: HWND()]get { return this.FWindow; }
        }

        /// <summary>
        /// Allocating only when Count is 0 gives one hidden window that all popups in the list
        /// share.
        /// </summary>
        public void Add(TPopupMenu Popup)
        {
            if ((Count == 0))
                this.FWindow = WinUtils.Unit.AllocateHWnd(new WinUtils.TWndMethod(this.MainWndProc));
            base.Add(Popup);
            return;
        }

        public void Remove(TPopupMenu Popup)
        {
            base.Remove(Popup);
            // Once the last popup is removed, the hidden window is released; a later Add allocates
            // a new one.
            if ((Count == 0))
                WinUtils.Unit.DeallocateHWnd(this.FWindow);
            return;
        }

        static TPopupList()
        {
            // Ensures the Menus unit's static state is initialised before the list is used.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
        }

        public TPopupList()
        {
        }
    }
}
