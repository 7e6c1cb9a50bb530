using System.Collections.Generic;
using System.Text;
using com.elrevia.cbuilder.build.explorer;

namespace com.elrevia.cbuilder.build.toolset.explorer
{
    /// <summary>
    /// GUI for AdditionalFilesSettings, OptParamInfo objects appear on the GUI
    /// if their showOnDefaultPropertyPage flag is set to true.
    /// </summary>
    public class AdditionalFilesSettingsPageInfo : StandardSettingsPageInfo
    {
        /// <summary>
        /// This method returns a list of all OptParamInfo objects that should appear on the
        /// Input settings page.  It achieves this by using the OptParamInfo group tags.
        /// </summary>
        /// <returns>Returns the list of all OptParamInfo objects that should appear on the
        /// Input settings page.</returns>
        public override OptParamInfo[] getOptParamInfos()
        {
            // The list is built only on the first call and cached, so later changes to a
            // parameter's showOnDefaultPropertyPage flag or group are not picked up by this page.
            if (optParamList == null)
            {
                optParamList = new java.util.ArrayList();

                // Groups are read in a fixed order (object files, library inputs, library names,
                // resources, definition files), and that order is the order of the returned array.
                OptParamInfo[] optObjInput = this.getOptParamInfo("objinput");
                // A group the tool does not define yields null and is skipped, so a tool with none
                // of these groups gets an empty page.
                if (optObjInput != null)
                {
                    for (int i = 0; i < optObjInput.Length; ++i)
                    {
                        if (optObjInput[i].getShowOnDefaultPropertyPage())
                        {
                            // Only parameters that will actually appear here are marked as having
                            // a property page, and this side effect happens only on the first
                            // call.
                            optObjInput[i].setHasPropertyPage(true);
                            // A parameter returned under more than one group tag would be added
                            // once per group.
                            optParamList.add(optObjInput[i]);
                        }
                    }
                }
                optObjInput = this.getOptParamInfo("libinput");
                if (optObjInput != null)
                {
                    for (int i = 0; i < optObjInput.Length; ++i)
                    {
                        if (optObjInput[i].getShowOnDefaultPropertyPage())
                        {
                            optObjInput[i].setHasPropertyPage(true);
                            optParamList.add(optObjInput[i]);
                        }
                    }
                }
                optObjInput = this.getOptParamInfo("libnames");
                if (optObjInput != null)
                {
                    for (int i = 0; i < optObjInput.Length; ++i)
                    {
                        if (optObjInput[i].getShowOnDefaultPropertyPage())
                        {
                            optObjInput[i].setHasPropertyPage(true);
                            optParamList.add(optObjInput[i]);
                        }
                    }
                }
                optObjInput = this.getOptParamInfo("resinput");
                if (optObjInput != null)
                {
                    for (int i = 0; i < optObjInput.Length; ++i)
                    {
                        if (optObjInput[i].getShowOnDefaultPropertyPage())
                        {
                            optObjInput[i].setHasPropertyPage(true);
                            optParamList.add(optObjInput[i]);
                        }
                    }
                }
                optObjInput = this.getOptParamInfo("definput");
                if (optObjInput != null)
                {
                    for (int i = 0; i < optObjInput.Length; ++i)
                    {
                        if (optObjInput[i].getShowOnDefaultPropertyPage())
                        {
                            optObjInput[i].setHasPropertyPage(true);
                            optParamList.add(optObjInput[i]);
                        }
                    }
                }
            }
            // Each call returns a new array, so callers cannot change the cached list through it,
            // though they share the same OptParamInfo objects.
            return (OptParamInfo[]) optParamList.toArray(new OptParamInfo[optParamList.size()]);
        }

        /// <summary>
        /// Constructor for AdditionalFilesSettings
        /// </summary>
        /// <param name="tool"></param>
        public AdditionalFilesSettingsPageInfo(BuildTool tool)
            : base(tool)
        {
        }

        /// <summary>
        /// Method returns the help context for the gui
        /// </summary>
        /// <returns>Returns the help context for the gui</returns>
        public override string getHelpContext()
        {
            // Example: a toolset key of "tsA" and a tool key of "cc" give the help context
            // "HC_tsA_cc_InputSettings".
            return string.Format("HC_{0}_{1}_{2}",
                this.tool.getToolset().getKey(),
                this.tool.getKey(),
                "InputSettings");
        }

        /// <summary>
        /// Method returns the title of the gui
        /// </summary>
        /// <returns>Returns the title of the gui</returns>
        public override string getTitle()
        {
            return GlobalResources.GetString("strInputSettings");
        }

        /// <summary>
        /// Method returns the description of the gui
        /// </summary>
        /// <returns>Returns the description of the gui</returns>
        public override string getDescription()
        {
            return GlobalResources.GetString("strInputSettingsDescription");
        }

        /// <summary>
        /// Creates a StandardSettingsPage
        /// </summary>
        /// <param name="host"></param>
        /// <returns>Returns a StandardSettingsPage</returns>
        public override ToolOptionPage createPage(ToolOptionsPageHost host)
        {
            // A new page is created on each call, and it reads its parameters back through this
            // info object.
            return new StandardSettingsPage(host, this);
        }
    }
}
