/*
 * Shows one tool parameter in the explorer's option pages, following the option panel's pattern
 * but driven by a ParamInfo. The constructor derives the one-value limit. initializeUI then
 * chooses a string or file list editor, a merge checkbox or a plain field, and tags the created
 * control with the ParamInfo. setValue stores values through the host's SettingsManager, displays
 * the stored result and notifies the host by parameter key. The nested editors forward list edits
 * to the panel's private helpers; unlike the option panel, there is no enable or disable handling.
 */
namespace com.elrevia.cbuilder.build.explorer
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;

    using com.elrevia.cbuilder.build.toolset;
    using com.elrevia.cbuilder.node;

    public class ParamInfoPanel : ArgumentInfoPanel
    {
        private ParamInfo paramInfo;
        /// <summary>
        /// True only for a ListParamInfo whose limit is exactly 1; a limit of 2, or any parameter
        /// that is not a list, gives false.
        /// </summary>
        private bool limitedToOne;

        /**
         * Constructor invokes the initialization code.
         *
         * @param host context of build action
         * @param pInfo parameter info object containig information
         * obtained from the toolset initializer.
         */
        public ParamInfoPanel(ToolOptionsPageHost host, ParamInfo pInfo, ExplorerArgumentUI explorerArgumentUI)
            : base(host, explorerArgumentUI)
        {
            // paramInfo and limitedToOne are set before initializeUI, which reads paramInfo to
            // choose editors.
            paramInfo = pInfo;
            limitedToOne = (pInfo is ListParamInfo && ((ListParamInfo)pInfo).getLimit() == 1);
            construct();
            initializeUI();
        }

        /// <summary>
        /// A file list that asks for the OS separator uses java.io.File.pathSeparator. Otherwise
        /// the parameter's own separator is used, or "" when it has none.
        /// </summary>
        public override String getSeparator()
        {
            String separator = "";
            if (paramInfo is FileListParamInfo && ((FileListParamInfo)paramInfo).useOSSeparator())
            {
                separator = java.io.File.pathSeparator;
            }
            else if (paramInfo.getSeparator() != null)
            {
                separator = paramInfo.getSeparator();
            }
            return separator;
        }

        /**
         * Allow external setting of the value.
         *
         * @param list new field values to set.
         */
        public virtual void setValue(String[] list)
        {
            // The SettingsManager returns the list it actually stored, and that list, not the
            // input, is displayed using the parameter's quote settings.
            String[] listValue = host.getSettingsManager().setValues(host, paramInfo, list);
            acceptList(listValue, getSeparator(), paramInfo.getQuote(), paramInfo.getQuoteSpace(), paramInfo.getQuoteChars());
            host.fireToolOptionParamChanged(paramInfo.getKey());
        }

        /**
         * Implementation method for setValue
         */
        public override void setValue(String text)
        {
            // List parameters are split with textToList and routed through the list overload.
            // Other parameters store the text and show the text the SettingsManager returns.
            if (paramInfo is ListParamInfo)
            {
                setValue(textToList(text));
            }
            else
            {
                text = host.getSettingsManager().setValue(host, paramInfo, text);
                acceptText(text);
            }
            host.fireToolOptionParamChanged(paramInfo.getKey());
        }

        public override void handleMergeChanged()
        {
            // Only an actual change is recorded and forwarded to the SettingsManager; the host is
            // notified of a settings change in both cases.
            bool val = mergeCheckBox.Checked;
            if (getLastMergeSetting() != val)
            {
                setLastMergeSetting(val);

                // update options manager with new value
                host.getSettingsManager().setMerge(host, paramInfo, val); // turns merge on or off - no value setting
            }
            host.settingsChanged();
            host.fireToolOptionParamChanged(paramInfo.getKey());
        }
		
        public override bool isStringList()
        {
            return paramInfo is ListParamInfo;
        }

        /// <summary>
        /// Refreshes by re-running initializeUI, which re-reads the merge state and values, instead
        /// of taking the lighter updateOptionUI path.
        /// </summary>
        public override void update()
        {
            initializeUI();
        }

        /// <summary>
        /// Returns just the parameter's stored value from the settings to persist, split with
        /// textToList, or an empty array when the parameter has no entry.
        /// </summary>
        private String[] getEditableValues()
        {
            SettingsManager settingsManager = host.getSettingsManager();
            Settings settings = settingsManager.getSettingsToPersist(host);
            Param toolParam = settings.getParam(paramInfo.getKey());
            if (toolParam != null)
            {
                return textToList(toolParam.getValue());
            }
            else
            {
                return new String[0];
            }
        }

        /// <summary>
        /// Identical to getAllValues, except that the last flag passed to getValues is true.
        /// </summary>
        private String[] getInheritedValues()
        {
            return host.getSettingsManager().getValues(host, paramInfo, false, false, true);
        }

        private String[] getAllValues()
        {
            return host.getSettingsManager().getValues(host, paramInfo, false, false, false);
        }

        /// <summary>
        /// Returns the merge setting recorded by initializeUI or handleMergeChanged, not the
        /// checkbox itself.
        /// </summary>
        private bool getMerged()
        {
            return getLastMergeSetting();
        }

        /// <summary>
        /// Has no effect when merging is not shown and therefore no checkbox exists.
        /// </summary>
        private void setMerged(bool value)
        {
            if (mergeCheckBox != null)
            {
                mergeCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Unlike the option panel, the list is passed straight to setValue(String[]) without
        /// joining, so no separator is applied; an empty list is passed on as an empty array.
        /// </summary>
        private void setEditableValues(String[] list)
        {
            java.util.ArrayList newList = new java.util.ArrayList();
            for (int i = 0; i < list.Length; ++i)
            {
                newList.add(list[i]);
            }

            setValue((String[])newList.toArray(new String [newList.size()]));
        }

        private void initializeStringList(ParamInfo paramInfo)
        {
            StringListParamInfo stringListParamInfo = (StringListParamInfo)paramInfo;
            addStringListEditor(new StringListEditor(this, stringListParamInfo));
            
            initListValues(paramInfo);
        }

        private void initializeFileList(ParamInfo paramInfo)
        {
            FileListParamInfo fileListParamInfo = (FileListParamInfo)paramInfo;
            addStringListEditor(new FileListEditor(this, fileListParamInfo));
            initListValues(paramInfo);
        }

        /// <summary>
        /// Loads the full value list into the display; when getValues returns null, acceptList is
        /// skipped.
        /// </summary>
        private void initListValues(ParamInfo paramInfo)
        {
            String[] listValue = host.getSettingsManager().getValues(host, paramInfo, false, false, false);
            if (listValue != null)
            {
                acceptList(listValue, getSeparator(), paramInfo.getQuote(), paramInfo.getQuoteSpace(), paramInfo.getQuoteChars());
            }
        }

        // <summary>Initializes the ui.</summary>
        private void initializeUI()
        {
            SettingsManager settingsManager = host.getSettingsManager();
            // Merge is shown only when the parameter allows it and the node is not an option set
            // directly under a project node.
            bool showMergeSetting = paramInfo.getMergeAllowed();
            if (showMergeSetting && host.getNode() is IOptionsetNode && host.getNode().getParent() is IProjectNode)
            {
                showMergeSetting = false;
            }
            if (showMergeSetting)
            {
                // True when the node has no value of its own for the parameter or merge is on;
                // false only for a local value with merge off.
                setLastMergeSetting(!settingsManager.hasParamAtNode(host, paramInfo) || settingsManager.isMergeOn(host, paramInfo));
            }

            bool alreadyInit = false;
            // Preset value lists take precedence: list editors are built only when getValueList is
            // null, and otherwise initPlainValue loads the value.
            if (getValueList() == null)
            {
                if (paramInfo is StringListParamInfo)
                {
                    initializeStringList(paramInfo);
                    alreadyInit = true;
                }
                else if (paramInfo is FileListParamInfo)
                {
                    initializeFileList(paramInfo);
                    alreadyInit = true;
                }
            }
            if (showMergeSetting)
            {
                createMergeCheckBox(getLastMergeSetting());
            }
            if (!alreadyInit)
            {
                initPlainValue();
            }

            // set a tag on the info UI components
            if (textField != null)
            {
                // The controls are checked in order, so only the first existing one among
                // textField, comboBox and textLabel receives the ParamInfo as its Tag.
                textField.Tag = paramInfo;
            }
            else if (comboBox != null)
            {
                comboBox.Tag = paramInfo;
            }
            else if (textLabel != null)
            {
                textLabel.Tag = paramInfo;
            }
        }

        private void initPlainValue()
        {
            SettingsManager settingsManager = host.getSettingsManager();
            String text = settingsManager.getValue(host, paramInfo, false, false, false);
            acceptText(text);
        }

        public override void setColors(System.Drawing.Color fg, System.Drawing.Color bg)
        {
            if (mergeCheckBox != null)
            {
                mergeCheckBox.ForeColor = fg;
                mergeCheckBox.BackColor = bg;
            }
        }

        /// <summary>
        /// Turns an empty value list into null, which is the case initializeUI tests for.
        /// </summary>
        public override String[] getValueList()
        {
            String[] value = paramInfo.getValueList();
            return (value == null || value.Length <= 0) ? null : value;
        }

        /// <summary>
        /// With init true nothing happens. Otherwise values are reloaded, as a list for any
        /// ListParamInfo and as text for everything else.
        /// </summary>
        private void updateUI(bool init)
        {
            if (!init)
            {
                if (paramInfo is ListParamInfo)
                {
                    initListValues(paramInfo);
                }
                else
                {
                    initPlainValue();
                }
            }
        }

        /// <summary>
        /// Reloads values only; editors, the merge checkbox and control tags stay as they are.
        /// </summary>
        public override void updateOptionUI()
        {
            updateUI(false);
        }

        public override bool isLimitedToOne()
        {
            return limitedToOne;
        }

        public override String getTooltipText()
        {
            return BOEUtil.getParamOptionInfoTooltip(paramInfo);
        }

        /// <summary>
        /// Adapter that lets the list editing UI work on this parameter through the panel's private
        /// helpers; it never reports a file list or a directory list.
        /// </summary>
        public class StringListEditor : ListEditingIntf
        {
            private ParamInfoPanel panel;

            public bool isDirectoryList()
            {
                return false;
            }

            public bool isFileList()
            {
                return false;
            }

            public bool isLimitedToOne()
            {
                return this.panel.limitedToOne;
            }

            public String[] getList()
            {
                return this.panel.getAllValues();
            }

            public void setList(String[] list)
            {
                this.panel.setValue(list);
            }

            public String[] getEditableList()
            {
                return this.panel.getEditableValues();
            }

            public String[] getInheritedList()
            {
                return this.panel.getInheritedValues();
            }

            public void setEditableList(String[] list)
            {
                // Writes the node's own value back through setEditableValues, which passes the
                // list unchanged to setValue(String[]).
                this.panel.setEditableValues(list);
            }

            public String getDescription()
            {
                return stringListParamInfo.getDisplayName();
            }

            public String getLongDescription()
            {
                return stringListParamInfo.getDescription();
            }

            public bool getMergeState()
            {
                return this.panel.getMerged();
            }

            public void setMergeState(bool value)
            {
                this.panel.setMerged(value);
            }

            public StringListEditor(ParamInfoPanel panel, StringListParamInfo paramInfo)
            {
                this.panel = panel;
                stringListParamInfo = paramInfo;
            }
            public readonly StringListParamInfo stringListParamInfo;
        }

        /// <summary>
        /// Same forwarding as StringListEditor, except that isDirectoryList and isFileList return
        /// opposite values, both taken from getDirOnly.
        /// </summary>
        public class FileListEditor : ListEditingIntf
        {
            private ParamInfoPanel panel;

            public bool isDirectoryList()
            {
                return this.fileListParamInfo.getDirOnly();
            }

            public bool isFileList()
            {
                return !this.fileListParamInfo.getDirOnly();
            }

            public bool isLimitedToOne()
            {
                return this.panel.limitedToOne;
            }

            public String[] getList()
            {
                return this.panel.getAllValues();
            }

            public void setList(String[] list)
            {
                this.panel.setValue(list);
            }

            public String[] getEditableList()
            {
                return this.panel.getEditableValues();
            }

            public String[] getInheritedList()
            {
                return this.panel.getInheritedValues();
            }

            public void setEditableList(String[] list)
            {
                this.panel.setEditableValues(list);
            }

            public String getDescription()
            {
                return fileListParamInfo.getDisplayName();
            }

            public String getLongDescription()
            {
                return fileListParamInfo.getDescription();
            }

            public bool getMergeState()
            {
                return this.panel.getMerged();
            }

            public void setMergeState(bool value)
            {
                this.panel.setMerged(value);
            }

            public FileListEditor(ParamInfoPanel panel, FileListParamInfo paramInfo)
            {
                this.panel = panel;
                fileListParamInfo = paramInfo;
            }
            public readonly FileListParamInfo fileListParamInfo;
        }
    }
}
