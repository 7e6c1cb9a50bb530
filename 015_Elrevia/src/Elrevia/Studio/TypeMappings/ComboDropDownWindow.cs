/*
 * A borderless form, hidden from the taskbar and placed just under a grid cell, that hosts a
 * ComboDropDownList showing at most eight rows. It closes itself when the parent control or its
 * form is clicked, when the form moves or closes, or, once the window has been activated, when
 * either of them loses focus. A pick by mouse-up or by a Return key-up is forwarded through
 * ItemSelected, and the window then closes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Elrevia.Studio.TypeMappings
{
	[DesignerCategoryAttribute("")]
	public class ComboDropDownWindow : Form
	{
		[DllImport("User32.dll", CharSet = CharSet.Auto)]
		public static extern int ShowWindow(IntPtr hWnd, short cmdShow);
		
		public const int SW_SHOWNOACTIVE = 4;
		private bool hasLostFocusOnce;

		protected internal ComboDropDownList list;

		private Control parentControl;

		private Form parentForm;

		private int maxVisibleItems = 8;

		private EventHandler itemSelected;
		
		public event EventHandler ItemSelected
		{
			add
			{
				this.itemSelected = (EventHandler)System.Delegate.Combine(this.itemSelected, value);
			}
			remove
			{
				this.itemSelected = (EventHandler)System.Delegate.Remove(this.itemSelected, value);
			}
		}

		public object SelectedItem
		{
			get
			{
				return this.list.SelectedItem;
			}
		}

		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Preselects the given value only if it is the very same object as an entry, since == on
		/// object compares references.
		/// </summary>
		public ComboDropDownWindow(Control parent, ArrayList items, object selectedItem, Point comboBottomLeft, Size comboSize)
		{
			this.InitializeComponent(parent, items, comboBottomLeft, comboSize);
			this.parentControl.MouseDown += this.IWannaSee_MouseDown;
			this.parentControl.LostFocus += this.IWannaSee_LostFocus;
			this.parentForm.MouseDown += this.IWannaSee_MouseDown;
			this.parentForm.LostFocus += this.IWannaSee_LostFocus;
			this.parentForm.Move += this.IWannaSee_LostFocus;
			this.parentForm.Closed += this.IWannaSee_Closed;
			if (selectedItem != null)
			{
				foreach (object current in items)
				{
					if (selectedItem == current)
					{
						this.list.SelectedItem = current;
						break;
					}
				}
			}
		}

		/// <summary>
		/// Sizing example: with 20 items and an ItemHeight of 13, the list shows 8 rows in 104
		/// pixels and the client area is 106 high, which leaves a one-pixel border around the list
		/// at (1,1); OnPaint draws that border.
		/// </summary>
		private void InitializeComponent(Control parent, ArrayList items, Point comboBottomLeft, Size comboSize)
		{
			base.SuspendLayout();
			this.list = new ComboDropDownList(items);
			base.Controls.Add(this.list);
			this.list.BorderStyle = BorderStyle.None;
			this.list.IntegralHeight = false;
			this.list.Location = new Point(1, 1);
			this.list.Name = "ComboDropDownList";
			this.maxVisibleItems = ((items.Count < this.maxVisibleItems) ? items.Count : this.maxVisibleItems);
			this.list.Height = this.list.ItemHeight * this.maxVisibleItems;
			this.list.Width = comboSize.Width - 6;
			this.list.Anchor = (AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Top);
			this.list.KeyUp += this.ComboDropDownWindow_KeyUp;
			this.list.ItemSelected += this.List_ItemSelected;
			this.parentControl = parent;
			base.ShowInTaskbar = false;
			base.StartPosition = FormStartPosition.Manual;
			base.Location = parent.PointToScreen(comboBottomLeft);
			base.Left += 4;
			base.ClientSize = new Size(comboSize.Width - 4, this.list.ItemHeight * this.maxVisibleItems + 2);
			base.Name = "ComboDropDownWindow";
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.ControlBox = false;
			base.FormBorderStyle = FormBorderStyle.None;
			base.TopMost = false;
			base.Owner = this.parentControl.FindForm();
			this.parentForm = base.Owner;
			base.ResumeLayout(false);
			base.Activated += this.ComboDropDownWindow_Activated;
		}

		/// <summary>
		/// Detaches the handlers added in the constructor so the parent control and form stop
		/// referencing this window.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.parentControl.MouseDown -= this.IWannaSee_MouseDown;
				this.parentControl.LostFocus -= this.IWannaSee_LostFocus;
				this.parentForm.MouseDown -= this.IWannaSee_MouseDown;
				this.parentForm.LostFocus -= this.IWannaSee_LostFocus;
				this.parentForm.Move -= this.IWannaSee_LostFocus;
				this.parentForm.Closed -= this.IWannaSee_Closed;
				if (this.components != null)
				{
					this.components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The first activation arms IWannaSee_LostFocus; focus-loss or move events that come
		/// before it do not close the window.
		/// </summary>
		private void ComboDropDownWindow_Activated(object sender, EventArgs e)
		{
			if (!this.hasLostFocusOnce)
			{
				this.hasLostFocusOnce = true;
			}
		}

		private void ComboDropDownWindow_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.Escape)
			{
				base.Close();
			}
			if (e.KeyData == Keys.Return)
			{
				this.List_ItemSelected(sender, e);
			}
		}

		private void List_ItemSelected(object sender, EventArgs e)
		{
			if (this.itemSelected != null)
			{
				this.itemSelected(sender, e);
			}
			base.Close();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Rectangle rect = new Rectangle(base.ClientRectangle.Location, new Size(base.ClientRectangle.Width - 1, base.ClientRectangle.Height - 1));
			Pen pen = new Pen(Color.Black);
			e.Graphics.DrawRectangle(pen, rect);
		}

		private void IWannaSee_LostFocus(object sender, EventArgs e)
		{
			if (this.hasLostFocusOnce)
			{
				base.Close();
			}
		}

		private void IWannaSee_Closed(object sender, EventArgs e)
		{
			base.Close();
		}

		private void IWannaSee_MouseDown(object sender, MouseEventArgs e)
		{
			base.Close();
		}
	}
}
