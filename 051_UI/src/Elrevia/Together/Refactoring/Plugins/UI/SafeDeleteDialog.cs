/*
 * Lets the user confirm deleting a set of code elements: the list view names each element with its
 * icon, and a read-only text box reports how many usages each still has, in red when any exist.
 * All data comes from the worker's DeleteParameters and their search results. fillControls reads
 * them, grows the list for up to twelve entries by taking height from the usages box, and then
 * pins the minimum size. When usages exist, preview is pre-checked and OK takes the preview
 * caption, otherwise the delete caption; getMaxBtnWidth sizes the button for both. Control
 * properties are loaded from the dialog's localized resources.
 */
using System;
using System.Text;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using com.elrevia.refactoring.plugins.delete;
using Elrevia.Together.Refactoring.Platform.UI;
using Elrevia.Together.Refactoring.Plugins.UI.Util;
using com.elrevia.tg.sci;

namespace Elrevia.Together.Refactoring.Plugins.UI
{
	/// <summary>
	///    Summary description for SafeDeleteDialog.
	/// </summary>
	public class SafeDeleteDialog : RefactoringDialogBaseNew
	{
		/// <summary>
		/// Usage report that fillControls fills and colors; addHeight shrinks it and moves it down
		/// by whatever height the subject list gains.
		/// </summary>
		private System.Windows.Forms.RichTextBox txtUsages;
		/// <summary>
		/// One row per element to delete, showing its qualified name and an icon from the shared
		/// refactoring image list.
		/// </summary>
		private System.Windows.Forms.ListView lvSubjects;
		/// <summary>
		/// Single column of the list; the constructor sets its width to -1 after setup, which in
		/// Windows Forms sizes the column to its widest item.
		/// </summary>
		private System.Windows.Forms.ColumnHeader columnHeaderClassName;
		private System.Windows.Forms.Label lblSubjects;
		/// <summary>
		/// Label above the usages box; addHeight moves it down together with the box so the two
		/// stay aligned.
		/// </summary>
		private System.Windows.Forms.Label lblUsages;

		/// <summary>
		///    Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		///    The resource manager
		/// </summary>
		private System.Resources.ResourceManager resourceManager = null;

		public SafeDeleteDialog()
		{
			// The controls must exist before the next line touches the column header, so setup
			// runs first.
			ComponentSetup();

			// Replaces the width loaded from resources in ComponentSetup.
			columnHeaderClassName.Width = -1;
		}

		/// <summary>
		///    Subclasses must implement this method to initialize their controls.
		/// </summary>
		protected override void fillControls()
		{
			// The image list is set before any item is added so the image indexes passed when
			// items are created resolve against it.
			lvSubjects.SmallImageList = RefactoringImages.Instance.ImageList;
			lvSubjects.Scrollable = true;

			// An empty array adds no rows and leaves maxLength at 0; the height step below then
			// grows the list only if its current height is under 8.
			SciElement[] elements = Parameters.getElementsToDelete();

			int maxLength = 0;

			// Tracks the longest qualified name while filling, for the width test in the height
			// formula below.
			for (int i = 0; i < elements.Length; i++)
			{
				String name = elements[i].getQualifiedName();
				if (maxLength < name.Length)
				{
					maxLength = name.Length;
				}

				ListViewItem lvi = new ListViewItem(name, RefactoringImages.Instance.getElementImageIndex(elements[i]));
				lvSubjects.Items.Add(lvi);
			}

			txtUsages.Text = getUsagesText();
			// Red marks that at least one element is still used; with no usages the text stays
			// black and shows the no-usages message.
			txtUsages.ForeColor = hasUsages() ? Color.Red : Color.Black;

			// calculate the height
			int height = 17 * Math.Min(elements.Length, 12) +  8 + (lvSubjects.Width < (maxLength * lvSubjects.Font.SizeInPoints) ? 17 : 0) - lvSubjects.Height;
			// height is the extra space the list needs: 17 per element for at most 12 elements,
			// plus 8, plus 17 more when the longest name's length times the font's point size
			// exceeds the list width, minus the current list height. Example: 3 elements, longest
			// name 40 characters, 8.25 pt font, list 300 wide and 60 high gives 51 + 8 + 17 - 60 =
			// 16. With 20 elements only 12 count. A result of zero or less leaves the layout
			// alone, so the dialog never shrinks here.
			if (0 < height)
			{
				// addHeight grows the list and the client area by the same amount, shrinks the
				// usages box by it and shifts the usages label and box down by it, so the new
				// space goes to the list.
				addHeight(height);
			}

			// Widens the client area by a fixed 64 pixels each time fillControls runs, keeping the
			// height set above.
			ClientSize = new System.Drawing.Size(ClientSize.Width + 64, ClientSize.Height);
			// Pins the minimum size to the size reached after both adjustments, so the user cannot
			// shrink the dialog below the computed layout; this replaces the MinimumSize loaded
			// from resources.
			MinimumSize = new Size(Size.Width, Size.Height);

			// preview by default when there are usages
			getCbPreview().Checked = hasUsages();
			// update the ok button text
			setOkButtonText(getResourceManager().GetString(hasUsages() ? "btnOk.preview" : "btnOk.delete"));
		}

		/// <summary>
		///    Add height to the dialog and update its components.
		/// </summary>
		/// <param name="height"></param>
		private void addHeight(int height)
		{
			// list view height
			lvSubjects.Height += height;
			// dialog height
			ClientSize = new System.Drawing.Size(ClientSize.Width, ClientSize.Height + height);
			// text box height
			txtUsages.Height -= height;

			// move the "Usages" label
			lblUsages.Location = new Point(lblUsages.Location.X, lblUsages.Location.Y + height);
			// move the usages text box
			txtUsages.Location = new Point(txtUsages.Location.X, txtUsages.Location.Y + height);
		}

		/// <summary>
		/// The OK caption switches between the preview and delete strings, so the width reported is
		/// the largest of the base width and both captions measured in the OK button's font plus 10
		/// pixels, which keeps the button wide enough for either caption.
		/// </summary>
		protected override int getMaxBtnWidth()
		{
			// The Graphics object from CreateGraphics is disposed when the using block ends, after
			// the return value has been computed.
			using (Graphics g = CreateGraphics())
			{
				return Math.Max(
					base.getMaxBtnWidth(),
					Math.Max((int) g.MeasureString(getResourceManager().GetString("btnOk.preview"), btnOk.Font).Width + 10,
						(int) g.MeasureString(getResourceManager().GetString("btnOk.delete"), btnOk.Font).Width + 10));
			}
		}

		/// <summary>
		/// Casts the worker's parameters to DeleteParameters on every access; a worker holding
		/// another parameter type makes the cast throw InvalidCastException.
		/// </summary>
		protected DeleteParameters Parameters
		{
			get
			{
				return (DeleteParameters)Worker.getParameters();
			}
		}

		/// <summary>
		/// Builds the report: the used.header string, then one formatted line per element with at
		/// least one usage, separated by '\n' with none after the last; elements with zero usages
		/// are skipped. Example: counts 0, 1 and 3 give the header, the single-usage line for the
		/// second element, '\n', and the multi-usage line for the third.
		/// </summary>
		private String getUsagesText()
		{
			if (hasUsages())
			{
				DeleteSearchResults sr = Parameters.getSearchResults();

				StringBuilder sb = new StringBuilder();

				sb.Append(getResourceManager().GetString("used.header"));

				SciElement[] elements = Parameters.getElementsToDelete();

				// Keeps the separator between entries only, never before the first one written.
				bool first = true;

				for (int i = 0; i < elements.Length; i++)
				{
					int usageCount = sr.getElementUsageCount(elements[i]);

					if (0 < usageCount)
					{
						if (first)
						{
							first = false;
						}
						else
						{
							sb.Append('\n');
						}

						// Exactly one usage picks usages.single, two or more picks usages.multy;
						// either format receives the qualified name as {0} and the count as {1}.
						String key = getResourceManager().GetString(1 < usageCount ? "usages.multy" : "usages.single");
						sb.Append(String.Format(key, elements[i].getQualifiedName(), usageCount));
					}
				}

				return sb.ToString();
			}
			else
			{
				// With no usages in total the per-element loop is skipped and only the no.usages
				// string is shown.
				return getResourceManager().GetString("no.usages");
			}
		}

		/// <summary>
		/// Asks the search results for the total on each call rather than caching it; any positive
		/// total counts as having usages.
		/// </summary>
		private bool hasUsages()
		{
			return Parameters.getSearchResults().getTotalUsageCount() > 0;
		}

		/// <summary>
		///    Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Releases the component container, if one exists, only on explicit disposal, then
			// lets the base form release its own resources.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Created on first use and reused afterwards; it reads from the resources of
		/// SafeDeleteDialog, the same resource set ComponentSetup reads through its own local
		/// instance.
		/// </summary>
		private ResourceManager getResourceManager()
		{
			if (resourceManager == null)
			{
				resourceManager = new ResourceManager(typeof (SafeDeleteDialog));
			}

			return resourceManager;
		}

		/// <summary>
		///   return the help topic key
		/// </summary>
		protected override string HelpTopicKey
		{
			get
			{
				// Fixed help keyword returned for this dialog.
				return "Help.Topic.SafeDeleteDialog";
			}
		}

		/// <summary>
		/// Creates the four dialog-specific controls and sets nearly every property from the
		/// localized resources of SafeDeleteDialog, adjusting the inherited buttons and preview box
		/// as well. SuspendLayout at the start and ResumeLayout(false) at the end hold off layout
		/// until all properties are set.
		/// </summary>
		private void ComponentSetup()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof (SafeDeleteDialog));
			this.txtUsages = new System.Windows.Forms.RichTextBox();
			this.lvSubjects = new System.Windows.Forms.ListView();
			this.columnHeaderClassName = new System.Windows.Forms.ColumnHeader();
			this.lblSubjects = new System.Windows.Forms.Label();
			this.lblUsages = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnOk
			// 
			this.btnOk.Location = ((System.Drawing.Point) (resources.GetObject("btnOk.Location")));
			// Only the OK button also takes its size from resources; the other inherited buttons
			// take just their location.
			this.btnOk.Size = ((System.Drawing.Size) (resources.GetObject("btnOk.Size")));
			this.btnOk.Name = "btnOk";
			// 
			// btnCancel
			// 
			this.btnCancel.Location = ((System.Drawing.Point) (resources.GetObject("btnCancel.Location")));
			this.btnCancel.Name = "btnCancel";
			// 
			// cbPreview
			// 
			this.cbPreview.Location = ((System.Drawing.Point) (resources.GetObject("cbPreview.Location")));
			this.cbPreview.Name = "cbPreview";
			// Visibility of the preview box comes from resources; fillControls later sets its
			// checked state from hasUsages.
			this.cbPreview.Visible = ((bool) (resources.GetObject("cbPreview.Visible")));
			// 
			// btnHelp
			// 
			this.btnHelp.Location = ((System.Drawing.Point) (resources.GetObject("btnHelp.Location")));
			this.btnHelp.Name = "btnHelp";
			// 
			// txtUsages
			// 
			this.txtUsages.AccessibleDescription = resources.GetString("txtUsages.AccessibleDescription");
			this.txtUsages.AccessibleName = resources.GetString("txtUsages.AccessibleName");
			this.txtUsages.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("txtUsages.Anchor")));
			this.txtUsages.AutoSize = ((bool) (resources.GetObject("txtUsages.AutoSize")));
			this.txtUsages.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("txtUsages.BackgroundImage")));
			this.txtUsages.BulletIndent = ((int) (resources.GetObject("txtUsages.BulletIndent")));
			this.txtUsages.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("txtUsages.Dock")));
			this.txtUsages.Enabled = ((bool) (resources.GetObject("txtUsages.Enabled")));
			this.txtUsages.Font = ((System.Drawing.Font) (resources.GetObject("txtUsages.Font")));
			this.txtUsages.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("txtUsages.ImeMode")));
			this.txtUsages.Location = ((System.Drawing.Point) (resources.GetObject("txtUsages.Location")));
			this.txtUsages.MaxLength = ((int) (resources.GetObject("txtUsages.MaxLength")));
			this.txtUsages.Multiline = ((bool) (resources.GetObject("txtUsages.Multiline")));
			this.txtUsages.Name = "txtUsages";
			// Read-only is fixed in code rather than read from resources, so the report cannot be
			// edited.
			this.txtUsages.ReadOnly = true;
			this.txtUsages.RightMargin = ((int) (resources.GetObject("txtUsages.RightMargin")));
			this.txtUsages.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("txtUsages.RightToLeft")));
			this.txtUsages.ScrollBars = ((System.Windows.Forms.RichTextBoxScrollBars) (resources.GetObject("txtUsages.ScrollBars")));
			this.txtUsages.Size = ((System.Drawing.Size) (resources.GetObject("txtUsages.Size")));
			this.txtUsages.TabIndex = ((int) (resources.GetObject("txtUsages.TabIndex")));
			this.txtUsages.Text = resources.GetString("txtUsages.Text");
			this.txtUsages.Visible = ((bool) (resources.GetObject("txtUsages.Visible")));
			this.txtUsages.WordWrap = ((bool) (resources.GetObject("txtUsages.WordWrap")));
			this.txtUsages.ZoomFactor = ((float) (resources.GetObject("txtUsages.ZoomFactor")));
			// 
			// lvSubjects
			// 
			this.lvSubjects.AccessibleDescription = resources.GetString("lvSubjects.AccessibleDescription");
			this.lvSubjects.AccessibleName = resources.GetString("lvSubjects.AccessibleName");
			this.lvSubjects.Alignment = ((System.Windows.Forms.ListViewAlignment) (resources.GetObject("lvSubjects.Alignment")));
			this.lvSubjects.AllowColumnReorder = true;
			this.lvSubjects.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("lvSubjects.Anchor")));
			// The list uses the system control color as its background.
			this.lvSubjects.BackColor = System.Drawing.SystemColors.Control;
			this.lvSubjects.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("lvSubjects.BackgroundImage")));
			this.lvSubjects.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																						 this.columnHeaderClassName});
			this.lvSubjects.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("lvSubjects.Dock")));
			this.lvSubjects.Enabled = ((bool) (resources.GetObject("lvSubjects.Enabled")));
			this.lvSubjects.Font = ((System.Drawing.Font) (resources.GetObject("lvSubjects.Font")));
			// With no header in details view, each element shows as one row in the single column
			// and no column title appears.
			this.lvSubjects.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvSubjects.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("lvSubjects.ImeMode")));
			this.lvSubjects.LabelWrap = ((bool) (resources.GetObject("lvSubjects.LabelWrap")));
			this.lvSubjects.Location = ((System.Drawing.Point) (resources.GetObject("lvSubjects.Location")));
			this.lvSubjects.Name = "lvSubjects";
			this.lvSubjects.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("lvSubjects.RightToLeft")));
			this.lvSubjects.Size = ((System.Drawing.Size) (resources.GetObject("lvSubjects.Size")));
			this.lvSubjects.TabIndex = ((int) (resources.GetObject("lvSubjects.TabIndex")));
			this.lvSubjects.Text = resources.GetString("lvSubjects.Text");
			this.lvSubjects.View = System.Windows.Forms.View.Details;
			this.lvSubjects.Visible = ((bool) (resources.GetObject("lvSubjects.Visible")));
			// 
			// columnHeaderClassName
			// 
			this.columnHeaderClassName.Text = resources.GetString("columnHeaderClassName.Text");
			this.columnHeaderClassName.TextAlign = ((System.Windows.Forms.HorizontalAlignment) (resources.GetObject("columnHeaderClassName.TextAlign")));
			// This resource width is only the starting value; the constructor replaces it with -1.
			this.columnHeaderClassName.Width = ((int) (resources.GetObject("columnHeaderClassName.Width")));
			// 
			// lblSubjects
			// 
			this.lblSubjects.AccessibleDescription = resources.GetString("lblSubjects.AccessibleDescription");
			this.lblSubjects.AccessibleName = resources.GetString("lblSubjects.AccessibleName");
			this.lblSubjects.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("lblSubjects.Anchor")));
			this.lblSubjects.AutoSize = ((bool) (resources.GetObject("lblSubjects.AutoSize")));
			this.lblSubjects.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("lblSubjects.Dock")));
			this.lblSubjects.Enabled = ((bool) (resources.GetObject("lblSubjects.Enabled")));
			this.lblSubjects.Font = ((System.Drawing.Font) (resources.GetObject("lblSubjects.Font")));
			this.lblSubjects.Image = ((System.Drawing.Image) (resources.GetObject("lblSubjects.Image")));
			this.lblSubjects.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("lblSubjects.ImageAlign")));
			this.lblSubjects.ImageIndex = ((int) (resources.GetObject("lblSubjects.ImageIndex")));
			this.lblSubjects.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("lblSubjects.ImeMode")));
			this.lblSubjects.Location = ((System.Drawing.Point) (resources.GetObject("lblSubjects.Location")));
			this.lblSubjects.Name = "lblSubjects";
			this.lblSubjects.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("lblSubjects.RightToLeft")));
			this.lblSubjects.Size = ((System.Drawing.Size) (resources.GetObject("lblSubjects.Size")));
			this.lblSubjects.TabIndex = ((int) (resources.GetObject("lblSubjects.TabIndex")));
			this.lblSubjects.Text = resources.GetString("lblSubjects.Text");
			this.lblSubjects.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("lblSubjects.TextAlign")));
			this.lblSubjects.Visible = ((bool) (resources.GetObject("lblSubjects.Visible")));
			// 
			// lblUsages
			// 
			this.lblUsages.AccessibleDescription = resources.GetString("lblUsages.AccessibleDescription");
			this.lblUsages.AccessibleName = resources.GetString("lblUsages.AccessibleName");
			this.lblUsages.Anchor = ((System.Windows.Forms.AnchorStyles) (resources.GetObject("lblUsages.Anchor")));
			this.lblUsages.AutoSize = ((bool) (resources.GetObject("lblUsages.AutoSize")));
			this.lblUsages.Dock = ((System.Windows.Forms.DockStyle) (resources.GetObject("lblUsages.Dock")));
			this.lblUsages.Enabled = ((bool) (resources.GetObject("lblUsages.Enabled")));
			this.lblUsages.Font = ((System.Drawing.Font) (resources.GetObject("lblUsages.Font")));
			this.lblUsages.Image = ((System.Drawing.Image) (resources.GetObject("lblUsages.Image")));
			this.lblUsages.ImageAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("lblUsages.ImageAlign")));
			this.lblUsages.ImageIndex = ((int) (resources.GetObject("lblUsages.ImageIndex")));
			this.lblUsages.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("lblUsages.ImeMode")));
			this.lblUsages.Location = ((System.Drawing.Point) (resources.GetObject("lblUsages.Location")));
			this.lblUsages.Name = "lblUsages";
			this.lblUsages.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("lblUsages.RightToLeft")));
			this.lblUsages.Size = ((System.Drawing.Size) (resources.GetObject("lblUsages.Size")));
			this.lblUsages.TabIndex = ((int) (resources.GetObject("lblUsages.TabIndex")));
			this.lblUsages.Text = resources.GetString("lblUsages.Text");
			this.lblUsages.TextAlign = ((System.Drawing.ContentAlignment) (resources.GetObject("lblUsages.TextAlign")));
			this.lblUsages.Visible = ((bool) (resources.GetObject("lblUsages.Visible")));
			// 
			// SafeDeleteDialog
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size) (resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool) (resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size) (resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size) (resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image) (resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size) (resources.GetObject("$this.ClientSize")));
			// Only the four new controls are added here; SetChildIndex below requires every
			// control it receives, including the inherited buttons and preview box, to be in this
			// collection already.
			this.Controls.Add(this.txtUsages);
			this.Controls.Add(this.lvSubjects);
			this.Controls.Add(this.lblSubjects);
			this.Controls.Add(this.lblUsages);
			this.Enabled = ((bool) (resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font) (resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon) (resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode) (resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point) (resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size) (resources.GetObject("$this.MaximumSize")));
			// Loaded here but overwritten in fillControls once the layout has been adjusted.
			this.MinimumSize = ((System.Drawing.Size) (resources.GetObject("$this.MinimumSize")));
			this.Name = "SafeDeleteDialog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft) (resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition) (resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");

			// Each call moves a control to index 0, the front of the z-order, so the final order
			// is reversed: btnHelp on top and lblUsages at the back.
			this.Controls.SetChildIndex(this.lblUsages, 0);
			this.Controls.SetChildIndex(this.lblSubjects, 0);
			this.Controls.SetChildIndex(this.lvSubjects, 0);
			this.Controls.SetChildIndex(this.txtUsages, 0);
			this.Controls.SetChildIndex(this.cbPreview, 0);
			this.Controls.SetChildIndex(this.btnOk, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.btnHelp, 0);
			// false resumes layout logic without performing the pending layout requests right
			// away.
			this.ResumeLayout(false);
		}
	}
}
