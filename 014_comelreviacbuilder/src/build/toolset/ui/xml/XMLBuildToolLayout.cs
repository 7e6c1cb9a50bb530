/*
 * Reads layout groups out of a tool definition's parsed XML into BasicBuildToolLayoutSettingsGroup
 * objects and adds them to the layout. readLayoutGroup works recursively: it resolves each named
 * option and param through the build tool, copies element placement and page geometry, then reads
 * nested groups under the current one. Group names and descriptions are looked up in the toolset's
 * resources by the toolset key. filePath serves only to tell which file an assertion came from.
 */
namespace com.elrevia.cbuilder.build.toolset.ui.xml
{
	using com.elrevia.cbuilder.build.toolset.ui.basic;
	using com.elrevia.cbuilder.build.toolset.xml;

	/// <summary>
	/// A tool's layout groups as its tool definition's layoutgroup elements give them, each
	/// holding the options and params it names.
	/// </summary>
	public class XMLBuildToolLayout : BasicBuildToolLayout
	{
		private string filePath;

		public XMLBuildToolLayout(BuildTool buildTool, string filePath) : base(buildTool)
		{
			this.filePath = filePath;
		}

		public virtual void setFilePath(string filePath)
		{
			this.filePath = filePath;
		}

		public virtual void readLayoutGroups(tool xmlTool, XMLBuildTool buildTool)
		{
			// A definition with no layoutgroup elements leaves the layout as it is.
			if (xmlTool.layoutgroup == null)
				return;
			foreach (layoutgroup group in xmlTool.layoutgroup)
				addLayoutGroup(readLayoutGroup(group, buildTool));
		}

		private BasicBuildToolLayoutSettingsGroup readLayoutGroup(layoutgroup group, XMLBuildTool buildTool)
		{
			string toolsetKey = buildTool.getToolset().getKey();
			BasicBuildToolLayoutSettingsGroup result = new BasicBuildToolLayoutSettingsGroup(group.key, getGroupType(group.grouptype),
				ToolsetResources.GetString(toolsetKey, group.name), ToolsetResources.GetString(toolsetKey, group.desc));
			result.setMasterOptionKey(group.masterOptionKey);
			if (group.option != null)
			{
				foreach (optionElement option in group.option)
				{
					// An option key the tool doesn't know is reported by an assertion naming the
					// file and is then skipped, so the rest of the group still loads.
					OptionInfo info = buildTool.getOptionInfo(option.key);
					if (info == null)
					{
						DebugTraces.assert(false, System.String.Format("Layout group \"{0}\" names an unknown option \"{1}\"", group.key, option.key), filePath);
						continue;
					}
					BasicOptionElement element = new BasicOptionElement(option.key, option.elementType);
					// Indent is set only when the attribute is present; Int32.Parse throws on text
					// that isn't a number.
					if (option.indent != null)
						element.setIndent(System.Int32.Parse(option.indent));
					element.setBreakBefore(option.breakbefore);
					element.setBreakAfter(option.breakafter);
					result.addOptionInfo(info, element);
				}
			}
			if (group.param != null)
			{
				foreach (keyedStringType param in group.param)
				{
					ParamInfo info = buildTool.getParamInfo(param.key);
					// Unknown param keys are skipped without an assertion.
					if (info != null)
						result.addParamInfo(info);
				}
			}
			layoutpageinfo page = group.layoutinfo;
			// Missing numeric attributes become 0 through parse. For example, a page with only
			// x="2" gets x 2 and y, width, height and itemsperrow 0.
			if (page != null)
				result.setLayoutInfo(new BuildToolLayoutInfo.Basic(page.pagename, parse(page.x), parse(page.y), parse(page.width), parse(page.height),
					page.weightx, page.weighty, parse(page.itemsperrow)));
			if (group.layoutgroup1 != null)
				foreach (layoutgroup child in group.layoutgroup1)
					result.addLayoutGroup(readLayoutGroup(child, buildTool));
			return result;
		}

		private static int parse(string value)
		{
			return value == null ? 0 : System.Int32.Parse(value);
		}

		/// <summary>
		/// The group type for the grouptype attribute's name; TYPE_NONE for any other.
		/// </summary>
		private static int getGroupType(string name)
		{
			switch (name)
			{
				case BuildToolLayoutGroup.SETTINGS_CHECKBOXES: return BuildToolLayoutGroup.TYPE_SIMPLE_CHECKBOXES;
				case BuildToolLayoutGroup.SETTINGS_RADIOBUTTON: return BuildToolLayoutGroup.TYPE_SIMPLE_RADIOBUTTONS;
				case BuildToolLayoutGroup.SETTINGS_CHECKED_CHECKBOXES: return BuildToolLayoutGroup.TYPE_CHECKBOX_WITH_CHECKBOXES;
				case BuildToolLayoutGroup.SETTINGS_CHECKED_RADIOBUTTONS: return BuildToolLayoutGroup.TYPE_CHECKBOX_WITH_RADIOBUTTONS;
				case BuildToolLayoutGroup.SETTINGS_CONTAINER: return BuildToolLayoutGroup.TYPE_CONTAINER;
				default: return BuildToolLayoutGroup.TYPE_NONE;
			}
		}
	}
}
