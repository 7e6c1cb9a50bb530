/*
 * Collects the tool's options and parameters that belong on the default property page but are not
 * yet marked as having a property page, and shows them through a StandardSettingsPage. The list
 * therefore depends on other page infos having marked their entries first, so the order in which
 * pages are built matters.
 */
using com.elrevia.cbuilder.build.explorer;
using com.ms.vjsharp.lang;


namespace com.elrevia.cbuilder.build.toolset.explorer
{
	public class MiscellaneousSettingsPageInfo : StandardSettingsPageInfo
	{

		public MiscellaneousSettingsPageInfo(BuildTool tool)
			: base(tool)
		{
		}

		public override OptParamInfo[] getOptParamInfos()
		{
			// Built once and cached in the inherited optParamList; flags set by other pages after
			// the first call are not reflected.
			if (this.optParamList == null)
			{
				this.optParamList = new java.util.ArrayList();
				OptionInfo[] optionInfos = this.tool.getOptionInfos();
				// Options are added before parameters; the casts require each entry to be an
				// OptParamInfo.
				for (int i = 0; i < optionInfos.Length; i++)
				{
					if (!((OptParamInfo)optionInfos[i]).getHasPropertyPage() && ((OptParamInfo)optionInfos[i]).getShowOnDefaultPropertyPage())
					{
						this.optParamList.add(optionInfos[i]);
					}
				}
				ParamInfo[] paramInfos = this.tool.getParamInfos();
				for (int i1 = 0; i1 < paramInfos.Length; i1++)
				{
					if (!((OptParamInfo)paramInfos[i1]).getHasPropertyPage() && ((OptParamInfo)paramInfos[i1]).getShowOnDefaultPropertyPage())
					{
						this.optParamList.add(paramInfos[i1]);
					}
				}
			}
			java.util.List list = this.optParamList;
			return (OptParamInfo[])list.toArray(new OptParamInfo[list.size()]);
		}

		public override string getHelpContext()
		{
			return string.Format("HC_{0}_{1}_{2}", this.tool.getToolset().getKey(), this.tool.getKey(), "OtherSettings");
		}

		public override string getTitle()
		{
			return GlobalResources.GetString("strOtherOptions");
		}

		public override string getDescription()
		{
			return GlobalResources.GetString("strOtherOptionsDescription");
		}

		public override ToolOptionPage createPage(ToolOptionsPageHost host)
		{
			return new StandardSettingsPage(host, this);
		}
	}
}
