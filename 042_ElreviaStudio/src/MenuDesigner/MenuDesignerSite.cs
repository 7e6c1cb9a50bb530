using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;
using Elrevia.Native;

namespace Elrevia.Studio.MenuDesigner
{
	/// <summary>
	/// MenuDesignerSite - Common base to MainMenuDesignerSite and ContextMenuDesignerSite.
	/// </summary>
	[ComVisible(false)]
	public class MenuDesignerSite:IMenuDesigner, IDisposable
	{
        protected Menu currentMenu;
        protected Control designerControl;
        protected Control containerControl;
		private bool visible = false;
		private MainMenuEditor menuEditor;
		private int top = 0;
		private int left = 0;
		private int height = 0;
		private int width = 0;
		private int maxHeight = 0;
		private int maxWidth = 0;
        private IDesignerHost designerHost = null;
        protected DesignerItemList menuItems;
        protected RECT nonClientBorder;
		private IMenuDesigner _currentDesigner;
		private bool justCreated = false;

        /// <summary>
        /// Items is left null here; each derived site must assign menuItems in its constructor
        /// before anything reads Items.
        /// </summary>
        public MenuDesignerSite(Control DesignedControl, IDesignerHost ADesignerHost, Menu AMenu)
        {
			designerControl = DesignedControl;
			designerHost = ADesignerHost;
			if (designerControl != null)
			{
				containerControl = designerControl.Parent;
			}

			currentMenu = AMenu;
			menuEditor = new MainMenuEditor(this);
			menuEditor.Parent = containerControl;
			menuEditor.Visible = false;

			_currentDesigner = null;
			justCreated = true;
        }

		#region IDisposable Members

		/// <summary>
		/// Only clears references, so any later call on this site will fail on a null field.
		/// </summary>
		void IDisposable.Dispose()
		{
			designerControl = null;
			_currentDesigner = null;
			menuEditor = null;
			currentMenu = null;
			designerHost = null;
			menuItems = null;
		}
		#endregion

		private Control DesignerControl
		{
			get
			{
				Control ctrl = null;
				try
				{
					ctrl = designerControl;
				}
				catch
				{
				}
				return ctrl;
			}

			set
			{
				designerControl = value;
			}
		}								

		#region IMenuDesigner Members

		public Control ContainerControl
		{
			get
			{
				Control ctrl = null;
				try
				{
					ctrl = containerControl;
				}
				catch
				{
				}
				return ctrl;
			}
			set 
			{
				containerControl = value;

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


		/// <summary>
		/// Unmarking everything and then hiding unmarked designers closes every submenu but keeps
		/// the top-level strip.
		/// </summary>
		public void Destroy()
		{
			MarkAll(this, false);
			HideUnmarkedShowMarked(this);
		}

		/// <summary>
		/// Same cascade as Destroy, then clears the selected item's selection and editing state and
		/// repaints.
		/// </summary>
		public void Clear()
		{
			MarkAll(this, false);							// unmark everything
			HideUnmarkedShowMarked(this);					// now we've cleared that out, hide things:
			if ( _currentDesigner != null )
			{
				if ( _currentDesigner.SelectedItem != null )
				{
					_currentDesigner.SelectedItem.Selected = false;
					_currentDesigner.SelectedItem.Editing = false;
				}
				_currentDesigner = null;
				Refresh();
			}
		}

		public IMenuDesigner CurrentDesigner
		{
			get { return _currentDesigner; }
			set { _currentDesigner = value; }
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

		/// <summary>
		/// The top-level site always reports marked and ignores writes, so the hide pass never
		/// hides it.
		/// </summary>
		public bool Mark
		{
			get { return true; }
			set {}
		}

		/// <summary>
		/// Commits a changed item to the menu editor
		/// </summary>
		/// <param name="Item">the item that's been changed</param>
		public virtual void Commit(DesignerItem Item)
		{
			menuEditor.Commit(Item);
		}

		/// <summary>
		/// Selects the placeholder only on the first call after construction and only when it is
		/// the sole empty item; justCreated is cleared either way.
		/// </summary>
		public void SelectTheOnlyDummyMenuItem()
		{
			if ( Items.Count == 1 && justCreated == true )		// do we have only the dummy item - select it if so and the form was just created
			{
				DesignerItem item = Items.Items(0);
				if (item != null)
				{
					if ( item.Empty == true )
					{
						item.Select();
					}
				}
			}
			justCreated = false;
		}

		public bool Visible
		{
			get { return visible; }
			// Update runs first so Height is current; the designed control grows or shrinks by
			// that height only on a real change of state.
			set 
			{ 
				Update(); 
				// Growing the control by the strip height keeps the form's client area unchanged
				// while the strip sits over it.
				if ( value && !visible ) 
				{
					// trampoline our height into the parent
					designerControl.Height += Height;
					menuEditor.Visible = true;
					menuEditor.BringToFront();
				}
				else if ( !value && visible )
				{
					designerControl.Height -= Height;
					menuEditor.Visible = false;

					// now check all our nested submenu designers to see if they need to go as well:
					for ( int i = 0; i < menuItems.Count; i++ )
					{
						DesignerItem item = menuItems.Items(i);
						if ( item.SubMenuDesigner != null )
						{
							item.SubMenuDesigner.Visible = false;
						}
					}
				}
				visible = value;
			}
		}
		public void Show(int X, int Y)
		{
			Visible = true;
		}
		public void ShowSubMenuDesigner(DesignerItem Item)
		{
			menuEditor.ShowSubMenuDesigner(Item);
		}

		/// <summary>
		/// locates a MenuItem in the collection of DesignerItems and returns
		/// the appropriate DesignerItem
		/// </summary>
		/// <param name="SearchItem">the MenuItem we're searching for</param>
		/// <param name="ItemsList">the collection of DesignerItems to search through</param>
		/// <returns>a DesignerItem or null</returns>
		public static DesignerItem SearchForMenuItem(MenuItem SearchItem, DesignerItemList ItemsList)
		{
			DesignerItem ret = null;
			for (int i = 0; i < ItemsList.Count; i++)
			{
				DesignerItem item = ItemsList.Items(i);
				if (item.MenuItem != null)
				{
					if(Globals.Compare(item.MenuItem,SearchItem))
					{
						ret = item;
						break;
					}

					// if we have a submenu, let's recurse and search it for this item:
					if (item.SubMenuDesigner != null && item.SubMenuDesigner.Items != null)
					{
						ret = SearchForMenuItem(SearchItem, item.SubMenuDesigner.Items);
						if (ret != null)
						{
							break;
						}
					}
				}
			}
			return ret;
		}

		/// <summary>
		/// This removes an item from the designer.  It gets called from 
		/// MenuDesigner Notify - in other words, you removed an item from the menu but 
		/// the designer still thinks it has that item.
		/// </summary>
		/// <param name="Item"></param>
		public void Remove(MenuItem Item)
		{
			//
			// Search for this item within this menu and also it's nested
			// collections.
			DesignerItem item = SearchForMenuItem(Item, Items);
			if (item != null)
			{
				// remove this item from the DesignerItemList
				//if this is an empty item or the LastVisibleItem skip it

				if (item.Index >= 0 && !item.Empty)
				{
					if (item.SubMenuDesigner != null)
					{
						item.SubMenuDesigner.Visible = false;
					}
					item.Designer.Items.Delete(item.Index);
					item.Designer.Refresh();
				}
			}
		}

		/// <summary>
		/// This adds an item to the designer.  It gets called from 
		/// MenuDesigner Notify - in other words, you added an item to the menu but 
		/// the designer doesn't have that item yet.
		/// </summary>
		/// <param name="Item"></param>
		public void Add(MenuItem Item)
		{
			DesignerItem item = null;

			if (Menu is MainMenu)		// search this designer for the item:
			{
				item = SearchForMenuItem(Item, Items);
			}

			else if (Menu is ContextMenu)		// search all designers for the item
			{
				item = SearchForMenuItem(Item, menuItems.Items(0).SubMenuDesigner.Items);
			}


			if (item == null)	//let's do a search for the item before we add it
			{
				//we are adding a standard item
				if (CurrentDesigner != null)
				{
					if (CurrentDesigner.SelectedItem != null)
					{
						if (CurrentDesigner.SelectedItem.Empty == false)
						{
							DesignerItem newItem = new DesignerItem(CurrentDesigner.SelectedItem.Designer);
							newItem.MenuItem = Item;
							CurrentDesigner.SelectedItem.Designer.Items.Insert(CurrentDesigner.SelectedItem.Index, newItem);
							newItem.Select();
							newItem.Designer.Refresh();
						}
					}
				}
			}
		}

		// marks all DesignerItems this designer contains as "value"
		private static void MarkAll(IMenuDesigner Designer, bool Value)
		{
			if ( Designer != null )
			{
				Designer.Mark = Value;
				for ( int i = 0; i < Designer.Items.Count; i++ )
				{
					DesignerItem item = Designer.Items.Items(i);
					MarkAll(item.SubMenuDesigner, Value);
				}
			}
		}

		/// <summary>
		/// Marks every designer from the item's own up through its parents, stopping at the
		/// top-level site.
		/// </summary>
		private static void MarkTo(DesignerItem Item)
		{
			if (Item != null)
			{
				Item.Designer.Mark = true;
				if (!(Item.Designer is MenuDesignerSite))
				{
					MarkTo(Item.Designer.ParentItem);;
				}
			}
		}

		/// <summary>
		/// Hides unmarked popups and reopens marked hidden ones through their parent, then recurses
		/// through every item's submenu.
		/// </summary>
		private static void HideUnmarkedShowMarked(IMenuDesigner Designer)
		{
			if (Designer != null)
			{
				if (!(Designer is MenuDesignerSite))		// make sure we're not the main MenuDesigner
				{
					if (Designer.Mark == false)
					{
						Designer.Visible = false;
					}
					else if (Designer.Mark == true && Designer.Visible == false)
					{
						if (Designer.ParentItem !=null)
						{
							Designer.ParentItem.Designer.Visible = true;	
							Designer.ParentItem.Designer.Refresh();
							Designer.ParentItem.Designer.Redraw();
						}
						Designer.ParentItem.Designer.ShowSubMenuDesigner(Designer.ParentItem);
					}
				}
				for (int i=0; i < Designer.Items.Count; i++)
				{
					DesignerItem item = Designer.Items.Items(i);
					HideUnmarkedShowMarked(item.SubMenuDesigner); 
				}
			}
		}

		/// <summary>
		/// Runs only when the item is not already selected: the popup chain up to it stays open,
		/// others close, then its submenu opens unless it is empty.
		/// </summary>
		public void Select(DesignerItem Item)
		{
			if (Item != null)
			{
				if (!Item.Selected)			// was it already selected?
				{
					Item.Editing = false;
					//
					// Now make sure the correct MenuDesigners are showing (or NOT showing) 
					// submenus, based on the new SELECTION (not on the HOT item):
					MarkAll(this, false);	// start by unmarking all menudesigners
					MarkTo(Item);			// mark every MenuDesigner from main to this 1 so they STAY visible
					HideUnmarkedShowMarked(this); // now we've cleared that out, hide things

					Item.Selected = true;

					if ( !Item.Empty )		// bring up a designer unless the item is the LAST VISIBLE ONE
					{
						Item.Designer.ShowSubMenuDesigner(Item);
					}
				}
			}
		}

		/// <summary>
		/// Returns false when the menu item is not in this designer's tree.
		/// </summary>
		public bool Select(MenuItem Item)
		{
			bool success = false;
			DesignerItem searchitem = null;
			if (this is ContextMenuDesignerSite)
			{
				// the context menu designer has a special top-level invisible
				// submenu designer, so that the user can never access it;
				// search the items of that submenu designer

				searchitem = SearchForMenuItem(Item, this.Items.Items(0).SubMenuDesigner.Items);
			}
			else
			{
				searchitem = SearchForMenuItem(Item, this.Items);
			}

			if (searchitem != null)
			{
				success = true;
				Select(searchitem);
			}
			return success;
		}

		#endregion

		/// <summary>
		/// The designed form's menu height excludes its non-client frame, so the border width and
		/// caption height are added to place the strip over the client area.
		/// </summary>
		public void Update()
		{
			//
			// the Menu control's height doesn't include the non-client border
			// of the designed form - get the appropriate non-client rectangle:
			nonClientBorder.Left = SystemInformation.FrameBorderSize.Width;
			nonClientBorder.Top = SystemInformation.FrameBorderSize.Height + SystemInformation.CaptionHeight;
			nonClientBorder.Right = SystemInformation.FrameBorderSize.Width;
			nonClientBorder.Bottom = SystemInformation.FrameBorderSize.Height;

			// now get position relative to the top:
			Left = designerControl.Left + nonClientBorder.Left;
			Top = designerControl.Top + nonClientBorder.Top;
			Width = designerControl.Width - (nonClientBorder.Left + nonClientBorder.Right);
			// note we always get the LATEST height of the rect
			try
			{
				// Reading the editor's height can throw; the previous Height is then kept. A
				// height larger than the form is clamped to the form's height.
				Height = menuEditor.MenuHeight;
				// just in case we get real big:
				if (designerControl.Height - (nonClientBorder.Height) < Height)
				{
					Height = designerControl.Height;
				}

			}
			catch
			{}

			MaxWidth = ContainerControl.Width - DesignerControl.Left;
			MaxHeight = ContainerControl.Height - DesignerControl.Top;

			// for a form without border we use the form's own bounds instead
			int left = this.Left;
			int top = this.Top;
			int width = this.Width;
			// special case - is this a form?
			if (designerControl is Form)
			{
				Form form = designerControl as Form;
				if (form.FormBorderStyle == FormBorderStyle.None)
				{
					left = designerControl.Left;
					top = designerControl.Top;
					width = designerControl.Width;
				}
			}

			menuEditor.Left = left;
			menuEditor.Top = top;
			menuEditor.ContainerWidth = width;
		}
		
		#region "properties"
		public int Top
		{
			get { return top;}
			set { top = value;}
		}
		public int Left
		{
			get { return left;}
			set { left = value;}
		}
		public int Height
		{
			get {return height;}
			set {height = value;}
		}
		public int Width
		{
			get { return width;}
			set { width = value;}
		}
		public int MaxHeight
		{
			get { return maxHeight;}
			set { maxHeight = value;}
		}
		public int MaxWidth
		{
			get { return maxWidth;}
			set { maxWidth = value;}
		}
		public DesignerItem ParentItem
		{
			get { return null;}
		}

		public Menu Menu
		{
			get { return currentMenu; }
			set { currentMenu = value; }
		}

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
