/*
 * Collects the options for the paths and defines page from five info ids, in this order:
 * "includepath", "librarypath", "adjunctpath", "conditionaldefine" and "adjunctcondef". As with
 * the other standard pages, only options flagged for the default property page are kept. Each kept
 * option is marked as having a property page. The result is cached in optParamList after the first
 * call. The page shown is a plain StandardSettingsPage titled from resources.
 */
using com.elrevia.cbuilder.build.explorer;

namespace com.elrevia.cbuilder.build.toolset.explorer
{
    public class PathDefineSettingsPageInfo : StandardSettingsPageInfo
    {
        /// <summary>
        /// The cache is checked by null, so the five lookups run only once per instance. A tool
        /// with none of these ids ends up with an empty cached list, not null, and later calls
        /// return an empty array. The factory treats that empty array as "no page".
        /// </summary>
        public override OptParamInfo[] getOptParamInfos()
        {
            if (this.optParamList == null)
            {
                this.optParamList = new java.util.ArrayList();

                // The three path ids come first and the two define ids after them. That order
                // decides the order of rows on the page.
                OptParamInfo[] ar = this.getOptParamInfo("includepath");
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
                ar = this.getOptParamInfo("librarypath");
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
                ar = this.getOptParamInfo("adjunctpath");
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

                // The define ids are filtered the same way as the paths. An option returned under
                // more than one id appears once per id.
                ar = this.getOptParamInfo("conditionaldefine");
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
                ar = this.getOptParamInfo("adjunctcondef");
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

            // Copies the cache into a new array each time. Callers can change that array without
            // touching the list, but they share the OptParamInfo objects with it.
            return (OptParamInfo[])this.optParamList.toArray(new OptParamInfo[this.optParamList.size()]);
        }
        
        public PathDefineSettingsPageInfo(BuildTool tool) :
            base(tool)
        {
        }
    
        public override string getHelpContext()
        {
            // With toolset key "ts" and tool key "cc", this gives "HC_ts_cc_PathsAndDefines".
            return string.Format("HC_{0}_{1}_{2}", this.tool.getToolset().getKey(), this.tool.getKey(), "PathsAndDefines");
        }

        public override string getTitle()
        {
            return GlobalResources.GetString("strPathsAndDefines");
        }
        
        public override string getDescription()
        {
            return GlobalResources.GetString("strPathsAndDefinesDescription");
        }
        
        /// <summary>
        /// The page built here reads its rows back through getOptParamInfos, so it shows exactly
        /// the filtered list above.
        /// </summary>
        public override ToolOptionPage createPage(ToolOptionsPageHost host)
        {
            return new StandardSettingsPage(host, this);
        }

    }
}
