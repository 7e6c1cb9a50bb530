using System;
using System.ComponentModel;

namespace Elrevia.Studio.MenuDesigner
{
	using System.Windows.Forms;
	using Elrevia.Native;
	using System.Drawing.Text;
	using System.Drawing.Drawing2D;
	using System.ComponentModel.Design;

	/// <summary>
	/// Designer for a popup submenu.
	/// </summary>
	internal class MenuDesigner : IMenuDesigner, IDisposable
	{
		private bool visible = false;
		private PopupMenuEditor menuEditor;
		private DesignerItemList menuItems;
		private DesignerItem parentItem;
		private Menu currentMenu;
		private Control parentControl;
		private IDesignerHost designerHost;
		private bool mark;

		/// <summary>
		/// A null menu yields a designer that holds a single placeholder item instead of an empty
		/// list.
		/// </summary>
		public MenuDesigner(Control AParentControl, DesignerItem AParentItem, Menu AMenu)
		{
			mark = false;
			parentControl = AParentControl;
			parentItem = AParentItem;
			menuEditor = new PopupMenuEditor(this);

			currentMenu = AMenu;
			designerHost = AParentItem.Designer.DesignerHost;
			mark = false;

			// if we don't have a menu, we'll make 1 "dummy" Item
			if ( currentMenu != null )
			{
				menuItems = new DesignerItemList(this, parentControl, currentMenu);		// fix for the submenu problem
																							// with toolbar2k enabled
			}
			else 
			{
				menuItems = new DesignerItemList(this);
				DesignerItem item = new DesignerItem(this);
				menuItems.Add(item);
				mark = false;
			}
		}

		#region IDisposable Members

		/// <summary>
		/// Only drops references; nothing it points at is disposed here, so owners must dispose the
		/// editor themselves.
		/// </summary>
		void IDisposable.Dispose()
		{
			parentControl = null;
			parentItem = null;
			menuEditor = null;
			currentMenu = null;
			designerHost = null;
			menuItems = null;
		}

		#endregion

		#region IMenuDesigner Members

		public Control ContainerControl
		{
			get { return parentControl; }
			// Propagates the new container to every item's submenu designer so nested popups are
			// reparented together.
			set 
			{
				parentControl = value;

				// also refresh all our sub-designers
				for (int i=0; i < Items.Count; i++)
				{
					DesignerItem item = Items.Items(i);
					if ( item.SubMenuDesigner != null )
					{
						item.SubMenuDesigner.ContainerControl = value;
					}
				}
			}
		}
		
		
		public Elrevia.Studio.MenuDesigner.DesignerItemList Items
		{
			get { return menuItems; }
		}

		public void Refresh()
		{
			menuEditor.Refresh();
		}

		public void Redraw()
		{
			menuEditor.Invalidate();
			menuEditor.Update();
		}


		public IDesignerHost DesignerHost
		{
			get { return designerHost; }
		}

		public bool Mark
		{
			get { return mark; }
			set { mark = value; }
		}

		public virtual void Commit(DesignerItem Item)
		{
			menuEditor.Commit(Item);
		}

		
		public bool Visible
		{
			get { return visible; }
			// Hiding cascades to every nested submenu designer; showing does not, since Show
			// positions only this popup.
			set 
			{ 
				visible = value;
				if ( ! visible ) 
				{
					if ( menuEditor != null )
					{
						menuEditor.Visible = false;
					}

					// now check all our nested Designers
					for ( int i = 0; i < menuItems.Count; i++ )
					{
						DesignerItem item = menuItems.Items(i);
						if ( item.SubMenuDesigner != null )
						{
							item.SubMenuDesigner.Visible = false;
						}
					}
				}
			}
		}

		/// <summary>
		/// Visible is set first so the editor is cleared, reparented and placed at X, Y before it
		/// is sized and raised.
		/// </summary>
		public void Show(int X, int Y)
		{
			Visible = true;

			menuEditor.Clear();				// get rid of any visual assets
			menuEditor.Parent = parentControl;
			menuEditor.Left = X;
			menuEditor.Top = Y;
			menuEditor.ShowIt();			// size it
			menuEditor.BringToFront();
		}
		
		public void ShowSubMenuDesigner(DesignerItem Item)
		{	
			menuEditor.ShowSubMenuDesigner(Item);
		}

		public DesignerItem ParentItem
		{
			get { return parentItem; }
		}

		public Menu Menu
		{
			get { return currentMenu; }
			set { currentMenu = value; }
		}

		/// <summary>
		/// Setting the selection also takes focus, so typing right after goes into the selected
		/// item.
		/// </summary>
		public DesignerItem SelectedItem
		{
			get { return menuEditor.SelectedItem; }
			set
			{
				menuEditor.SelectedItem = value;
				menuEditor.Focus();			// set focus to the item in a submenu so the user
											// can start typing
			}
		}
			
		#endregion
	}
}
