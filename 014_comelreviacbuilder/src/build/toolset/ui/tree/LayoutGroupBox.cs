/*
 * A captioned group box that lays out one build tool layout group: a panel for the group's own
 * entries, then one panel for each direct child group, stacked one per row. createLayoutControl
 * picks the panel type from the group type and passes the host to every panel it creates.
 */
using System.Windows.Forms;
using com.ms.vjsharp.cor;
using com.elrevia.cbuilder.ui;
using com.elrevia.cbuilder.build.explorer;

namespace com.elrevia.cbuilder.build.toolset.ui.tree
{	public class LayoutGroupBox : GridBagLayoutGroupBox
	{
		/// <summary>
		/// A box captioned with the group's name, holding its controls and its child groups'.
		/// </summary>
		public LayoutGroupBox(ToolOptionsPageHost host, BuildToolLayoutGroup layoutGroup)
		{
			this.host = host;
			this.layoutGroup = layoutGroup;
			Text = layoutGroup.getName();
			// Runs from the constructor, so a subclass override of createLayoutControl is called
			// before that subclass's constructor body.
			init();
		}

		[JavaFlags(4)]
		virtual public Control createLayoutControl(BuildToolLayoutGroup layoutGroup)
		{
			Control control = null;
			
			// Group type 2 gets a RadioLayoutPanel and every other type a LayoutPanel, so no null
			// is returned.
			switch(layoutGroup.getGroupType())
			{
				default: 
				{
					control = new LayoutPanel(this.host, layoutGroup);
					break;
				}
				case 2: 
				{
					control = new RadioLayoutPanel(this.host, layoutGroup);
					break;
				}
			}
			
			return control;
		}
        
		private void init()
		{
            Control c = createLayoutControl(this.layoutGroup);
            
			if(c != null)
			{
				// row starts at 0 and each added control takes the next value: a group with two
				// child groups fills rows 0, 1 and 2.
				this.addToLayout(c, new GridBagConstraints(0, row ++, 1, 1, 1.0, 0.0, GridBagConstraints.WEST, GridBagConstraints.HORIZONTAL, 
					Insets.NONE, 0, 0));
			}
			
			BuildToolLayoutGroup[] groups = layoutGroup.getLayoutGroups();
			if(groups != null)
			{
				for(int j = 0; j < groups.Length; j ++)
				{
					c = createLayoutControl(groups[j]);
					if(c != null)
					{
						this.addToLayout(c, new GridBagConstraints(0, row ++, 1, 1, 1.0, 0.0, GridBagConstraints.WEST, GridBagConstraints.HORIZONTAL, 
							Insets.NONE, 0, 0));
					}
				}
			}
		}


		public virtual ToolOptionsPageHost getHost()
		{
			return host;
		}


		public virtual OptionInfo [] getOptionInfos()
		{
			return layoutGroup.getOptionInfos();
		}


		public virtual ParamInfo [] getParamInfos()
		{
			return layoutGroup.getParamInfos();
		}


		public override com.elrevia.cbuilder.ui.Dimension getPreferredSize()
		{
			return base.getPreferredSize();
		}
		
		private int row = 0;
		private ToolOptionsPageHost host;
		private BuildToolLayoutGroup layoutGroup;
	}
}
