/*
 * A check box placed by a layout panel for one tool option; it shows whether the option is enabled
 * and colours overrides. For an OptionInfo the constructor looks up the host's Option, registers a
 * listener that re-syncs the box when the option changes, and loads the initial state. A user
 * click then calls setEnabled and fires a change for the option's key. A right click on a box
 * bound to an option opens one shared context menu, whose item removes the override; the static
 * currentCheckbox tells that item which box was clicked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using com.ms.vjsharp.cor;
using com.elrevia.cbuilder.ui;
using com.elrevia.cbuilder.build.explorer;
namespace com.elrevia.cbuilder.build.toolset.ui.tree
{
	[JavaInterfaces("1;com/elrevia/cbuilder/ui/ILayoutClient;")]
	public class BuildToolLayoutCheckBox : CheckBox , ILayoutClient
	{
		private LayoutPanel panel;
		private Option option;
		private string text;
		bool overriden = false;
		[JavaFlags(0)] public com.elrevia.cbuilder.ui.Dimension prefSize = Dimension.Empty;
		private bool updatingOptionUI = false;

		public BuildToolLayoutCheckBox()
		{
		}

		public BuildToolLayoutCheckBox(object obj, LayoutPanel panel) : this()
		{
			BuildToolLayoutCheckBox me = this;
			
			this.panel = panel;
			Tag = obj;
			
			com.elrevia.cbuilder.build.toolset.Settings settings = this.panel.getHost().getSettings();
            
			if(settings != null)
			{
				if(obj is OptionInfo)
				{
					OptionInfo info = (OptionInfo) obj;
                	
					option = this.panel.getHost().getOption(info.getKey());
					
					text = BOEUtil.getOptionDisplayName(info);
					
					OptionParamUIListener l =
						new BuildToolLayoutCheckBox.OptionParamUIListenerImpl(this);

					this.panel.getHost().addOptionParamUIListener(info.getKey(), l);
					// The initial state is loaded with the guard on, so building the box fires no
					// change event.
					updatingOptionUI = true;
					me.setSelected();
					updatingOptionUI = false;
					
					Text = text;
					me.updateOverrideStatus();
				}
				else if(obj is ParamInfo)
				{
					Text = text;
					me.updateOverrideStatus();
				}
			}
			else
			{
				// Without settings the box only shows the object's string form and is bound to no
				// option.
				if(obj != null)
				{
					Text = obj.ToString();
				}
			}
		}
		
		/// <summary>
		/// Shared by all boxes: set on each right click and read by the menu item's click handler.
		/// </summary>
		[JavaFlags(8)] static public BuildToolLayoutCheckBox currentCheckbox = null;
		static readonly ContextMenu contextMenu;
		static readonly MenuItem removeOverrideItem;
		
		[InnerAttribute()]
		[JavaFlags(32)]
		[JavaInterfaces("1;com/elrevia/cbuilder/build/explorer/OptionParamUIListener;")]
		public class OptionParamUIListenerImpl : OptionParamUIListener
		{
			BuildToolLayoutCheckBox bm;
			/// <summary>
			/// Called through the listener the host holds; re-reads the checked state and the
			/// override colour with the guard on.
			/// </summary>
			public virtual void updateOptionUI()
			{
				bm.updatingOptionUI= true;
				bm.setSelected();
				bm.updateOverrideStatus();
				bm.updatingOptionUI = false;
			}

			public OptionParamUIListenerImpl(BuildToolLayoutCheckBox c)
			{
				this.bm = c;
				com.ms.vjsharp.lang.ObjectImpl.getClass(c);
			}
		}
		
		[InnerAttribute()]
		[JavaFlags(32)]
		public class removeOverrideItem_OnClick : MenuItem
		{
			[JavaFlags(4)]
			override protected void OnClick(EventArgs e)
			{
				// The key comes from the box that was last right-clicked.
				DebugTraces.assert(currentCheckbox != null);
				string key = ((OptParamInfo)currentCheckbox.option.getOptionInfo()).getKey();
				currentCheckbox.panel.getHost().removeOptionOverride(key);
				currentCheckbox.panel.getHost().fireToolOptionParamChanged(key);
			}


			public removeOverrideItem_OnClick(string dummy0) : base(dummy0)
			{
			}
		}
		
		[JavaFlags(4)]
		override protected void OnMouseDown(MouseEventArgs e)
		{
			// Boxes with no option, whether from a non-option tag or missing settings, get normal
			// mouse handling instead of the menu.
			if(((System.Enum)e.Button).Equals(MouseButtons.Right) && option != null)
			{
				bool overiden = panel.getHost().isOptionOverriden(((OptParamInfo)option.getOptionInfo()).getKey());
				// The menu item is enabled only when the host reports an override for this
				// option's key.
				removeOverrideItem.Enabled = overiden;
				currentCheckbox = this;
				contextMenu.Show(this, new Point(e.X, e.Y));
			}
			else
			{
				base.OnMouseDown(e);
			}
		}
        
		private void setSelected()
		{
			if(option == null)
			{
				return;
			}
			// Unchecked only when the option is disabled and either the host holds the option or
			// it is off by default; a disabled option that is on by default and not held by the
			// host still shows checked.
			bool set = !option.isEnabled() && (panel.getHost().hasOption(option.getOptionInfo()) || ! option.getOptionInfo().isEnabledByDefault()) ? false : true;
			Checked = set;
		}
		
		private void updateOverrideStatus()
		{
			object tag = Tag;
			
			if(tag is OptionInfo)
			{
				overriden = panel.getHost().isOptionOverriden(((OptParamInfo) (OptionInfo) tag).getKey());
			}
			else if(tag is ParamInfo)
			{
				overriden = panel.getHost().isParamOverriden(((OptParamInfo) (ParamInfo) tag).getKey());
			}
            
			// Overridden entries use the explorer's override colour, all others the normal control
			// text colour.
			this.ForeColor = overriden ? BuildOptionExplorer.getOverrideColor() : Color.FromKnownColor(KnownColor.ControlText);
		}

		/// <summary>
		/// Returns false when no option is bound; otherwise the host's default enabled state for
		/// that option.
		/// </summary>
		public virtual bool getDefaultValue()
		{
			bool ret = false;
			
			if(option != null)
			{
				ret = (bool) panel.getHost().getDefaultEnabled(option);
			}
			
			return ret;
		}


		[JavaFlags(4)]
		override protected void OnCheckedChanged(EventArgs e)
		{
			base.OnCheckedChanged(e);
			
			if(updatingOptionUI)
			{
				return;
			}
			
			bool check = this.Checked;
			object tag = Tag;

			// Only option boxes write back; a ParamInfo tag changes nothing here.
			if(tag is OptionInfo && option != null)
			{
				option.setEnabled(check);

				panel.getHost().fireToolOptionParamChanged(((OptParamInfo) (OptionInfo) tag).getKey());
			}
		}


		[JavaFlags(4)]
		override protected void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);

		}


		public virtual com.elrevia.cbuilder.ui.Dimension getPreferredSize()
		{
			// Computed on first request and then cached, so later text or font changes do not
			// recompute it.
			if (prefSize == Dimension.Empty)
			{
				prefSize = GridBagLayout.getPreferredSize(this);
			}

			return prefSize;
		}


		public virtual Dimension getMinimumSize()
		{
			return getPreferredSize();
		}


		public virtual Insets getInsets()
		{
			return Insets.NONE;
		}
        
		static BuildToolLayoutCheckBox()
		{
			// Built once for the type, so every box shares this menu and its item.
			contextMenu = new ContextMenu();
			removeOverrideItem = new removeOverrideItem_OnClick("Remove Override");
			contextMenu.MenuItems.Add(removeOverrideItem);
		}
	}
}
