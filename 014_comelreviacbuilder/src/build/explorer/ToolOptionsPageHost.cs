#pragma warning disable 109

namespace com.elrevia.cbuilder.build.explorer {
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;
    using Elrevia.Studio.ToolsAPI;
    
    
    /// <summary>
    /// The Guid fixes the COM interface identifier, so it has to stay the same for COM clients
    /// already built against it.
    /// </summary>
    [Guid("4C374932-6419-4fdf-B4D4-3673963F361B")]
    [ComVisible(true)]
    public interface ToolOptionsPageHost : BuildContext {
        com.elrevia.cbuilder.build.toolset.BuildToolset getBuildToolset();
        com.elrevia.cbuilder.build.toolset.Option getOption(string optionKey);
        com.elrevia.cbuilder.build.toolset.Option getOption(string group, string optionKey);
        void enableOptionGroup(string group, bool enable);
        bool isOptionGroupEnabled(string group);
        bool isOptionEnabled(com.elrevia.cbuilder.build.toolset.OptionInfo optionInfo);
        bool hasOption(com.elrevia.cbuilder.build.toolset.OptionInfo optionInfo);
        com.elrevia.cbuilder.build.toolset.Param getParam(string paramKey);
        bool getDefaultEnabled(com.elrevia.cbuilder.build.toolset.Option option);
        bool isOptionOverriden(string optionKey);
        bool isParamOverriden(string paramKey);
        /// <summary>
        /// removeOptionOverride and removeParamOverride take the same key strings as
        /// isOptionOverriden and isParamOverriden. Implementers must match the spelling Overriden
        /// exactly.
        /// </summary>
        void removeOptionOverride(string optionKey);
        void removeParamOverride(string paramKey);
        void addToolOptionChangeListener(com.elrevia.cbuilder.build.toolset.ui.ToolOptionChangeListener toolOptionChangeListener);
        void removeToolOptionChangeListener(com.elrevia.cbuilder.build.toolset.ui.ToolOptionChangeListener toolOptionChangeListener);
        [ComVisible(false)]
        System.Windows.Forms.Button createEditButton(com.elrevia.cbuilder.build.toolset.Option option);
        [ComVisible(false)]
        System.Windows.Forms.Button createEditButton(com.elrevia.cbuilder.build.toolset.Param param);
        [ComVisible(false)]
        System.Windows.Forms.CheckBox createOptionCheckbox(com.elrevia.cbuilder.build.toolset.Option option);
        [ComVisible(false)]
        System.Windows.Forms.Label createLabel(com.elrevia.cbuilder.build.toolset.OptionInfo optionInfo);
        [ComVisible(false)]
        System.Windows.Forms.Label createLabel(com.elrevia.cbuilder.build.toolset.ParamInfo paramInfo);
        /// <summary>
        /// Unlike the other create methods, this one takes a second argument, the allOptions array,
        /// besides the option the control is created for.
        /// </summary>
        [ComVisible(false)]
        System.Windows.Forms.RadioButton createOptionRadioButton(
                    com.elrevia.cbuilder.build.toolset.Option option, 
                    com.elrevia.cbuilder.build.toolset.Option[] allOptions);
        [ComVisible(false)]
        System.Windows.Forms.Control createOptionArgumentUI(com.elrevia.cbuilder.build.toolset.OptionInfo optionInfo);
        [ComVisible(false)]
        System.Windows.Forms.Control createParamArgumentUI(com.elrevia.cbuilder.build.toolset.ParamInfo paramInfo);
        /// <summary>
        /// Takes only a key string, not an Option or Param object.
        /// </summary>
        [ComVisible(false)]
        void fireToolOptionParamChanged(string key);
        SettingsManager getSettingsManager();
        com.elrevia.cbuilder.build.toolset.Settings getSettings();
        [ComVisible(false)]
        void settingsChanged();
        [ComVisible(false)]
        java.util.Map getCustomPersistenceData();
        [ComVisible(false)]
        string getCustomPersistenceKey();
        [ComVisible(false)]
        void addOptionParamUIListener(string key, OptionParamUIListener listener);
        /// <summary>
        /// Because it is marked Obsolete, every call compiles with a warning. ComVisible(false)
        /// keeps it off the COM interface.
        /// </summary>
        [ComVisible(false), Obsolete]
        void updateMap();
    }
}
