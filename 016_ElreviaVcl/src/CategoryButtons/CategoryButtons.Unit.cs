/*
 * Starts up the category buttons unit. Its static constructor fills two shared fields, runs the
 * static constructors of the units it uses, and then calls Initialize, which registers a drag-copy
 * cursor in the screen's cursor table under the fixed id crDragCopy. The unit also declares the
 * draw state flags, option flags and flow direction, along with the event signatures for clicks,
 * copies, reorders, collapses and hint requests.
 */
namespace Elrevia.Vcl.CategoryButtons {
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
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.Themes;
    using Elrevia.Vcl.GraphUtil;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.WinUtils;
    
    
    public partial class Unit {
        
        /// <summary>
        /// This is a negative cursor id, passed to Screen.set_Cursors as an int index. Code that
        /// shows the drag-copy cursor must use this same value.
        /// </summary>
        public const TCursor crDragCopy = ((TCursor)(-23));
        
        /// <summary>
        /// Holds two entries, 1 then 0, so any index used with it must be 0 or 1.
        /// </summary>
        internal static readonly int[] FlowFactors;
        
        /// <summary>
        /// Starts at zero when the unit loads; because it is static, one count is shared by the
        /// whole process.
        /// </summary>
        internal static int DragCount;
        
        static Unit() {
            // These fields are assigned before the other units start up, so they already hold
            // values when Initialize runs.
            FlowFactors = new int[] { 1, 0 };
            DragCount = 0;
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
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.GraphUtil.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Themes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.WinUtils.Unit).TypeHandle);
            Initialize();
        }
        
        public static void Initialize() {
            // Loads the CAT_DRAG_COPY cursor resource from this module's instance handle and
            // stores it in the screen's table. This depends on Forms, Windows and WinUtils having
            // run their static constructors above.
            Elrevia.Vcl.Forms.Unit.Screen.set_Cursors((int)crDragCopy, Elrevia.Vcl.Windows.Unit.LoadCursor(Elrevia.Vcl.WinUtils.Unit.HInstance(), "CAT_DRAG_COPY"));
        }
    }
    
    [Serializable()]
    [TSetElementType(typeof(vt))]
    [Flags()]
    public enum TButtonDrawState : ushort {
        
        quavabexSelected = 1,
        
        quavabexHot = 2,
        
        quavabexFocused = 4,
        
        quavabexDown = 8,
        
        quavabexDragged = 16,
        
        quavabexInsertLeft = 32,
        
        quavabexInsertTop = 64,
        
        quavabexInsertRight = 128,
        
        quavabexInsertBottom = 256,
    }
    
    public delegate void TCatButtonCopyEvent(object Sender, TButtonItem SourceButton, TButtonItem CopiedButton);
    
    public delegate void TCatButtonEvent(object Sender, TButtonItem Button);
    
    public enum TCatButtonFlow : byte {
        
        cbfVertical = 0,
        
        cbfHorizontal = 1,
    }
    
    /// <summary>
    /// Passes back a replacement hint string and a handled flag through the ref parameters.
    /// </summary>
    public delegate void TCatButtonGetHint(object Sender, TButtonItem Button, TButtonCategory Category, ref string HintStr, ref bool Handled);
    
    [Serializable()]
    [Flags()]
    [TSetElementType(typeof(vs))]
    public enum TCatButtonOptions : byte {
        
        boAllowReorder = 1,
        
        boAllowCopyingButtons = 2,
        
        boFullSize = 4,
        
        boGradientFill = 8,
        
        boShowCaptions = 16,
        
        boVerticalCategoryCaptions = 32,
    }
    
    public delegate void TCatButtonReorderEvent(object Sender, TButtonItem Button, TButtonCategory SourceCategory, TButtonCategory TargetCategory);
    
    public delegate void TCategoryCollapseEvent(object Sender, TButtonCategory Category);
    
    public delegate void TCategoryReorderEvent(object Sender, TButtonCategory SourceCategory, TButtonCategory TargetCategory);
}
