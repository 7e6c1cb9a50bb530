using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using System.Windows.Forms;
namespace Elrevia.Vcl.NetControlContainer {
  public partial class TWndProcHook : IDisposable {
    
    [return: TAliasType(typeof(TClass))]
    public ClassReference ClassType() {
       return TObjectHelper.ClassType(this);
    }
    
    public static string ClassName(TWndProcHook.MetaTWndProcHook Self) {
       return TObjectHelper.ClassName(Self);
    }
    
    public static bool ClassNameIs(TWndProcHook.MetaTWndProcHook Self, [In] string Name) {
       return TObjectHelper.ClassNameIs(Self, Name);
    }
    
    [return: TAliasType(typeof(TClass))]
    public static ClassReference ClassParent(TWndProcHook.MetaTWndProcHook Self) {
       return TObjectHelper.ClassParent(Self);
    }
    
    public static System.Type ClassInfo(TWndProcHook.MetaTWndProcHook Self) {
       return TObjectHelper.ClassInfo(Self);
    }
    
    public static bool InheritsFrom(TWndProcHook.MetaTWndProcHook Self, ClassReference AClass) {
       return TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    public static MemberInfo MethodAddress(TWndProcHook.MetaTWndProcHook Self, [In] string AName) {
       return TObjectHelper.MethodAddress(Self, AName);
    }
    
    public static string MethodName(TWndProcHook.MetaTWndProcHook Self, System.Reflection.MemberInfo ACode) {
       return TObjectHelper.MethodName(Self, ACode);
    }
    
    public object FieldAddress([In] string AName) {
       return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message) {
      TObjectHelper.Dispatch(this, ref Message);
    }
    
    public void Free() {
      TObjectHelper.Free(this);
    }
    
    internal uint FHandle;
    internal IntPtr FOldWndProc;
    internal TFNWndProc FWndProcInstance;
    internal TMessageEvent FOnMessage;
    protected internal bool Disposed_;
    
    internal void DoMessage(ref TMessage Msg, ref bool Handled) {
      if (FOnMessage != null)
        FOnMessage(ref Msg, ref Handled);
    }
    
    /// <summary>
    /// Handlers see each message first; setting Handled to true stops it from reaching the previous
    /// window procedure, so aMsg.Result must then be set by the handler.
    /// </summary>
    protected internal void WndProc(ref TMessage aMsg) {
      bool Handled = false;
      DoMessage(ref aMsg, ref Handled);
      if (! Handled)
        aMsg.Result = Elrevia.Vcl.Windows.Unit.CallWindowProc(FOldWndProc, FHandle, (uint)aMsg.Msg, aMsg.WParam, aMsg.LParam);
    }
    
    public TWndProcHook() {
      // The object instance is created once per hook and reused by every Hook call; Dispose is the
      // only place it is freed.
      FWndProcInstance = Elrevia.Vcl.WinUtils.Unit.MakeObjectInstance(WndProc);
    }
    
    public virtual void Dispose() {
      if (! Disposed_) {
        Unhook();
        // Unhook runs first so the window no longer points at the object instance when it is
        // freed; swapping these two lines would leave the window calling freed code.
        Elrevia.Vcl.WinUtils.Unit.FreeObjectInstance(FWndProcInstance);
        Disposed_ = true;
      }
    }
    
    public void Hook([HWND] uint aHandle) {
      FHandle = aHandle;
      // Stores the current window procedure before replacing it; WndProc forwards unhandled
      // messages to it and Unhook restores it. Calling Hook twice without Unhook saves this hook's
      // own procedure as the old one, and the first original is lost.
      FOldWndProc = (IntPtr)Elrevia.Vcl.Windows.Unit.GetWindowLong(FHandle, Elrevia.Vcl.Windows.Unit.GWL_WNDPROC);
      Elrevia.Vcl.Windows.Unit.SetWindowLong(FHandle, Elrevia.Vcl.Windows.Unit.GWL_WNDPROC, FWndProcInstance);
    }
    
    public void Unhook() {
      // FHandle is zero both before any Hook and after Unhook, so this check lets Dispose and
      // Unhook be called more than once.
      if (FHandle != 0) {
        Elrevia.Vcl.Windows.Unit.SetWindowLong(FHandle, Elrevia.Vcl.Windows.Unit.GWL_WNDPROC, (int)FOldWndProc);
        FHandle = 0;
      }
    }
    
    [MethodImpl(MethodImplOptions.Synchronized)] public TMessageEvent get_OnMessage() { return FOnMessage; }
    [MethodImpl(MethodImplOptions.Synchronized)] public void set_OnMessage(TMessageEvent Value) { FOnMessage = Value; }
    [Browsable(false)]
    public event TMessageEvent OnMessage
    { [MethodImpl(MethodImplOptions.Synchronized)] add { set_OnMessage(value); }
      [MethodImpl(MethodImplOptions.Synchronized)] remove { if((object)get_OnMessage() == (object)value) set_OnMessage(null); } }
  }
}
