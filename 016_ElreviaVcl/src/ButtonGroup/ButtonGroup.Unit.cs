/*
 * Declares the button group's draw state flags, option flags and event signatures, plus a unit
 * class. The unit class's static constructor runs the static constructors of the units it depends
 * on and then calls its own empty Initialize hook. In the two flag enums each member is a distinct
 * power of two, so states combine with bitwise OR and 0 is the empty set.
 */
namespace Elrevia.Vcl.ButtonGroup {
    using System;
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.ActnList;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.StdCtrls;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.Themes;
    using Elrevia.Vcl.GraphUtil;
    using Elrevia.Vcl.ExtCtrls;
    
    
    public class Unit {
        /// <summary>
        /// Each RunClassConstructor call runs that type's static constructor at most once, so a
        /// unit that has already started up is not started again. Initialize runs only after each
        /// listed static constructor has been called.
        /// </summary>
        static Unit() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.StdCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Themes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.GraphUtil.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            Initialize();
        }
        
        public static void Initialize() {
        }
    }
    
    [Serializable()]
    [TSetElementType(typeof(vr))]
    [Flags()]
    public enum TButtonDrawState : ushort {
        
        quavabexSelected = 1,
        
        quavabexHot = 2,
        
        quavabexDown = 4,
        
        quavabexFocused = 8,
        
        quavabexDragged = 16,
        
        quavabexInsertLeft = 32,
        
        quavabexInsertTop = 64,
        
        quavabexInsertRight = 128,
        
        quavabexInsertBottom = 256,
    }
    
    public delegate void TGrpButtonEvent(System.Object Sender, int Index);
    
    [Serializable()]
    [Flags()]
    [TSetElementType(typeof(vq))]
    public enum TGrpButtonOptions : byte {
        
        gboAllowReorder = 1,
        
        gboFullSize = 2,
        
        gboGroupStyle = 4,
        
        gboShowCaptions = 8,
    }
    
    public delegate void TGrpButtonReorderEvent(System.Object Sender, int OldIndex, int NewIndex);
}
