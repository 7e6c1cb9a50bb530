/*
 * A dual-list picker that moves field names between SrcList and DstList. GetFields fills SrcList
 * by calling the GetFieldNames callback with TableName. The include and exclude buttons move
 * selected items, or all items, from one list to the other. Each item carries its attached object
 * when it moves. Up and down swap items inside DstList. After a move, SetItem refocuses the list
 * the items left and reselects near the old position. SetItem then calls SetButtons, which enables
 * each pair of move buttons only while its source list has items.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design ;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Grids;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.StdCtrls;

using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Buttons;



namespace Elrevia.Vcl.Design.FldEdit
{
    public partial class TFieldEditForm : Elrevia.Vcl.Forms.TForm
	{
        private const int HELP_CONTEXT = 1;

        public TButton OKBtn;
        public TButton CancelBtn;
        public TButton HelpBtn;
        public TListBox SrcList;
        public TListBox DstList;
        public TLabel SrcLabel;
        public TLabel DstLabel;
        public TBitBtn IncludeBtn;
        public TBitBtn IncAllBtn;
        public TBitBtn ExcludeBtn;
        public TBitBtn ExAllBtn;
        public TBitBtn DownButton;
        public TBitBtn UpButton;
		
		/// <summary>
		/// Callback that receives a table name and the strings to fill. When it is null, GetFields
		/// adds nothing.
		/// </summary>
		internal TGetFieldNamesProc GetFieldNames;
		
		/// <summary>
		/// Backing store for TableName, which GetFields passes to the callback.
		/// </summary>
		internal string FTableName;
		
		internal string FFieldName;
		[BrowsableAttribute(false)]
		public string TableName
		{
			get
			{
				return FTableName;
			}
			set
			{
				FTableName = value;
			}
		}

		public TFieldEditForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{}

        public TFieldEditForm(System.ComponentModel.Component AOwner, [DefaultParameterValueAttribute(0)] int Dummy, [In] [DefaultParameterValueAttribute((Elrevia.Vcl.Forms.va)0)] Elrevia.Vcl.Forms.va __unnamed001) : base(AOwner, Dummy, __unnamed001)
		{}

        static TFieldEditForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.FldEdit.Unit).TypeHandle);
        }
        #region Methods

        public void DownButtonClick(object Sender) 
        { 
            // False means the first selected DstList item swaps with the item below it.
            MoveSelectedUpDown( false ) ; 
        }
        
        public void ExcAllBtnClick(object Sender) 
        { 
            // Appends in order to the end of SrcList, keeping each item's attached object; DstList
            // is cleared only after the loop.
            for (int I = 0; I <= DstList.Items.Count - 1; I++)
            {
                SrcList.Items.AddObject(DstList.Items[I], DstList.Items.get_Objects(I)) ;
            }
            DstList.Items.Clear() ;
            // Focuses the now-empty DstList and refreshes the buttons, which disables exclude and
            // exclude-all.
            SetItem(DstList, 0) ;
        }
        
        public void ExcludeBtnClick(object Sender) 
        { 
            // Remembers where the first selection was, so the selection stays at that position
            // after the move. For example, with a, b, c, d and b, c selected, Index is 1. After
            // the move DstList holds a, d, and SetItem selects d.
            int Index = GetFirstSelection(DstList) ;
            if (Index != -1)
            {
                // Does nothing further when no item is selected.
                MoveSelected(DstList, SrcList.Items) ; 
                SetItem(DstList, Index) ;
            }
        }
        
        public void IncAllBtnClick(object Sender) 
        { 
            // Mirrors ExcAllBtnClick in the other direction, into DstList.
            for (int I = 0; I <= SrcList.Items.Count - 1; I++)
            {
                DstList.Items.AddObject(SrcList.Items[I], SrcList.Items.get_Objects(I)) ;
            }
            SrcList.Items.Clear() ;
            SetItem(SrcList, 0) ;
        }
        
        public void IncludeBtnClick(object Sender) 
        { 
            int Index = GetFirstSelection(SrcList) ;
            if (Index != -1)
            {
                MoveSelected(SrcList, DstList.Items) ; 
                SetItem(SrcList, Index) ;
            }
        }
        
        public void HelpBtnClick(object Sender) 
        {
            Elrevia.Vcl.Forms.Unit.Application.HelpCommand(HELP_CONTEXT, (int)this.HelpContext);
        }
        
        public void SrcListDblClick(object Sender) 
        { 
            // Double-clicking a source item includes it, just as the include button does.
            IncludeBtnClick(Sender) ; 
        }
        
        public void UpButtonClick(object Sender) 
        { 
            // True swaps with the item above; at index 0 the range check in MoveSelectedUpDown
            // leaves the list unchanged.
            MoveSelectedUpDown(true) ;
        }

        internal void GetFields()
        {
            if (this.GetFieldNames != null)
            {
                try
                {
                    // Any exception from the callback is discarded, and SrcList keeps whatever was
                    // added before it threw.
                    this.GetFieldNames(this.TableName, this.SrcList.Items);
                }
                catch
                {
                }
            }
        }
        
        /// <summary>
        /// Swaps the first selected item in DstList with its neighbour; nothing happens at either
        /// end of the list. Each string keeps its attached object.
        /// </summary>
        internal void MoveSelectedUpDown( bool Up) 
        { 
            int I, Index ; 
            Index = GetFirstSelection(DstList) ; 
            if ( Index != -1) 
            { 
                if ( Up ) 
                {
                    I=Index-1;
                }
                else 
                {
                    I=Index+1;
                }
                // For example, Up on index 0 gives I = -1, and Down on the last item gives I =
                // Count; both fail this test and nothing moves.
                if ( ( I>=0 ) && ( I < DstList.Items.Count ) ) 
                { 
                    DstList.Items.BeginUpdate() ; 
                    DstList.Items.Exchange( I, Index ) ; 
                    // Selection follows the moved item to its new index.
                    SetItem(DstList, I) ; 
                    DstList.Items.EndUpdate() ; 
                }
            }
        }
        
        public void MoveSelected(TCustomListBox List, TStrings Items)
        { 
            for (int I = List.Items.Count - 1; I >= 0; I--)
            {
                if (List.get_Selected(I))
                {
                    Items.AddObject(List.Items[I], List.Items.get_Objects(I)) ; 
                    List.Items.Delete(I);
                }
            }
        }
        
        public void SetItem(TListBox List, int Index)
        { 
            // Focus is set first so that the selection and button state apply to the list the user
            // just acted on.
            List.SetFocus() ; 

            {
                int MaxIndex = List.Items.Count - 1;
                // A missing index becomes the top item, and one past the end is clamped to the
                // last item. For example, Index 5 in a three-item list becomes 2.
                if (Index == -1)
                {
                    Index = 0;
                }
                else if (Index > MaxIndex)
                {
                    Index = MaxIndex;
                }
            }
            List.set_Selected(Index, true);
            SetButtons() ; 
        }
        
        public int GetFirstSelection( TCustomListBox List) 
        { 
			// Returns the lowest selected index, or -1 when nothing is selected. The move handlers
			// rely on -1 to do nothing.
			for (int I = 0; I <= List.Items.Count - 1; I++)
            { 
                if (List.get_Selected( I ))
                {
                    return I;
                }
            }
			return -1;
        }
        
        public void SetButtons() 
        { 
            bool SrcEmpty, DstEmpty ; 
            // Only emptiness is tested, not selection, so the include and exclude buttons stay
            // enabled even when no item is selected.
            SrcEmpty = SrcList.Items.Count == 0 ; 
            DstEmpty = DstList.Items.Count == 0 ; 
            IncludeBtn.Enabled = ! SrcEmpty ; 
            IncAllBtn.Enabled = ! SrcEmpty ; 
            ExcludeBtn.Enabled = ! DstEmpty ; 
            ExAllBtn.Enabled = ! DstEmpty ;
        }
        #endregion Methods
    } //end of class TFieldEditForm 
} //end of package Elrevia.Vcl.Design.FldEdit
