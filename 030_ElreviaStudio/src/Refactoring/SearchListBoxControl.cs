using System;
using System.Collections;
using System.Windows.Forms;

namespace Elrevia.Studio.Refactoring
{
	/// <summary>
	/// A type or unit offered by a search list: its name and the unit that declares it.
	/// </summary>
	public class BaseImportStruct
	{
		private string typeName;
		private string unitName;

		public BaseImportStruct(string typeName, string unitName)
		{
			this.typeName = typeName;
			this.unitName = unitName;
		}

		public string TypeName
		{
			get { return typeName; }
		}

		public string UnitName
		{
			get { return unitName; }
			set { unitName = value; }
		}

		/// <summary>
		/// The name after the last dot: "System.Collections.Hashtable" gives "Hashtable".
		/// </summary>
		public static string GetSimpleName(string name)
		{
			return name.Substring(name.LastIndexOf('.') + 1);
		}

		public override string ToString()
		{
			return typeName;
		}
	}

	public enum SearchListBoxActionType
	{
		atItemSelected,
		atNoItemSelected,
		atDoubleClick
	}

	public delegate void SearchListBoxActionHandler(SearchListBoxActionType type, BaseImportStruct item);

	/// <summary>
	/// A search box over a list of items: typing selects the first item whose name starts with
	/// the text; the action handler hears of the selection and of a double-click.
	/// </summary>
	public class SearchListBoxControl : UserControl
	{
		public TextBox textBox1 = new TextBox();
		private Label searchCaption = new Label();
		private ListBox listBox = new ListBox();
		private ArrayList items = new ArrayList();
		private SearchListBoxActionHandler actionHandler;
		private bool updateEnabled = true;

		public SearchListBoxControl()
		{
			searchCaption.Dock = DockStyle.Top;
			textBox1.Dock = DockStyle.Top;
			listBox.Dock = DockStyle.Fill;
			listBox.Sorted = true;
			Controls.Add(listBox);
			Controls.Add(textBox1);
			Controls.Add(searchCaption);
			textBox1.TextChanged += delegate { if (updateEnabled) SelectFirstMatch(); };
			listBox.SelectedIndexChanged += delegate { if (updateEnabled) Notify(get_ImportInfo()); };
			listBox.DoubleClick += delegate { if (get_ImportInfo() != null && actionHandler != null) actionHandler(SearchListBoxActionType.atDoubleClick, get_ImportInfo()); };
		}

		public void setActionHandler(SearchListBoxActionHandler handler)
		{
			actionHandler = handler;
		}

		public void setSearchCaption(string caption)
		{
			searchCaption.Text = caption;
		}

		/// <summary>
		/// While false, typing and selecting tell the action handler nothing.
		/// </summary>
		public bool UpdateEnabled
		{
			get { return updateEnabled; }
			set { updateEnabled = value; }
		}

		/// <summary>
		/// The name in the search box.
		/// </summary>
		public string typeName
		{
			get { return textBox1.Text; }
			set { textBox1.Text = value; }
		}

		public void BeginUpdate()
		{
			listBox.BeginUpdate();
		}

		public void AddItem(BaseImportStruct item)
		{
			items.Add(item);
		}

		/// <summary>
		/// Shows the items added, sorted by name, and selects the first that matches the search box.
		/// </summary>
		public void EndUpdate()
		{
			listBox.Items.Clear();
			listBox.Items.AddRange(items.ToArray());
			listBox.EndUpdate();
			SelectFirstMatch();
		}

		public BaseImportStruct get_ImportInfo()
		{
			return (BaseImportStruct)listBox.SelectedItem;
		}

		private void SelectFirstMatch()
		{
			int index = -1;
			for (int i = 0; i < listBox.Items.Count && index < 0; i++)
				if (listBox.Items[i].ToString().StartsWith(textBox1.Text, StringComparison.CurrentCultureIgnoreCase))
					index = i;
			listBox.SelectedIndex = index;
			Notify(get_ImportInfo());
		}

		private void Notify(BaseImportStruct item)
		{
			if (actionHandler != null)
				actionHandler(item != null ? SearchListBoxActionType.atItemSelected : SearchListBoxActionType.atNoItemSelected, item);
		}
	}
}
