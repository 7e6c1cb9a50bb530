using System;
using System.Windows.Forms;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.HyperLinks
{
	/// <summary>
	/// All the links of an element (the go-to menu's "more" item, when the menu holds the first
	/// twenty): a list to choose the one to follow.
	/// </summary>
	internal class HyperLinksMoreDlg : Form
	{
		private ListBox lbUrls;

		public HyperLinksMoreDlg(Entity entity)
		{
			lbUrls = new ListBox();
			lbUrls.Name = "lbUrls";
			lbUrls.DisplayMember = "Text";
			lbUrls.SetBounds(8, 8, 376, 200);
			for (IUrlItemEnumeration links = HyperlinkManagerAccess.HyperlinkManager.GetHyperlinks(entity); links.hasMoreElements(); )
				lbUrls.Items.Add(links.next());
			lbUrls.DoubleClick += delegate { if (lbUrls.SelectedItem != null) DialogResult = DialogResult.OK; };
			Button btnOK = new Button();
			btnOK.Name = "btnOK";
			btnOK.Text = "OK";
			btnOK.DialogResult = DialogResult.OK;
			btnOK.SetBounds(224, 216, 75, 23);
			Button btnCancel = new Button();
			btnCancel.Name = "btnCancel";
			btnCancel.Text = "Cancel";
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(309, 216, 75, 23);
			Controls.AddRange(new Control[] { lbUrls, btnOK, btnCancel });
			AcceptButton = btnOK;
			CancelButton = btnCancel;
			ClientSize = new System.Drawing.Size(392, 247);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Text = "Hyperlinks";
		}

		/// <summary>The link chosen, else null.</summary>
		public IUrlItem GetSelectedUrl()
		{
			return lbUrls.SelectedItem as IUrlItem;
		}
	}
}
