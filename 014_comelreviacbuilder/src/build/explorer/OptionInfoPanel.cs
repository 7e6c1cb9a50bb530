/*
 * Shows one tool option in the explorer's option pages and keeps it in step with the host's
 * SettingsManager. The constructor caches the option's argument info and display flags.
 * initializeUI then chooses a string or file list editor, a merge checkbox or a plain value field.
 * Edits flow back through setValue, which stores the value with the SettingsManager, displays the
 * stored result and notifies the host by option key. The nested editors forward list edits to the
 * panel's private helpers, so they share the panel's limit, merge and value state.
 */
namespace com.elrevia.cbuilder.build.explorer
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using java.io;
	
    using com.elrevia.cbuilder.build.toolset;
    using com.elrevia.cbuilder.node;

    public class OptionInfoPanel : ArgumentInfoPanel
    {
        /// <summary>
        /// The option this panel edits; its key identifies the option to the SettingsManager and in
        /// every change notification.
        /// </summary>
        private OptionInfo optionInfo;
        /// <summary>
        /// Cached argument info whose runtime type (ListOptionArgInfo, StringListOptionArgInfo,
        /// FileListOptionArgInfo) decides which editor is built and which setValue branch runs.
        /// </summary>
        private OptionArgInfo optionArgInfo;
        /// <summary>
        /// Computed once by BOEUtil.isLimitedToOne and read by both nested editors through
        /// isLimitedToOne.
        /// </summary>
        private bool limitedToOne;
        /// <summary>
        /// When true, updateUI enables or disables the panel according to
        /// SettingsManager.isEnabled.
        /// </summary>
        private bool showCheckbox;

        /**
         * Constructor invokes the initialization code.
         *
         * @param host context of build action
         * @param oInfo option info object containig information
         * obtained from the toolset initializer.
         */
        public OptionInfoPanel(ToolOptionsPageHost host, OptionInfo oInfo, ExplorerArgumentUI explorerArgumentUI)
            : base(host, explorerArgumentUI)
        {
            // These fields must be assigned before initializeUI runs, because it reads
            // optionArgInfo and, through updateUI, showCheckbox.
            optionInfo = oInfo;
            optionArgInfo = optionInfo.getOptionArgInfo();
            limitedToOne = BOEUtil.isLimitedToOne(optionInfo);
            showCheckbox = BOEUtil.displayOptionCheckbox(oInfo);
            construct();
            initializeUI();
        }

        /// <summary>
        /// Returns only the value stored for this option in the settings to persist, split with
        /// textToList. An option with no entry, or with no argument, yields an empty array rather
        /// than null.
        /// </summary>
        private String[] getEditableValues()
        {
            SettingsManager settingsManager = host.getSettingsManager();
            Settings settings = settingsManager.getSettingsToPersist(host);
            Option iopt = settings.getOption(optionInfo.getKey());
            if ((iopt != null) && (iopt.getOptionArg() != null))
            {
                return textToList(iopt.getOptionArg().getValue());
            }
            else
            {
                return new String[0];
            }
        }

        /// <summary>
        /// Same query as getAllValues, except that the last flag passed to getValues is true.
        /// </summary>
        private String[] getInheritedValues()
        {
            return host.getSettingsManager().getValues(host, optionInfo, false, false, true);
        }

        private String[] getAllValues()
        {
            return host.getSettingsManager().getValues(host, optionInfo, false, false, false);
        }

        /// <summary>
        /// Reports the remembered merge setting rather than the checkbox, so it is the value last
        /// recorded by initializeUI or handleMergeChanged.
        /// </summary>
        private bool getMerged()
        {
            return getLastMergeSetting();
        }

        /// <summary>
        /// Does nothing when no merge checkbox was created, for example when merging is not
        /// offered.
        /// </summary>
        private void setMerged(bool value)
        {
            if (mergeCheckBox != null)
            {
                mergeCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// A file list that asks for the OS separator uses java.io.File.pathSeparator (";" on
        /// Windows, ":" elsewhere). Otherwise the argument's own separator is used, and "" when it
        /// has none; for example, a string list with separator "," yields ",".
        /// </summary>
        public override String getSeparator()
        {
            String separator = "";
            if (optionArgInfo is FileListOptionArgInfo && ((FileListOptionArgInfo)optionArgInfo).useOSSeparator())
            {
                separator = File.pathSeparator;
            }
            else if (optionArgInfo.getSeparator() != null)
            {
                separator = optionArgInfo.getSeparator();
            }
            return separator;
        }

        /// <summary>
        /// Joins with getSeparator(), so an OS-separator file list is joined the same way it is
        /// split. An empty list yields "", and {"a","b"} with ";"
        /// yields "a;b".
        /// </summary>
        private void setEditableValues(String[] list)
        {
            String options = "";
            for (int i = 0; i < list.Length; ++i)
            {
                options += list[i];
                if (i < list.Length - 1)
                {
                    options += getSeparator();
                }
            }

            setValue(options);
        }

        /// <summary>
        /// Stores the list, then displays the list the SettingsManager returns rather than the
        /// input, quoted according to the argument's quote settings, and notifies the host.
        /// </summary>
        private void setValue(String[] list)
        {
            String[] listValue = host.getSettingsManager().setValues(host, optionInfo, list);
            acceptList(listValue, getSeparator(), optionArgInfo.getQuote(), optionArgInfo.getQuoteSpace(), optionArgInfo.getQuoteChars());
            host.fireToolOptionParamChanged(optionInfo.getKey());
        }

        /// <summary>
        /// List arguments are split with textToList and handed to the list overload. Other
        /// arguments store the text and display whatever text the SettingsManager returns.
        /// </summary>
        public override void setValue(String text)
        {
            if (optionArgInfo is ListOptionArgInfo)
            {
                setValue(textToList(text));
            }
            else
            {
                text = host.getSettingsManager().setValue(host, optionInfo, text);
                acceptText(text);
            }
            host.fireToolOptionParamChanged(optionInfo.getKey());
        }

        public override bool isStringList()
        {
            return optionArgInfo is ListOptionArgInfo;
        }

        /// <summary>
        /// Only a real change of the checkbox is recorded and passed to the SettingsManager; the
        /// host is told of a settings change either way.
        /// </summary>
        public override void handleMergeChanged()
        {
            bool val = mergeCheckBox.Checked;
            if (getLastMergeSetting() != val)
            {
                setLastMergeSetting(val);

                // update options manager with new value
                host.getSettingsManager().setMerge(host, optionInfo, val); // turns merge on or off - no value setting
            }
            host.settingsChanged();
            host.fireToolOptionParamChanged(optionInfo.getKey());
        }

        /// <summary>
        /// Writes Checked only when it differs from setting, and does nothing when there is no
        /// merge checkbox.
        /// </summary>
        private void updateMergeCheckboxUI(bool setting)
        {
            if (mergeCheckBox != null)
            {
                if (mergeCheckBox.Checked != setting)
                {
                    try
                    {
                        mergeCheckBox.Checked = setting;
                    }
                    finally
                    {
                    }
                }
            }
        }

        private void initializeUI()
        {
            SettingsManager settingsManager = host.getSettingsManager();
            // Merge is offered only when the argument allows it and the node is not an option set
            // whose parent is a project node.
            bool showMergeSetting = optionArgInfo.getMergeAllowed();
            if (showMergeSetting && host.getNode() is IOptionsetNode && host.getNode().getParent() is IProjectNode)
            {
                showMergeSetting = false;
            }
            if (showMergeSetting)
            {
                // Starts as true when this node holds no value for the option or merge is already
                // on. It is false only when the node has its own value with merge off.
                setLastMergeSetting(!settingsManager.hasOptionAtNode(host, optionInfo) || settingsManager.isMergeOn(host, optionInfo));
            }

            bool alreadyInit = false;
            // A fixed value list takes precedence: list editors are built only when getValueList
            // is null, so a list argument with preset choices falls through to initPlainValue.
            if (getValueList() == null)
            {
                if (optionArgInfo is StringListOptionArgInfo)
                {
                    initializeStringList(optionArgInfo);
                    alreadyInit = true;
                }
                else if (optionArgInfo is FileListOptionArgInfo)
                {
                    initializeFileList(optionArgInfo);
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

            // With init true this only applies the enabled state, because the values were loaded
            // just above.
            updateUI(true);
        }

        private void initializeFileList(OptionArgInfo optionArgInfo)
        {
            FileListOptionArgInfo fileListArgInfo = (FileListOptionArgInfo)optionArgInfo;
            addStringListEditor(new FileListEditor(this, fileListArgInfo));

            initListValues(optionArgInfo);
        }

        private void initializeStringList(OptionArgInfo optionArgInfo)
        {
            StringListOptionArgInfo stringListArgInfo = (StringListOptionArgInfo)optionArgInfo;
            addStringListEditor(new StringListEditor(this, stringListArgInfo));

            initListValues(optionArgInfo);
        }

        /// <summary>
        /// Loads the full value list into the display; when getValues returns null, acceptList is
        /// skipped.
        /// </summary>
        private void initListValues(OptionArgInfo optionArgInfo)
        {
            String[] listValue = host.getSettingsManager().getValues(host, optionInfo, false, false, false);
            if (listValue != null)
            {
                acceptList(listValue, getSeparator(), optionArgInfo.getQuote(), optionArgInfo.getQuoteSpace(), optionArgInfo.getQuoteChars());
            }
        }

        private void initPlainValue()
        {
            SettingsManager settingsManager = host.getSettingsManager();
            String text = settingsManager.getValue(host, optionInfo, false, false, false);
            acceptText(text);
        }

        /// <summary>
        /// Only the merge checkbox is recoloured; without one the call has no effect.
        /// </summary>
        public override void setColors(System.Drawing.Color fg, System.Drawing.Color bg)
        {
            if (mergeCheckBox != null)
            {
                mergeCheckBox.ForeColor = fg;
                mergeCheckBox.BackColor = bg;
            }
        }

        /// <summary>
        /// Turns an empty array into null so that callers such as initializeUI need only a null
        /// check.
        /// </summary>
        public override String[] getValueList()
        {
            String[] value = optionArgInfo.getValueList();
            return (value == null || value.Length <= 0) ? null : value;
        }

        /// <summary>
        /// Values are re-read only when init is false. The list test here is ListOptionArgInfo,
        /// which is broader than the string and file list types used to build editors.
        /// </summary>
        void updateUI(bool init)
        {
            if (showCheckbox)
            {
                enableUI(host.getSettingsManager().isEnabled(host, optionInfo));
            }
            if (!init)
            {
                if (optionArgInfo is ListOptionArgInfo)
                {
                    initListValues(optionArgInfo);
                }
                else
                {
                    initPlainValue();
                }
            }
        }

        /// <summary>
        /// Refresh entry point: reloads the value from the SettingsManager without rebuilding
        /// editors or the merge checkbox.
        /// </summary>
        public override void updateOptionUI()
        {
            updateUI(false);
        }

        public override void update()
        {
            updateOptionUI();
        }
		
        public override bool isLimitedToOne()
        {
            return limitedToOne;
        }

        public override String getTooltipText()
        {
            return BOEUtil.getParamOptionInfoTooltip(optionInfo);
        }

        /// <summary>
        /// Adapter that lets the list editing UI read and write this option through the panel's
        /// private helpers. isDirectoryList and isFileList always return opposite values, both
        /// derived from getDirOnly.
        /// </summary>
        public class FileListEditor : ListEditingIntf
        {
            private OptionInfoPanel panel;

            public bool isDirectoryList()
            {
                return this.fileListArgInfo.getDirOnly();
            }

            public bool isFileList()
            {
                return !this.fileListArgInfo.getDirOnly();
            }

            public bool isLimitedToOne()
            {
                return this.panel.limitedToOne;
            }

            public String[] getEditableList()
            {
                return this.panel.getEditableValues();
            }

            /// <summary>
            /// Writes the node's own value back as one string joined with getSeparator, which
            /// setValue(String) splits again for list arguments.
            /// </summary>
            public void setEditableList(String[] list)
            {
                this.panel.setEditableValues(list);
            }

            public String[] getInheritedList()
            {
                return this.panel.getInheritedValues();
            }

            public String[] getList()
            {
                return this.panel.getAllValues();
            }

            public void setList(String[] list)
            {
                this.panel.setValue(list);
            }

            public String getDescription()
            {
                return fileListArgInfo.getDisplayName();
            }

            public String getLongDescription()
            {
                return fileListArgInfo.getDescription();
            }

            public bool getMergeState()
            {
                return this.panel.getMerged();
            }

            public void setMergeState(bool value)
            {
                this.panel.setMerged(value);
            }

            public FileListEditor(OptionInfoPanel panel, FileListOptionArgInfo argInfo)
            {
                this.panel = panel;
                fileListArgInfo = argInfo;
            }
            public readonly FileListOptionArgInfo fileListArgInfo;
        }

        /// <summary>
        /// Same forwarding as FileListEditor, but it never reports a file list or a directory list.
        /// </summary>
        public class StringListEditor : ListEditingIntf
        {
            private OptionInfoPanel panel;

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
                this.panel.setEditableValues(list);
            }

            public String getDescription()
            {
                return stringListArgInfo.getDisplayName();
            }

            public String getLongDescription()
            {
                return stringListArgInfo.getDescription();
            }

            public bool getMergeState()
            {
                return this.panel.getMerged();
            }

            public void setMergeState(bool value)
            {
                this.panel.setMerged(value);
            }

            public StringListEditor(OptionInfoPanel panel, StringListOptionArgInfo argInfo)
            {
                this.panel = panel;
                stringListArgInfo = argInfo;
            }
            public readonly StringListOptionArgInfo stringListArgInfo;
        }
    }
}
