/*
 * Describes the page for one layout group. Its entries are the group's own options and parameters
 * plus those of its direct subgroups, kept only when they are shown on the default property page.
 * Collecting them marks each kept entry as having a property page, so these entries are left out
 * of the miscellaneous page built later. Title, description and help key come from the group, and
 * createPage builds a LayoutGroupPropertyPage for it.
 */
using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.build.toolset.explorer;
using com.ms.vjsharp.lang;


namespace com.elrevia.cbuilder.build.toolset.ui
{
	public class LayoutGroupPropertyPageInfo : StandardSettingsPageInfo
	{
		private BuildToolLayoutGroup layoutGroup;

		public LayoutGroupPropertyPageInfo(BuildTool tool, BuildToolLayoutGroup layoutGroup)
			: base(tool)
		{
			this.layoutGroup = layoutGroup;
		}

		/// <summary>
		/// Options come before parameters; only entries shown on the default page are kept, and
		/// each kept entry is marked.
		/// </summary>
		private java.util.ArrayList getOptParamInfos(BuildToolLayoutGroup layoutGroup)
		{
			java.util.ArrayList arrayList = new java.util.ArrayList();
			OptionInfo[] optionInfoArray = layoutGroup.getOptionInfos();
			int i = 0;
			while (i < optionInfoArray.Length)
			{
				if (((OptParamInfo)optionInfoArray[i]).getShowOnDefaultPropertyPage())
				{
					((OptParamInfo)optionInfoArray[i]).setHasPropertyPage(true);
					arrayList.add(optionInfoArray[i]);
				}
				i++;
			}
			ParamInfo[] paramInfoArray = layoutGroup.getParamInfos();
			for (int i1 = 0; i1 < paramInfoArray.Length; i1++)
			{
				if (((OptParamInfo)paramInfoArray[i1]).getShowOnDefaultPropertyPage())
				{
					((OptParamInfo)paramInfoArray[i1]).setHasPropertyPage(true);
					arrayList.add(paramInfoArray[i1]);
				}
			}
			return arrayList;
		}

		public override OptParamInfo[] getOptParamInfos()
		{
			// Built once and reads only one level of subgroups, so entries of deeper groups are
			// not included. Example: a group with two shown options and one subgroup with one
			// shown parameter gives three entries, in that order.
			if (this.optParamList == null)
			{
				this.optParamList = new java.util.ArrayList();
				this.optParamList.addAll(this.getOptParamInfos(this.layoutGroup));
				BuildToolLayoutGroup[] subGroups = this.layoutGroup.getLayoutGroups();
				if (subGroups != null)
				{
					for (int i = 0; i < subGroups.Length; i++)
					{
						this.optParamList.addAll(this.getOptParamInfos(subGroups[i]));
					}
				}
			}
			java.util.List list = this.optParamList;
			return (OptParamInfo[])list.toArray(new OptParamInfo[list.size()]);
		}

		public override string getTitle()
		{
			return this.layoutGroup.getName();
		}

		public override string getHelpContext()
		{
			// Example: toolset key T, tool key C and group key G give HC_T_C_G.
			return string.Format("HC_{0}_{1}_{2}", this.tool.getToolset().getKey(), this.tool.getKey(), this.layoutGroup.getKey());
		}

		public override string getDescription()
		{
			return this.layoutGroup.getDescription();
		}

		public override ToolOptionPage createPage(ToolOptionsPageHost host)
		{
			return new LayoutGroupPropertyPage(host, this.layoutGroup, this);
		}
	}
}
