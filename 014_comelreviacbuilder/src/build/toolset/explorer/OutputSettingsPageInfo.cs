/*
 * Collects the options for the output settings page from three info ids, in this order: "output",
 * "outputdirectory" and "adjunctoutput". It keeps only the options flagged for the default
 * property page. The list is built once on first request and cached in optParamList. Title,
 * description and help context come from resources and the tool's keys, and the page itself is a
 * plain StandardSettingsPage.
 */
using com.elrevia.cbuilder.build.explorer;

namespace com.elrevia.cbuilder.build.toolset.explorer
{
    public class OutputSettingsPageInfo : StandardSettingsPageInfo
    {
        /// <summary>
        /// On the first call this marks each kept OptParamInfo as having a property page. That
        /// change lands on the shared option objects even if the page is never shown. Entries keep
        /// the order of the three ids, and within an id they keep the order the tool returned them
        /// in. An option returned under two ids is added twice.
        /// </summary>
        public override OptParamInfo[] getOptParamInfos()
        {
            if (this.optParamList == null)
            {
                this.optParamList = new java.util.ArrayList();

                // Gets either the single info setting with this id or every info classified under
                // it, or null when there is neither.
                OptParamInfo[] ar = this.getOptParamInfo("output");
                if (ar != null)
                {
                    for (int i = 0; i < ar.Length; i++)
                    {
                        if (ar[i].getShowOnDefaultPropertyPage() == true)
                        {
                            ar[i].setHasPropertyPage(true);
                            this.optParamList.add(ar[i]);
                        }
                    }
                }
                ar = this.getOptParamInfo("outputdirectory");
                if (ar != null)
                {
                    for (int i = 0; i < ar.Length; i++)
                    {
                        if (ar[i].getShowOnDefaultPropertyPage() == true)
                        {
                            ar[i].setHasPropertyPage(true);
                            this.optParamList.add(ar[i]);
                        }
                    }
                }
                ar = this.getOptParamInfo("adjunctoutput");
                if (ar != null)
                {
                    for (int i = 0; i < ar.Length; i++)
                    {
                        if (ar[i].getShowOnDefaultPropertyPage() == true)
                        {
                            ar[i].setHasPropertyPage(true);
                            this.optParamList.add(ar[i]);
                        }
                    }
                }
            }

            // Each call returns a new array, but it holds the same OptParamInfo objects as the
            // cached list.
            return (OptParamInfo[])this.optParamList.toArray(new OptParamInfo[this.optParamList.size()]);
        }
        
        public OutputSettingsPageInfo(BuildTool tool) :
            base(tool)
        {
        }
    
        /// <summary>
        /// With toolset key "ts" and tool key "cc", this gives "HC_ts_cc_OutputSettings".
        /// </summary>
        public override string getHelpContext()
        {
            return string.Format("HC_{0}_{1}_{2}", this.tool.getToolset().getKey(), this.tool.getKey(), "OutputSettings");
        }

        public override string getTitle()
        {
            return GlobalResources.GetString("strOutputSettings");
        }
        
        public override string getDescription()
        {
            return GlobalResources.GetString("strOutputSettingsDescription");
        }
        
        public override ToolOptionPage createPage(ToolOptionsPageHost host)
        {
            return new StandardSettingsPage(host, this);
        }

    }
}
