/*
 * Declares two byte-backed two-value enums for view orientation and focus-home mode, plus small
 * internal structs that each bundle a few related values, such as a sender, a selection array,
 * drag flags, a menu list with an insert point, or update flags, so they can travel together as
 * one value. Each struct uses automatic layout, so the runtime may reorder its fields, and none of
 * them is meant for marshaling with a fixed memory layout.
 */
namespace Elrevia.Vcl.Design.MnuBuild
{
    using System.Runtime.InteropServices;

    using Elrevia.Delphi;
    using Elrevia.Delphi.System;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Menus;
    
    /// <summary>
    /// The byte backing keeps each value to one byte; only 0 and 1 are declared.
    /// </summary>
    public enum ViewOrientation : byte
    {
        svVertical = 0,
        
        svHorizontal = 1,
    }
    
    public enum FocusHomeMode : byte
    {
        fwHomeVert = 0,
        
        fwHomeHorz = 1,
    }

    /// <summary>
    /// Holds nothing but a count, so a default instance means zero rows.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct RowLayout
    {
        public int RowCount;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct MenuItemSenderHolder
    {
        public Elrevia.Vcl.Design.MnuBuild.TMenuItemWin Sender;
    }
    
    /// <summary>
    /// Pairs a lowest index with a selection array and the sender that produced them; a default
    /// instance has a null array and a null sender.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct SelectionState
    {
        public int LowIdx;
        
        public Elrevia.Vcl.Design.MnuBuild.TMenuItemWin[] Selections;
        
        public Elrevia.Vcl.Design.MnuBuild.TMenuItemWin Sender;
    }
    
    /// <summary>
    /// Combines the sender and its index with two flags and the shift-key state.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct DragState
    {
        public object Sender;
        
        public bool IsExtending;
        
        public int SenderIndex;
        
        public bool IsMultiBlock;
        
        public Elrevia.Vcl.Classes.TShiftState Shift;
    }
    
    /// <summary>
    /// Keeps a list of menu items together with an integer insert point and the source and target
    /// windows and item for one merge.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct MenuMergeState
    {
        public Elrevia.Vcl.Menus.TMenuItem[] MenuList;
        
        public int InsertPt;
        
        public object Sender;
        
        public object Source;
        
        public Elrevia.Vcl.Design.MnuBuild.TMenuWin ASourceWin;
        
        public Elrevia.Vcl.Design.MnuBuild.TMenuItemWin AMenuItemWin;
        
        public Elrevia.Vcl.Menus.TMenuItem AnItem;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct FreeOptions
    {
        public bool AutoFree;
    }
    
    [StructLayout(LayoutKind.Auto)]
    internal struct OwnerHolder
    {
        public System.ComponentModel.Component Owner;
    }
    
    /// <summary>
    /// Three independent flags sit alongside the item and a counter, so any combination of
    /// inspector update, special update and resize can be requested together.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct UpdateState
    {
        public Elrevia.Vcl.Menus.TMenuItem AMenuItem;
        
        public int I;
        
        public bool DoUpdateInsp;

        public bool DoSpecialUpdate;
        
        public bool DoResize;
    }
}
