/*
 * A SQL text builder with a table list, a field list and a memo. On show, the GetTableNames
 * callback fills a sorted TableList. InitDlg then selects StartTable or the first table and lists
 * its fields, with "*" placed first. The add buttons pass names, quoted when the name test
 * requires it, to AddValue. AddValue inserts the text at the memo caret with a fitting separator.
 * It then calls UpdateMarkerPos, which draws Image1 at the caret through a canvas bound to the
 * memo. That canvas, and the line height measured with it, exist only after FormShow.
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
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.StdCtrls;

using Elrevia.Vcl.Forms;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Buttons;

namespace Elrevia.Vcl.Design.SqlEdit
{
    public partial class TSQLEditForm : Elrevia.Vcl.Forms.TForm
	{
        private const int HELP_CONTEXT = 1;

        public TButton OkButton;
        public TButton HelpButton;
        public TButton CancelButton;
        public TButton AddFieldButton;
        public TButton AddTableButton;
        public TLabel SQLLabel;
        public TLabel FieldListLabel;
        public TLabel TableListLabel;
        public TPanel TopPanel;
        public TPanel ButtonPanel;
        public TPanel FieldsPanel;
        public TPanel MetaInfoPanel;
        public TPanel TableListPanel;
        public TSplitter TableFieldsSplitter;
        public TSplitter MetaInfoSQLSplitter;
        public TMemo SQLMemo;
        public TImage Image1;
        public TListBox TableList;
        public TListBox FieldList;
		
		/// <summary>
		/// Called with TableList.Items, FTableNameFilter and false; when it is null, InitDlg loads
		/// no tables.
		/// </summary>
		internal TGetTableNamesProc GetTableNames;
		
		/// <summary>
		/// Called with the selected table's name and FieldList.Items.
		/// </summary>
		internal TGetFieldNamesProc GetFieldNames;
		
		/// <summary>
		/// Text placed on both sides of a name that needs quoting; an empty string or a single
		/// space turns quoting off.
		/// </summary>
		protected internal string QuoteChar
		{
			get
			{
				return FQuoteChar;
			}
			set
			{
				FQuoteChar = value;
			}
		}

		/// <summary>
		/// Table that InitDlg selects on show, matched by AnsiCompareStr, so the case must match
		/// exactly.
		/// </summary>
		protected internal string StartTable
		{
			get
			{
				return FStartTable;
			}
			set
			{
				FStartTable = value;
			}
		}

		static TSQLEditForm()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.SqlEdit.Unit).TypeHandle);
        }
        public TSQLEditForm(System.ComponentModel.Component AOwner) : base(AOwner)
		{}

        public TSQLEditForm(System.ComponentModel.Component AOwner, [DefaultParameterValueAttribute(0)] int Dummy, [In] [DefaultParameterValueAttribute((Elrevia.Vcl.Forms.va)0)] Elrevia.Vcl.Forms.va __unnamed001) : base(AOwner, Dummy, __unnamed001)
		{}

		#region ClassFields
		
        /// <summary>
        /// Height of "0" on the memo's canvas; UpdateMarkerPos uses it as the row height.
        /// </summary>
        internal  int FLineHeight;

        internal string FQuoteChar;

        internal string FTableNameFilter;

        internal string FStartTable;

        /// <summary>
        /// Canvas bound to SQLMemo, created in FormShow. Marker drawing needs it, so AddValue and
        /// UpdateMarkerPos depend on the form having been shown.
        /// </summary>
        internal TControlCanvas FCanvas;

        /// <summary>
        /// When set, this replaces the unit's DefaultReqQuoteChar in deciding whether a name gets
        /// QuoteChar.
        /// </summary>
        protected internal  TRequiresQuoteCharProc NameRequiresQuoteChar;
		#endregion ClassFields

        #region Methods
        
        public void AddFieldButtonClick(object Sender) 
        { 
            {
                // The selected field is needed only as a gate; the loop below adds every selected
                // field, in list order.
                if (FieldList.ItemIndex > -1)
                {
                    int I;
                    bool LQuote;
                    {
                        // An empty memo is seeded with "select", and the caret is moved after it
                        // so fields follow the keyword.
                        if (SQLMemo.Text == "")
                        {
                            SQLMemo.Text = "select";
                            SQLMemo.SelStart = SQLMemo.Text.Length;
                        }
                    }
                    for (I = 0; I <= FieldList.Items.Count - 1; I++)
                    {
                        if (FieldList.get_Selected(I))
                        {
                            string LValue;
                            
                            LValue = FieldList.Items[I];
                            // "*" is never quoted.
                            if (LValue != "*" && QuoteChar != "" && QuoteChar != " ")
                            {
                                if ( NameRequiresQuoteChar != null )
                                    LQuote = NameRequiresQuoteChar( LValue );
                                else
                                    LQuote = Elrevia.Vcl.Design.SqlEdit.Unit.DefaultReqQuoteChar( LValue );
                                if (LQuote)
                                {
                                    LValue = QuoteChar + LValue + QuoteChar;
                                }
                            }
                            // No comma is used while the memo holds exactly "select", or for "*".
                            // For example, adding Name then Id gives "select Name", then "select
                            // Name, Id".
                            AddValue(LValue, SQLMemo.Text != "select" && (LValue != "*"));
                        }
                    }
                }
            }
        }
        
        public void AddTableButtonClick(object Sender) 
        { 
            {
                if (TableList.ItemIndex > -1)
                {
                    bool LFirst, LQuote;
                    string S;
                    string LOldText;
                    
                    LOldText = SQLMemo.Text;
                    S = TableList.Items[ TableList.ItemIndex ];
                    if ( QuoteChar != "" && QuoteChar != " " ) {
                        if ( NameRequiresQuoteChar != null )
                            LQuote = NameRequiresQuoteChar( S );
                        else
                            LQuote = Elrevia.Vcl.Design.SqlEdit.Unit.DefaultReqQuoteChar( S );
                        if ( LQuote )
                            S = QuoteChar + S + QuoteChar;
                    }
                    LFirst = LOldText == "";
                    // Text that starts with "select" (case-sensitive, first six characters), or an
                    // empty memo, gets " from " before the table name; otherwise only the name is
                    // inserted at the caret.
                    if (LFirst || LOldText.Substring(0, global::System.Math.Min(6, LOldText.Length)) == "select")
                    {
                        AddValue(Elrevia.Vcl.Units.SysUtils.Format(" %s %s", new object[]{"from", S}), false);
                    }
                    else
                    {
                        AddValue(S, false);
                    }
                    // For an empty memo, " from T" is inserted first, and then "select " is
                    // inserted at position 0. The caret ends after "select ", so a later field
                    // lands there: adding Name gives "select Name from T".
                    if (LFirst)
                    {
                        SQLMemo.SelStart = 0;
                        SQLMemo.Update();
                        AddValue("select ", false);
                    }
                }
            }
        }
        
        public void FormDestroy(object Sender) 
        { 
            // The canvas is made when the form shows; a form freed unshown has none.
            if (FCanvas != null) FCanvas.Free() ; 
        }
        
        public void FormShow(object Sender) 
        { 
            // Sorting is on before InitDlg fills the list, so the StartTable search and the
            // fallback to index 0 see sorted order.
            TableList.Sorted = true;
            HelpContext = (Elrevia.Vcl.Classes.THelpContext)27271;
            FCanvas = new TControlCanvas() ; 
            FCanvas.Control = SQLMemo ; 
            // Measured after binding to SQLMemo, so the height uses the memo's font.
            FLineHeight = FCanvas.TextHeight("0") ; 
            // Runs after the canvas exists, because selecting a table can lead to field lists and
            // later marker drawing.
            InitDlg() ; 
        }
        
        // Helper method to display a table's metadata
        
        internal void ListTableInfo()
        {
            if ( GetFieldNames != null )
            {
                try
                {
                    GetFieldNames(TableList.Items[ TableList.ItemIndex ], FieldList.Items ) ;
                    // "*" is put at the top and preselected, so pressing add-field at once yields
                    // "select *".
                    FieldList.Items.Insert(0, "*" ) ;
					
                    FieldList.set_Selected(0, true );
                }
                catch
                {
                }
            }
        }
        public void HelpButtonClick(object Sender) 
        {
            Elrevia.Vcl.Forms.Unit.Application.HelpCommand(HELP_CONTEXT, (int)this.HelpContext);
        }


        public void MetaInfoSQLSplitterCanResize(object Sender, ref int NewSize, ref bool Accept)
        {
            // The split is accepted only when more than 100 pixels remain on each side. For
            // example, with ClientWidth 600, NewSize must lie between 101 and 499.
            Accept = ((NewSize <= 100) || (NewSize >= ClientWidth - 100)) == false;
        }
        public void MetaInfoSQLSplitterMoved(object Sender) 
        { 
            // Keeps the SQL label aligned with the memo's left edge after the split moves it.
            SQLLabel.Left = SQLMemo.Left ; 
        }
        
        public void SQLMemoEnter(object Sender) 
        { 
            // Repaints the memo when it gains focus; the marker is drawn again when focus leaves.
            SQLMemo.Invalidate() ; 
        }
        
        public void SQLMemoExit(object Sender) 
        { 
            UpdateMarkerPos() ; 
        }

        public void TableFieldsSplitterCanResize(object Sender, ref int NewSize, ref bool Accept)
        {
            // The table list must stay taller than 44, and the field list must keep more than 65
            // pixels of MetaInfoPanel.
            Accept = (NewSize <= 44 || NewSize >= MetaInfoPanel.Height - 65) == false;
        }
        
        public void TableListClick(object Sender) 
        { 
            ListTableInfo() ; 
        }

        internal void AddValue(string Value, [DefaultParameterValueAttribute(true)] bool Comma) 
        { 
            string S;
            int I;
            S = SQLMemo.Text; 
            I = SQLMemo.SelStart; 
            // No separator is added after a space or "(". A Value that already starts with a space
            // is also left alone. Otherwise the Value gets ", " when Comma is set and the previous
            // character is not a comma, and " " in all other cases.
            if (S != "" && I > 0)
            {
                
                switch (S[I - 1])
                {
                    case ' ' : break;
                    case '(' : break;
                    default:
						
                        if (Value[0] != ' ')
                        {
                            if (Comma && S[I - 1] != ',')
                            {
                                Value = ", " + Value;
                            }
                            else
                            {
                                Value = " " + Value;
                            }
                        }
                        break;
                }
            }
            // Inserting at the caret keeps text typed after it; for example, a caret inside
            // "select  from T" receives the field between the two parts.
            if (S.Length > 0)
            {
                S = S.Insert(I, Value);
            }
            else
            {
                S = Value;
            }
            SQLMemo.Text = S; 
            // Moves the caret past the inserted text, separator included, so repeated adds chain
            // in order.
            SQLMemo.SelStart = I + Value.Length; 
            SQLMemo.Update() ; 
            UpdateMarkerPos() ; 
        }
        
        internal void InitDlg()
        {
            if (this.GetTableNames != null)
            {
                try
                {
                    // The hourglass shows only while the table names load; the catch block resets
                    // the cursor if loading or selection throws.
                    Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.Unit.crHourGlass;
                    GetTableNames(this.TableList.Items, this.FTableNameFilter, false);
                    Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.Unit.crDefault;
                    if (this.StartTable != "")
                    {
                        
                        {
                            for (int I = 0; I <= TableList.Items.Count - 1; I++)
                            {
                                if (Elrevia.Vcl.Units.SysUtils.AnsiCompareStr(FStartTable, TableList.Items[I])==0)
                                {
                                    TableList.ItemIndex = I;
                                    TableListClick(null);
                                    break;
                                }
                            }
                        }
                    }
                    // Falls back to the first table when StartTable is empty or not found, so the
                    // field list is filled whenever any table exists.
                    if (TableList.Items.Count > 0 && TableList.ItemIndex == -1)
                    {
                        TableList.ItemIndex = 0;
                        TableListClick(null);
                    }
                }
                catch
                {
                    Elrevia.Vcl.Forms.Unit.Screen.Cursor = Elrevia.Vcl.Controls.Unit.crDefault;
                }
            }
        }

        internal void UpdateMarkerPos() 
        { 
            Elrevia.Vcl.Types.TPoint LPoint ; 
            int XPos, YPos ; 

			LPoint = SQLMemo.CaretPos;
			YPos = (LPoint.Y + 1) * FLineHeight; //lines start from 0 
            // XPos is the pixel width of the caret line's text up to the caret column, minus 3.
            XPos = FCanvas.TextWidth(SQLMemo.Lines[LPoint.Y].Substring(0, global::System.Math.Min(LPoint.X, SQLMemo.Lines[LPoint.Y].Length))) - 3; 
            FCanvas.Draw(XPos, YPos, Image1.Picture.Graphic) ;
        }
        #endregion Methods

    } //end of class TSQLEditForm 


} //end of package Elrevia.Vcl.Design.SqlEdit
