/*
 * A radio button in a radio layout panel bound to one tool option. Checking or clearing it sets
 * the option's enabled flag and fires a change for its key, and it shows the override colour while
 * it is both overridden and checked. Right clicks open one shared menu; static fields record the
 * clicked button, its option and its host, and the menu item asks that button's panel to remove
 * its overrides.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using com.ms.vjsharp.cor;
using com.elrevia.cbuilder.ui;
using com.elrevia.cbuilder.build.explorer;

namespace com.elrevia.cbuilder.build.toolset.ui.tree
{
	[JavaInterfaces("1;com/elrevia/cbuilder/ui/ILayoutClient;")]
	public class BuildToolLayoutRadioButton : RadioButton , ILayoutClient
	{
		[JavaFlags(8)] static public Option selectedOption;
		[JavaFlags(8)] static public ToolOptionsPageHost currentHost;
		[JavaFlags(0)] public RadioLayoutPanel panel;
		[JavaFlags(8)] static public BuildToolLayoutRadioButton currentRadioButton;
		public Option option = null;
		[JavaFlags(0)] public com.elrevia.cbuilder.ui.Dimension prefSize = Dimension.Empty;
		[JavaFlags(4)] public bool lastSetting = false;
		static readonly ContextMenu contextMenu;
		static readonly MenuItem removeOverrideItem;

		public BuildToolLayoutRadioButton(object obj, RadioLayoutPanel panel)
		{
			this.panel = panel;
			Tag = obj;
			
			Settings settings = this.panel.getHost().getSettings();
            
			// Without settings neither the option nor the text is set.
			if(settings != null)
			{
				if(obj is OptionInfo)
				{
					OptionInfo info = (OptionInfo) obj;
                	
					this.option = this.panel.getHost().getOption(info.getKey());
					string text = BOEUtil.getOptionDisplayName(info);
					Text = text;
				}
				else if(obj != null)
				{
					Text = obj.ToString();
				}
			}
		}

		[JavaFlags(4)]
		override protected void OnMouseDown(MouseEventArgs e)
		{
			BuildToolLayoutRadioButton me = this;
			if(((System.Enum)e.Button).Equals(MouseButtons.Right))
			{
				bool overidden = me.isOveridden();
				removeOverrideItem.Enabled = overidden;
				// Unlike the check box, the menu opens on any right click; the item is enabled
				// only when isOveridden is true.
				BuildToolLayoutRadioButton.selectedOption = option;
				BuildToolLayoutRadioButton.currentHost = panel.getHost();
				BuildToolLayoutRadioButton.currentRadioButton = this;
				contextMenu.Show(this, new Point(e.X, e.Y));
			}
			else
			{
				base.OnMouseDown(e);
			}
		}
		
		[InnerAttribute()]
		[JavaFlags(32)]
		public class removeOverrideItem_OnClick : MenuItem
		{
			[JavaFlags(4)]
			override protected void OnClick(EventArgs e)
			{
				bool b = currentHost != null && currentRadioButton != null;
				DebugTraces.assert(b);
				
				// The removal is handed to the clicked button's panel.
				currentRadioButton.panel.removeOverrides();
			}

			public removeOverrideItem_OnClick(string dummy0) : base(dummy0)
			{
			}
		}


		/// <summary>
		/// Calls OnCheckedChanged directly so the option and colour are updated even when Checked
		/// already had this value, since WinForms raises the change only when the value differs.
		/// </summary>
		public virtual void setChecked(bool value)
		{
			Checked = value;
			OnCheckedChanged(null);
		}


		[JavaFlags(4)]
		override protected void OnCheckedChanged(EventArgs e)
		{
			bool isChecked = this.Checked;
			object tag = Tag;

			// When another button in the group is checked and this one is cleared, this runs with
			// isChecked false and disables the bound option.
			if(tag is OptionInfo && option != null)
			{
				option.setEnabled(isChecked);

				panel.getHost().fireToolOptionParamChanged(((OptParamInfo) (OptionInfo) tag).getKey());
			}
			
			updateColor();
		}


		/// <summary>
		/// A button built from a non-option object, or without settings, is never overridden.
		/// </summary>
		private bool isOveridden()
		{
			return option != null && panel.getHost().isOptionOverriden(option.getOptionInfo().getKey());
		}
        
		[JavaFlags(0)]
		public virtual void updateColor()
		{
			BuildToolLayoutRadioButton me = this;
			
			// The override colour needs both an override and a checked state, so a cleared
			// overridden button shows normal text.
			if(me.isOveridden() && Checked)
			{
				this.ForeColor = BuildOptionExplorer.getOverrideColor();
			}
			else
			{
				this.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
			}
			
			this.Refresh();
		}


		public virtual com.elrevia.cbuilder.ui.Dimension getPreferredSize()
		{
			// Cached after the first call, the same way as in the check box.
			if (prefSize == Dimension.Empty)
			{
				prefSize = GridBagLayout.getPreferredSize(this);
			}

			return prefSize;
		}


		public virtual com.elrevia.cbuilder.ui.Dimension getMinimumSize()
		{
			return getPreferredSize();
		}


		public virtual com.elrevia.cbuilder.ui.Insets getInsets()
		{
			return com.elrevia.cbuilder.ui.Insets.NONE;
		}

		static BuildToolLayoutRadioButton()
		{
			contextMenu = new ContextMenu();
			removeOverrideItem = new removeOverrideItem_OnClick("Remove Override");
			contextMenu.MenuItems.Add(removeOverrideItem);
		}
	}
}
