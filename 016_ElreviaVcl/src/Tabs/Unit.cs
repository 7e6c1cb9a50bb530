/*
 * Holds the lookup tables for a tab set's scroll buttons, and a comparison that sorts tab
 * positions by size. The six name arrays and the two size arrays each have two entries and share
 * one index. Entry 0 pairs the LEFT and RIGHT names with width 24 and height 13, and entry 1 pairs
 * the UP and DOWN names with width 26 and height 12. The static constructor fills these tables
 * before it starts the units this one depends on.
 */
namespace Elrevia.Vcl.Tabs {
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.ComCtrls;
    using Elrevia.Vcl.Math;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.Consts;
    using Elrevia.Vcl.Menus;
    using Elrevia.Vcl.Buttons;
    using Elrevia.Vcl.Themes;
    using Elrevia.Vcl.GraphUtil;
    using Elrevia.Vcl.ExtCtrls;
    
    
    public class Unit {
        
        /// <summary>
        /// Normal, pressed and disabled names for the previous and next buttons are kept in
        /// separate arrays, so choosing an array by state and then indexing it picks one name. For
        /// example, NextButtonDownNames[1] is SBDOWNDN.
        /// </summary>
        internal static readonly string[] PrevButtonNames;
        
        internal static readonly string[] PrevButtonDownNames;
        
        internal static readonly string[] PrevButtonDisabledNames;
        
        internal static readonly string[] NextButtonNames;
        
        internal static readonly string[] NextButtonDownNames;
        
        internal static readonly string[] NextButtonDisabledNames;
        
        /// <summary>
        /// An index other than 0 or 1 throws IndexOutOfRangeException in this array or any other
        /// table here.
        /// </summary>
        internal static readonly int[] ScrollerWidths;
        
        internal static readonly int[] ScrollerHeights;
        
        static Unit() {
            PrevButtonNames = new string[] { "SBLEFT", "SBUP" };
            PrevButtonDownNames = new string[] { "SBLEFTDN", "SBUPDN" };
            PrevButtonDisabledNames = new string[] { "SBLEFTDIS", "SBUPDIS" };
            NextButtonNames = new string[] { "SBRIGHT", "SBDOWN" };
            NextButtonDownNames = new string[] { "SBRIGHTDN", "SBDOWNDN" };
            NextButtonDisabledNames = new string[] { "SBRIGHTDIS", "SBDOWNDIS" };
            ScrollerWidths = new int[] { 24, 26 };
            ScrollerHeights = new int[] { 13, 12 };
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Menus.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Math.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Themes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.GraphUtil.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Consts.Unit).TypeHandle);
            Initialize();
        }
        
        /// <summary>
        /// Sorts larger tabs first. Under the usual rule that a positive result places Item1 after
        /// Item2, sizes 10 and 30 give 30 - 10 = 20, so the size-30 tab comes first, and equal
        /// sizes give 0. Both arguments are cast to TTabPos, so an argument of another type throws
        /// InvalidCastException and a null argument throws NullReferenceException.
        /// </summary>
        internal static int CompareTabSizes(object Item1, object Item2) {
            TTabPos firstPos = ((TTabPos)(Item1));
            return (((TTabPos)(Item2)).Size - firstPos.Size);
        }
        
        public static void Initialize() {
        }
    }
}
