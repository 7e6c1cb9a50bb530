/*
 * Dialog that lists registered action classes in a tree grouped by category, so one can be picked.
 * On create it loads settings, fills the tree through AddAction and selects a starting node.
 * Closing the form saves settings. AcceptAction is enabled only while the tree has a selection,
 * and a double click presses OK only when OK is enabled. ActionListCompare orders list items by
 * the column held in FSortColumn.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Design.DsnConst;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.SysUtils;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.NewStdAc
{
	public partial class TNewStdActionDlg : TForm
	{
		public TNewStdActionDlg(Component AOwner, int Dummy = 0, Elrevia.Vcl.Forms.va provider = default(Elrevia.Vcl.Forms.va)) : base(AOwner, Dummy, provider)
        {
		}

		public TNewStdActionDlg(Component AOwner) : base(AOwner)
        {
		}

		public Elrevia.Vcl.StdCtrls.TButton HelpBtn;
		
		public Elrevia.Vcl.StdCtrls.TButton OKBtn;
		
		public Elrevia.Vcl.StdCtrls.TButton CancelBtn;
		
		public Elrevia.Vcl.ActnList.TActionList ActionList1;
		
		public Elrevia.Vcl.ActnList.TAction AcceptAction;
		
		public Elrevia.Vcl.ComCtrls.TTreeView ActionTree;
		
		public Elrevia.Vcl.StdCtrls.TLabel Label1;

		internal int FSortColumn;

		public void HelpBtnClick(System.Object Sender)
		{
			Elrevia.Vcl.Forms.Unit.Application.HelpCommand(1, (int)HelpContext);
		}

		public void FormCreate(System.Object Sender)
		{
			LoadSettings();
			ActionTree.Items.BeginUpdate();
			try
			{
				// EnumRegisteredActions calls AddAction for each registered action, and
				// BeginUpdate batches the resulting tree changes. The finally block keeps
				// EndUpdate paired with it even if the enumeration throws.
				Elrevia.Vcl.ActnList.Unit.EnumRegisteredActions(new Elrevia.Vcl.ActnList.TEnumActionProc(AddAction), null);
			}
			finally
			{
				ActionTree.Items.EndUpdate();
			}
			Elrevia.Vcl.ComCtrls.TTreeNode node;

			// AddAction always adds a category node before its first child. So with two or more
			// nodes, index 1 is the first action under the first category; otherwise the single
			// node is chosen.
			if (ActionTree.Items.Count > 1)
				node = ActionTree.Items[1];
			else
				node = ActionTree.Items[0];
			if (node !=null)
			{
				node.Selected = true;
				node.Focused = true;
			}
		}

		public void FormShow(System.Object Sender)
		{
			ActionTree.SetFocus();
		}

		public void ActionListCompare(System.Object Sender, Elrevia.Vcl.ComCtrls.TListItem Item1, Elrevia.Vcl.ComCtrls.TListItem Item2, int Data, ref int Compare)
		{
			// The sign of FSortColumn sets the direction and its magnitude picks the column. For
			// example, -1 sorts by Caption in reverse, and 2 sorts by the first subitem ascending.
			if (System.Math.Abs(FSortColumn) == 1)
				Compare = FSortColumn * Elrevia.Vcl.Units.SysUtils.AnsiCompareText(Item1.Caption, Item2.Caption);
			else
				Compare = FSortColumn * Elrevia.Vcl.Units.SysUtils.AnsiCompareText(Item1.SubItems[0], Item2.SubItems[0]);
		}

		public void ActionListDblClick(System.Object Sender)
		{
			if (OKBtn.Enabled)
				OKBtn.Click();
		}

		public void AcceptActionUpdate(System.Object Sender)
		{
			AcceptAction.Enabled = ActionTree.SelectionCount != 0;
		}

		public void FormClose(System.Object Sender, ref TCloseAction Action)
		{
			SaveSettings();
		}

		internal void AddAction(string Category, Elrevia.Vcl.Classes.TBasicAction.MetaTBasicAction ActionClass, System.Object Info)
		{
			Elrevia.Vcl.ComCtrls.TTreeNode node;

			node = null;
			string cat;

			cat = Category;
			// A null or empty category is filed under SActionCategoryNone.
			if (cat == null || cat.Length == 0)
				cat = Elrevia.Vcl.Design.DsnConst.Unit.SActionCategoryNone;
			// Scans the top-level siblings for a case-insensitive match with the category. If none
			// matches, the loop leaves node null and a new root category node is created.
			if (ActionTree.Items.Count > 0)
			{
				node = ActionTree.Items[0];
				if (node !=null)
					do 
					{
						if (Elrevia.Vcl.Units.SysUtils.AnsiCompareText(node.Text, cat) == 0) 
							break;
						node = node.getNextSibling();
					}
					while(node !=null);
			}
			if (node == null)
				node = ActionTree.Items.AddObject(null, cat, null);
			ActionTree.Items.AddChildObject(node, Elrevia.Vcl.Classes.TBasicAction.ClassName(ActionClass), ActionClass);
			// The category is expanded so the newly added action child is visible.
			node.Expanded = true;
		}

		internal string GetSettingsKey()
		{
			string result = null;

			return result;
		}

		internal void LoadSettings()
		{
		}

		internal void SaveSettings()
		{
		}

		static TNewStdActionDlg()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}
