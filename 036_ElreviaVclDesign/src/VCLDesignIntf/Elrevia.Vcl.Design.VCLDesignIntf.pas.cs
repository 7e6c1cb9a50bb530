/*
 * Forwards registration of design drag objects and drag targets to the delegates
 * RegisterDesignDragObjectProc and RegisterDragTargetProc. Each call does nothing while its
 * delegate is null. The static constructor first runs the class constructors of the units listed,
 * in order, and then calls Initialization, which is empty.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Contnrs;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.Proxies;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;
namespace Elrevia.Vcl.Design.VCLDesignIntf {
    public partial class Unit {
        static Unit() {
            #region Requires Unit Initializations
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.TypInfo.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.DesignIntf.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            #endregion Requires Unit Initializations
            Initialization();
        }
        public static void RegisterDesignDragObject([TAliasType(typeof(TDragObjectClass))] TDragObject.__n63d46eb2952722c2460b1848 DragObjectClass) {
            // The delegate is checked for null before the call, so registering before a handler is
            // assigned is silently dropped.
            if (RegisterDesignDragObjectProc != null) RegisterDesignDragObjectProc(DragObjectClass);
        }
        public static void RegisterDragTarget([In] string SourceName, [TAliasType(typeof(TDragTargetClass))] TDragTarget.jn TargetClass) {
            // The source name and the target class are passed through unchanged. As above, nothing
            // happens while the delegate is null.
            if (RegisterDragTargetProc != null) RegisterDragTargetProc(SourceName, TargetClass);
        }
        public static void Initialization() {
        }
    }
}
