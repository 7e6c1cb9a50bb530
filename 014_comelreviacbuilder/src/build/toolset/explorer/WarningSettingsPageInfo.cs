/*
 * Describes the warnings page of a build tool's option explorer. It reports three classification
 * names for exclusive, select and non-exclusive warning options, and a localized title and
 * description. It also gives a help context id from the toolset and tool keys. Its createPage
 * hands itself to a WarningSettingsPage.
 */
using com.elrevia.cbuilder.build.explorer;

namespace com.elrevia.cbuilder.build.toolset.explorer
{
    
    public class WarningSettingsPageInfo : BaseSettingsPageInfo
    {
        public WarningSettingsPageInfo(BuildTool tool) :
            base(tool)
        {
        }
        public override string getStandardOptionClassification()
        {
            return "exclusive_warning_option";
        }
        public override string getSelectOptionClassification()
        {
            return "select_warning_option";
        }
        public override string getNonExclusiveOptionClassification()
        {
            return "non_exclusive_warning_option";
        }
        public override string getTitle()
        {
            return GlobalResources.GetString("strWarnings");
        }
        public override string getHelpContext()
        {
            // With toolset key "ts" and tool key "cc", this gives "HC_ts_cc_Warnings".
            return string.Format("HC_{0}_{1}_{2}", this.tool.getToolset().getKey(), this.tool.getKey(), "Warnings");
        }
        public override string getDescription()
        {
            return GlobalResources.GetString("strWarningsDescription");
        }
        public override ToolOptionPage createPage(ToolOptionsPageHost host)
        {
            return new WarningSettingsPage(host, this);
        }
    }
}
