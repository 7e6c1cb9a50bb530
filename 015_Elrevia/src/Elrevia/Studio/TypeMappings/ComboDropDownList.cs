/*
 * A list box, filled from an ArrayList, that selects whichever item the pointer hovers over and
 * raises ItemSelected on every mouse-up, passing the mouse arguments on; ComboDropDownWindow hosts
 * it and forwards that event.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Elrevia.Studio.TypeMappings
{
	[DesignerCategoryAttribute("")]
	[ToolboxItem(false)]
	public class ComboDropDownList : ListBox
	{
		private EventHandler itemSelected;
		
		public ComboDropDownList(ArrayList items)
		{
			foreach (object value in items)
			{
				base.Items.Add(value);
			}
			base.MouseMove += this.ComboDropDownList_MouseMove;
			base.MouseUp += this.ItemSelectedViaMouse;
		}
		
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

		/// <summary>
		/// Fires on any mouse-up, even one off every item, so the selection may then be empty.
		/// </summary>
		protected void ItemSelectedViaMouse(object sender, MouseEventArgs e)
		{
			if (this.itemSelected != null)
			{
				this.itemSelected(sender, e);
			}
		}

		private void ComboDropDownList_MouseMove(object sender, MouseEventArgs e)
		{
			// Off every item the index is -1, which clears the selection.
			int num = base.IndexFromPoint(e.X, e.Y);
			if (base.SelectedIndex != num)
			{
				base.SelectedIndex = num;
			}
		}
	}
}
