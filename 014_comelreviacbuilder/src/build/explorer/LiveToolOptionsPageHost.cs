/*
 * Serves as a page host with no controls of its own. It records one node, build configuration,
 * target platform, toolset and tool, and it answers option and parameter questions through its
 * settings manager by handing itself over as the host. Option and parameter lookups read effective
 * settings that getSettings fetches once and caches until settingsChanged clears them.
 */
using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.build.toolset;
using com.elrevia.cbuilder.build.toolset.explorer;
using com.elrevia.cbuilder.build.toolset.ui;
using com.elrevia.cbuilder.node;


using java.util;

using com.ms.vjsharp.cor;

using com.elrevia.cbuilder.build.config;
using com.elrevia.cbuilder.build.platform;
using System.Windows.Forms;

namespace com.elrevia.cbuilder.build.explorer
{
    public class LiveToolOptionsPageHost : ToolSettingsStorageKeys, ToolOptionsPageHost {
        private IBuildConfiguration buildConfiguration;
        private TargetPlatform targetPlatform;
        private BuildToolset buildToolset;
        private BuildTool buildtool;
        private INode node;
        private Settings nodeSettings;
        private SettingsManager settingsManager;

        private Map groupList;
        private Map groupsMap;

        /// <summary>
        /// LiveBOESettingsManager.getHost creates each host and passes itself as the manager, so
        /// the queries below go back to the manager that caches this host.
        /// </summary>
        [JavaFlags(0)]
        public LiveToolOptionsPageHost(BOESettingsManager settingsManager, INode node, IBuildConfiguration buildConfiguration, 
            TargetPlatform targetPlatform, BuildToolset buildToolset, BuildTool buildtool) {
            groupList = new HashMap();
            groupsMap = new HashMap();
            this.settingsManager = settingsManager;
            this.node = node;
            this.buildConfiguration = buildConfiguration;
            this.targetPlatform = targetPlatform;
            this.buildToolset = buildToolset;
            this.buildtool = buildtool;
        }

        public virtual SettingsManager getSettingsManager() {
            return settingsManager;
        }

        public virtual Settings getSettings() {
            // Effective settings are fetched from the manager on first use and reused afterwards;
            // settingsChanged resets the cache so that the next call asks the manager again.
            if (nodeSettings == null)
                nodeSettings = settingsManager.getEffectiveSettings(this);
            return nodeSettings;
        }

        public virtual void updateMap() {
        }

        public virtual INode getNode() {
            return this.node;
        }

        public virtual IBuildConfiguration getBuildConfiguration() {
            return buildConfiguration;
        }

        public virtual TargetPlatform getTargetPlatform() {
            return targetPlatform;
        }

        public virtual BuildToolset getBuildToolset() {
            return buildToolset;
        }

        public virtual BuildTool getBuildTool() {
            return buildtool;
        }

        public virtual Option getOption(string optionKey) {
            return getOption(null, optionKey);
        }

        /// <summary>
        /// Looks the option up by key alone in the cached effective settings.
        /// </summary>
        public virtual Option getOption(string group, string optionKey) {
            return getSettings().getOption(optionKey);
        }

        public virtual void enableOptionGroup(string group, bool enable) {
        }

        public virtual bool isOptionGroupEnabled(string group) {
            return false;
        }

        /// <summary>
        /// Parameters come from the same cached settings as options.
        /// </summary>
        public virtual Param getParam(string paramKey) {
            return getSettings().getParam(paramKey);
        }

        /// <summary>
        /// Reads the default from the option's info rather than from the current settings, so an
        /// override does not change the result.
        /// </summary>
        public virtual bool getDefaultEnabled(Option option) {
            bool defaultEnabled = option.getOptionInfo().isEnabledByDefault();
            return defaultEnabled;
        }

        /// <summary>
        /// Each of these queries hands this host to the manager together with the key or info, and
        /// returns the manager's answer unchanged.
        /// </summary>
        public virtual bool isOptionEnabled(OptionInfo optionInfo) {
            return settingsManager.isEnabled(this, optionInfo);
        }

        public virtual bool isOptionOverriden(string optionKey) {
            return settingsManager.isOptionOverriden(this, optionKey);
        }

        public virtual bool hasOption(OptionInfo optionInfo) {
            return settingsManager.hasOption(this, optionInfo);
        }

        public virtual bool isParamOverriden(string paramKey) {
            return settingsManager.isParamOverriden(this, paramKey);
        }

        /// <summary>
        /// Overrides are removed through the manager; getSettings keeps any cached settings until
        /// settingsChanged is called.
        /// </summary>
        public virtual void removeOptionOverride(string optionKey) {
            settingsManager.removeOptionOverride(this, optionKey);
        }

        public virtual void removeParamOverride(string paramKey) {
            settingsManager.removeParamOverride(this, paramKey);
        }

        public virtual Map getCustomPersistenceData() {
            return null;
        }

        public virtual string getCustomPersistenceKey() {
            return null;
        }

        public virtual CheckBox createOptionCheckbox(Option option) {
            return null;
        }

        public virtual RadioButton createOptionRadioButton(Option option, Option[] allOptions) {
            return null;
        }

        public virtual Label createLabel(OptionInfo optionInfo) {
            return null;
        }

        public virtual Label createLabel(ParamInfo paramInfo) {
            return null;
        }
        public virtual System.Windows.Forms.Control createOptionArgumentUI(OptionInfo optionInfo) {
            return null;
        }

        public virtual System.Windows.Forms.Control createParamArgumentUI(ParamInfo paramInfo) {
            return null;
        }

        public virtual Button createEditButton(Option option) {
            return null;
        }

        public virtual Button createEditButton(Param param) {
            return null;
        }

        public virtual void addOptionParamUIListener(string key, OptionParamUIListener listener) {
        }

        public virtual void addToolOptionChangeListener(ToolOptionChangeListener toolOptionChangeListener) {
        }

        public virtual void removeToolOptionChangeListener(ToolOptionChangeListener toolOptionChangeListener) {
        }

        public virtual void fireToolOptionParamChanged(string key) {
        }

        /// <summary>
        /// Drops the cached settings so that the next getSettings call or option lookup reads fresh
        /// effective settings from the manager.
        /// </summary>
        public virtual void settingsChanged() {
            nodeSettings = null;
        }
    }
}
