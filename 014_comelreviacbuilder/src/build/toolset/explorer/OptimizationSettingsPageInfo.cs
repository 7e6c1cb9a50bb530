/*
 * Describes the optimization page of a build tool's option explorer. It reports three
 * classification names for exclusive, select and non-exclusive optimization options, and a
 * localized title and description. It also gives a help context id built from the toolset key and
 * the tool key. Its createPage hands itself to an OptimizationSettingsPage.
 */
using com.elrevia.cbuilder.build.explorer;

namespace com.elrevia.cbuilder.build.toolset.explorer
{
    
    public class OptimizationSettingsPageInfo : BaseSettingsPageInfo
    {
        public OptimizationSettingsPageInfo(BuildTool tool) :
            base(tool)
        {
        }
        public override string getStandardOptionClassification()
        {
            return "exclusive_optimization_option";
        }
        public override string getSelectOptionClassification()
        {
            return "select_optimization_option";
        }
        public override string getNonExclusiveOptionClassification()
        {
            return "non_exclusive_optimization_option";
        }
        public override string getTitle()
        {
            return GlobalResources.GetString("strOptimizations");
        }
        public override string getHelpContext()
        {
            // With toolset key "ts" and tool key "cc", this gives "HC_ts_cc_Optimizations".
            return string.Format("HC_{0}_{1}_{2}", this.tool.getToolset().getKey(), this.tool.getKey(), "Optimizations");
        }
        public override string getDescription()
        {
            return GlobalResources.GetString("strOptimizationsDescription");
        }
        public override ToolOptionPage createPage(ToolOptionsPageHost host)
        {
            return new OptimizationSettingsPage(host, this);
        }
    }
}
