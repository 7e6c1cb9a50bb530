/*
 * Lets the user move field names between a source list and a destination list, and reorder the
 * destination list. Every move carries each string together with its attached object. After a
 * move, SetItem refocuses the list, reselects a clamped index and refreshes the include and
 * exclude buttons through SetButtons. PopulateFieldList fills the source list through whichever
 * field-name callback is assigned, passing FTableName and, for the schema variant, FSchemaName.
 */
namespace Elrevia.Vcl.Design
{
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("Elrevia.Vcl.Design.FldEdit")]
    public class TFieldEditForm : TForm
    {
        // Fields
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
        /// Callback that PopulateFieldList tries first; the schema variant below is used only when
        /// this one is null.
        /// </summary>
        internal TGetFieldNamesProc GetFieldNames;
        internal TGetFieldNamesForSchemaProc GetFieldNamesForSchema;
        internal string FTableName;
        internal string FSchemaName;
        internal string FQuoteChar;
        // Methods
        static TFieldEditForm()
        {
            // Runs the FldEdit unit's static initializer before the first form is created.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.FldEdit).TypeHandle);
        }

        public TFieldEditForm(Component AOwner) : base(AOwner)
        {
        }

        [TIdentifier("CreateNew")]
        public TFieldEditForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue(default(TCustomForm.__nc1b43b36df09f0bf0e0612b5))] TCustomForm.__nc1b43b36df09f0bf0e0612b5 Reserved) : base(AOwner, Dummy, Reserved)
        {
        }

        public void IncludeBtnClick(object Sender)
        {
            int FirstSelection = this.GetFirstSelection(this.SrcList);
            if (FirstSelection != -1)
            {
                this.MoveSelected(this.SrcList, this.DstList.Items);
                // Reselects at the old first-selection index, which SetItem clamps. For example,
                // moving items 2 and 3 out of four leaves two items, so index 2 is clamped to 1,
                // the new last item.
                this.SetItem(this.SrcList, FirstSelection);
            }
        }

        public void ExcludeBtnClick(object Sender)
        {
            int FirstSelection = this.GetFirstSelection(this.DstList);
            if (FirstSelection != -1)
            {
                this.MoveSelected(this.DstList, this.SrcList.Items);
                this.SetItem(this.DstList, FirstSelection);
            }
        }

        public void IncAllBtnClick(object Sender)
        {
            // Copies in source order, then clears the source list and asks SetItem to reselect
            // index 0.
            int Count = this.SrcList.Items.Count;
            for (int Index = 0; Index < Count; Index++)
            {
                this.DstList.Items.AddObject(this.SrcList.Items.get_Strings(Index), this.SrcList.Items.get_Objects(Index));
            }
            this.SrcList.Items.Clear();
            this.SetItem(this.SrcList, 0);
        }

        public void ExcAllBtnClick(object Sender)
        {
            int Count = this.DstList.Items.Count;
            for (int Index = 0; Index < Count; Index++)
            {
                this.SrcList.Items.AddObject(this.DstList.Items.get_Strings(Index), this.DstList.Items.get_Objects(Index));
            }
            this.DstList.Items.Clear();
            this.SetItem(this.DstList, 0);
        }

        public void SrcListDblClick(object Sender)
        {
            // Double-clicking the source list acts like the include button.
            this.IncludeBtnClick(Sender);
        }

        public void DownButtonClick(object Sender)
        {
            this.MoveDstSelected(false);
        }

        public void UpButtonClick(object Sender)
        {
            this.MoveDstSelected(true);
        }

        public void HelpBtnClick(object Sender)
        {
            Elrevia.Vcl.Units.Forms.Application.HelpCommand(1, this.HelpContext);
        }

        internal void PopulateFieldList()
        {
            // Nothing is fetched when both callbacks are null.
            if ((this.GetFieldNames != null) || (this.GetFieldNamesForSchema != null))
            {
                try
                {
                    if (this.GetFieldNames == null)
                    {
                        this.GetFieldNamesForSchema(this.FTableName, this.FSchemaName, this.SrcList.Items);
                    }
                    else
                    {
                        this.GetFieldNames(this.FTableName, this.SrcList.Items);
                    }
                }
                catch (Exception ex)
                {
                    // Failures are swallowed. A RuntimeWrappedException is unwrapped, the result
                    // is briefly stored in CurrentException and then cleared, and SrcList keeps
                    // whatever items were added before the error.
                    object RaisedObject = (ex is RuntimeWrappedException) ? ((RuntimeWrappedException) ex).WrappedException : ex;
                    Elrevia.Delphi.Units.System.CurrentException = RaisedObject;
                    Elrevia.Delphi.Units.System.CurrentException = null;
                }
            }
        }

        internal void MoveDstSelected(bool Up)
        {
            int NewIndex;
            // Only the first selected destination item moves, one place, by swapping with its
            // neighbour. At either end the bounds check leaves the list unchanged: for example,
            // index 0 moving up gives -1.
            int FirstSelection = this.GetFirstSelection(this.DstList);
            if (FirstSelection != -1)
            {
                if (Up)
                {
                    NewIndex = FirstSelection - 1;
                }
                else
                {
                    NewIndex = FirstSelection + 1;
                }
                if ((NewIndex >= 0) && (NewIndex < this.DstList.Items.Count))
                {
                    this.DstList.Items.BeginUpdate();
                    // Swaps the strings together with their attached objects, so each field keeps
                    // its object.
                    string Source = this.DstList.Items.get_Strings(NewIndex);
                    object SourceObject = this.DstList.Items.get_Objects(NewIndex);
                    this.DstList.Items.set_Strings(NewIndex, this.DstList.Items.get_Strings(FirstSelection));
                    this.DstList.Items.set_Objects(NewIndex, this.DstList.Items.get_Objects(FirstSelection));
                    this.DstList.Items.set_Strings(FirstSelection, Source);
                    this.DstList.Items.set_Objects(FirstSelection, SourceObject);
                    // The selection follows the moved item to its new index.
                    this.SetItem(this.DstList, NewIndex);
                    this.DstList.Items.EndUpdate();
                }
            }
        }

        public void MoveSelected(TCustomListBox List, TStrings Items)
        {
            // Walks backwards so that deleting an item never shifts an index still to be visited.
            // With items 1 and 3 selected, item 3 moves first, so the target receives them in
            // reverse order.
            for (int Index = List.Items.Count - 1; Index >= 0; Index--)
            {
                if (List.get_Selected(Index))
                {
                    Items.AddObject(List.Items.get_Strings(Index), List.Items.get_Objects(Index));
                    List.Items.Delete(Index);
                }
            }
        }

        public void SetItem(TListBox List, int Index)
        {
            List.SetFocus();
            // An index of -1 becomes 0, and an index past the end becomes the last index.
            int MaxIndex = List.Items.Count - 1;
            if (Index == -1)
            {
                Index = 0;
            }
            else if (Index > MaxIndex)
            {
                Index = MaxIndex;
            }
            List.set_Selected(Index, true);
            this.SetButtons();
        }

        public int GetFirstSelection(TCustomListBox List)
        {
            // Returns -1 when nothing is selected, which the include, exclude and move handlers
            // treat as nothing to do.
            int Count = List.Items.Count;
            for (int Index = 0; Index < Count; Index++)
            {
                if (List.get_Selected(Index))
                {
                    return Index;
                }
            }
            return -1;
        }

        public void SetButtons()
        {
            // The include buttons depend only on the source list being non-empty, and the exclude
            // buttons only on the destination list; the selection is not consulted.
            bool SrcEmpty = this.SrcList.Items.Count == 0;
            bool DstEmpty = this.DstList.Items.Count == 0;
            this.IncludeBtn.Enabled = !SrcEmpty;
            this.IncAllBtn.Enabled = !SrcEmpty;
            this.ExcludeBtn.Enabled = !DstEmpty;
            this.ExAllBtn.Enabled = !DstEmpty;
        }

        // Properties
        [Browsable(false)]
        public string TableName
        {
            get
            {
                return this.FTableName;
            }
            set
            {
                this.FTableName = value;
            }
        }
    }
}
