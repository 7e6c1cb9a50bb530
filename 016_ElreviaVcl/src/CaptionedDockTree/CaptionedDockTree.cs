/*
 * Makes a captioned dock tree the default by writing the Controls unit's shared
 * DefaultDockTreeClass when this unit's static constructor runs. It also declares the enums for
 * caption hit testing, caption orientation and pin button state.
 */
namespace Elrevia.Vcl.CaptionedDockTree {
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.GraphUtil;
    
    
    public class Unit {
        /// <summary>
        /// Controls runs its static constructor here, before Initialize. The assignment in
        /// Initialize therefore comes after any value Controls sets during its own start-up and is
        /// not overwritten by it.
        /// </summary>
        static Unit() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.GraphUtil.Unit).TypeHandle);
            Initialize();
        }
        
        public static void Initialize() {
            // This is a process-wide field. The DockTabSet unit's Initialize writes the same field
            // after running this constructor, so once that unit loads, its value replaces this
            // one.
            Elrevia.Vcl.Controls.Unit.DefaultDockTreeClass = TCaptionedDockTree.uh.cyz;
        }
    }
    
    public enum TDockCaptionHitTest : byte {
        
        dchtNone = 0,
        
        dchtCaption = 1,
        
        dchtClose = 2,
        
        dchtPin = 3,
    }
    
    public enum TDockCaptionOrientation : byte {
        
        dcoHorizontal = 0,
        
        dcoVertical = 1,
    }
    
    public enum TDockCaptionPinButton : byte {
        
        dcpbNone = 0,
        
        dcpbUp = 1,
        
        dcpbDown = 2,
    }
}
