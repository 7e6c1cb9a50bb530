/*
 * Builds a build tool definition from an XML tool file: the stream is deserialized into a
 * generated tool object, and its options, parameters, settings, layout groups, output parsers,
 * input or project node types and internal defines are copied into the inherited BasicBuildTool
 * state. A file can pull in further tool files through addtool entries, and each included file is
 * parsed by a nested instance whose constructor writes its contents into the top-level tool rather
 * than into itself. The top-level tool therefore ends up holding the union of all files. Includes
 * are read before the including file's own options and parameters, and option and parameter keys
 * must stay unique across the whole set or construction throws. Options and parameters tagged for
 * other platforms are skipped by comparing against the host platform key, and validation problems
 * are reported through DebugTraces assertions with localized messages naming the tool and file.
 */
namespace com.elrevia.cbuilder.build.toolset.xml {
    #region Imports

    using System;
    using System.Xml.Serialization;
    using System.Collections;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;

    #endregion Imports

    /// <summary>
    /// An instance is either a top-level tool, with includedBy null, that accumulates the data of
    /// its own file and of every file it includes, or an instance for one included file that passes
    /// nearly all of its data on to that top-level tool.
    /// </summary>
    public class XMLBuildTool : com.elrevia.cbuilder.build.toolset.basic.BasicBuildTool {

        /// <summary>
        /// Group type value that marks a radio-button layout group; validateLayoutGroups applies
        /// the radio-group checks only to groups whose getGroupType returns this value.
        /// </summary>
        private const int LAYOUT_GROUP_TYPE_RADIO = 2;

        /// <summary>
        /// Entry point for a top-level file. The false project flag passed here has no effect,
        /// because a top-level file takes its project flag from its own projecttool attribute.
        /// </summary>
        public XMLBuildTool(com.elrevia.cbuilder.build.toolset.BuildToolset toolset, System.IO.Stream toolStream, string filePath) :
            this(toolset, toolStream, filePath, null, false) {
        }

        /// <summary>
        /// Path, or manifest resource name, of the file this instance parsed; it appears in
        /// assertion and error messages.
        /// </summary>
        private System.String filePath;
        /// <summary>
        /// Deserialized root element of this instance's file, kept as a field after construction.
        /// </summary>
        private com.elrevia.cbuilder.build.toolset.xml.tool xmlTool;
        /// <summary>
        /// Top-level tool that this instance's file contributes to, or null when this instance is
        /// itself the top-level tool. Nested includes at any depth point at the same top-level
        /// tool, never at an intermediate file.
        /// </summary>
        private XMLBuildTool includedBy;
        /// <summary>
        /// Host platform key read once in the constructor and compared token by token in
        /// isValidForCurrentPlatform.
        /// </summary>
        private readonly String hostPlatformKey;

        /// <summary>
        /// Parses one tool file. currentTool is the instance that receives the parsed data: this
        /// for a top-level file, the including tool otherwise. The read order matters: includes
        /// come first, so their options, parameters and layout groups are registered before this
        /// file's, and the duplicate-key checks in readOptionParamGroupFromXML see them. Layout and
        /// settings are read last.
        /// </summary>
        private XMLBuildTool(com.elrevia.cbuilder.build.toolset.BuildToolset toolset, System.IO.Stream toolStream, string filePath, XMLBuildTool includedBy, bool isProjectTool) :
        base(toolset, "") {
            hostPlatformKey = com.elrevia.cbuilder.build.platform.TargetPlatformManager.getHostPlatformKey();
            this.filePath = filePath;
            this.includedBy = includedBy;
            XMLBuildTool currentTool = includedBy == null ? this : includedBy;
            StreamReader sr = new StreamReader(toolStream);
            {
                // Every later step reads from this deserialized object, not from the stream.
                xmlTool = (tool) XMLUtility.deserialize(java.lang.Class.FromType(typeof(tool)), sr);
            }

            // Key, description, display name, the default-enabled flag and the option specifier
            // and delimiter are set on this instance even for an included file, while the
            // remaining data goes to currentTool.
            key = xmlTool.key;
            description = ToolsetResources.GetString(toolSet.getKey(), xmlTool.desc);
            displayName = ToolsetResources.GetString(toolSet.getKey(), xmlTool.name);
            // The tool is enabled by default unless toolenabled is present and false.
            setDefEnabled(!xmlTool.toolenabledSpecified || xmlTool.toolenabled);
            optionSpecifier = xmlTool.optionspecifier;
            optionDelimiter = xmlTool.optiondelimiter;
            // A top-level file takes the flag from its projecttool attribute, while an included
            // file inherits the flag passed down by its includer. The includes of a project tool
            // therefore also read projecttype entries instead of inputext entries.
            isProjectTool = includedBy == null ? xmlTool.projecttool : isProjectTool;
            // Included files are parsed first, recursively, and each one writes into currentTool
            // before this file's own data is read.
            currentTool.readIncludedToolFromXML(toolset, xmlTool, filePath, isProjectTool);
            currentTool.readBaseCommandsFromXML(xmlTool);
            currentTool.readOutputParserFromXML(xmlTool);
            currentTool.readParamOptionOrder(xmlTool);
            // Project tools register their project types as node types; all other tools register
            // input extensions.
            if (isProjectTool)
                currentTool.readProjectTool(xmlTool);
            else {
                currentTool.readInputExtensions(xmlTool);
            }
            currentTool.readInternalDefinesFromXML(xmlTool);
            // Throws IllegalArgumentException when an option or parameter key repeats one already
            // registered on currentTool, including keys that came from files included earlier.
            currentTool.readOptionParamGroupFromXML(filePath, xmlTool);
            // When an info ID named output is registered on this instance, a hidden outputext
            // string-list option is added to this instance, limited to one entry and not shown on
            // the default property page.
            if (getInfoSetting("output") != null) {
                com.elrevia.cbuilder.build.toolset.basic.BasicOptionInfo opt = new com.elrevia.cbuilder.build.toolset.basic.BasicOptionInfo("outputext", "", "", "");
                com.elrevia.cbuilder.build.toolset.basic.BasicStringListOptionArgInfo baseListInfo = new com.elrevia.cbuilder.build.toolset.basic.BasicStringListOptionArgInfo(GlobalResources.GetString("strOutputExtension"), GlobalResources.GetString("strListOfPosOutputExtensions"), ";", "");
                opt.sethasArgument(true);
                opt.setOptionArgInfo(baseListInfo);
                opt.setInfoIDs(new String[]{"outputext"});
                opt.setShowOnDefaultPropertyPage(false);
                baseListInfo.setLimit(1);
                this.addOptionInfo(opt);
            }

            {
                // The layout object is shared. The first file to reach this point creates it with
                // its own path and attaches it to currentTool. Every later file reuses it,
                // pointing it at the file now being read before that file's layout groups are
                // added.
                com.elrevia.cbuilder.build.toolset.ui.xml.XMLBuildToolLayout xmlBuildToolLayout = null;
                if (currentTool.getBuildToolLayout() == null) {
                    xmlBuildToolLayout = new com.elrevia.cbuilder.build.toolset.ui.xml.XMLBuildToolLayout(this, filePath);
                    currentTool.setBuildToolLayout(xmlBuildToolLayout);
                }
                else {
                    xmlBuildToolLayout = (com.elrevia.cbuilder.build.toolset.ui.xml.XMLBuildToolLayout) currentTool.getBuildToolLayout();
                    xmlBuildToolLayout.setFilePath(filePath);
                }
                currentTool.readLayoutFromXML(xmlBuildToolLayout, xmlTool);
            }
            currentTool.readSettingsFromXML(xmlTool);
        }

        /// <summary>
        /// Returns the top-level tool for an included instance and null for the top-level one.
        /// readIncludedToolFromXML uses it to keep every nested include pointing at the top-level
        /// tool.
        /// </summary>
        private com.elrevia.cbuilder.build.toolset.xml.XMLBuildTool getIncludedBy() {
            return includedBy;
        }

        /// <summary>
        /// Hands the layout groups of the given tool element to the shared layout object, with this
        /// instance as the owning tool.
        /// </summary>
        private void readLayoutFromXML(com.elrevia.cbuilder.build.toolset.ui.xml.XMLBuildToolLayout xmlBuildToolLayout, com.elrevia.cbuilder.build.toolset.xml.tool tool) {
            xmlBuildToolLayout.readLayoutGroups(tool, this);
        }

        /// <summary>
        /// Reads each setting element into a Settings object, adds it to this tool and marks it
        /// default-enabled for every build configuration key listed in defenabledbuildconfig.
        /// Problems found by XMLSettings are collected in errs and reported after the loop, one
        /// assertion per message, so one bad setting does not stop the others from loading. A
        /// setting with a missing or empty key is skipped after its own assertion.
        /// </summary>
        private void readSettingsFromXML(com.elrevia.cbuilder.build.toolset.xml.tool tool) {
            com.elrevia.cbuilder.build.toolset.xml.settingtype[] settings = tool.setting;

            if (settings != null && settings.Length > 0) {
                java.util.List errs = new java.util.ArrayList();

                for (int i = 0; i < settings.Length; i++) {
                    com.elrevia.cbuilder.build.toolset.xml.settingtype setting = settings[i];
                    String settingKey = setting.key;

                    if (settingKey != null && !settingKey.Equals("")) {
                        com.elrevia.cbuilder.build.toolset.Settings settings2 = XMLSettings.readOneSettingFromXML(this, setting, settingKey, errs);
                        addSettings(settings2);

                        String[] configKeys = setting.defenabledbuildconfig;

                        if (configKeys != null) {
                            for (int j = 0; j < configKeys.Length; j++)
                                addDefaultEnabledSettings(configKeys[j], settings2);

                        }
                    }
                    else {
                        String errMsg = String.Format(GlobalResources.GetString("strInvalidToolSettingKey"), filePath);
                        DebugTraces.assert(false, errMsg);
                    }
                }

                // Each collected message is wrapped with this instance's filePath before it is
                // asserted.
                for (int i = 0; i < errs.size(); i++) {
                    String msg = (String) errs.get(i);
                    msg = String.Format(GlobalResources.GetString("strToolFileErrorsAndFileName"), msg, filePath);
                    DebugTraces.assert(false, msg);
                }
            }
        }

        /// <summary>
        /// True only for null or the empty string; a string of spaces counts as a value.
        /// </summary>
        private static bool hasNoValue(String str) {
            return (str == null || str.Equals(""));
        }

        #region "XML validations"

        /// <summary>
        /// Reports suspicious option definitions through assertions. Each check runs on its own, so
        /// one option can trigger several messages. The checks flag an option with no enabled text,
        /// no disabled text and no info IDs that is either off by default or shown on the default
        /// property page. They also flag an option whose argument is optional, one that requires an
        /// argument but has no argument info, and one that requires an argument while also having
        /// both enabled and disabled text.
        /// </summary>
        private void validateOption(com.elrevia.cbuilder.build.toolset.OptionInfo optionInfo) {
            if (hasNoValue(optionInfo.getDisabledText()) && hasNoValue(optionInfo.getEnabledText()) && !optionInfo.isEnabledByDefault() && optionInfo.getInfoIDs().Length == 0) {
                String errMsg = String.Format(GlobalResources.GetString("strSuspciousOption"), optionInfo.getKey(), filePath);
                DebugTraces.assert(false, errMsg);
            }

            if (hasNoValue(optionInfo.getDisabledText()) && hasNoValue(optionInfo.getEnabledText()) && optionInfo.getShowOnDefaultPropertyPage() && optionInfo.getInfoIDs().Length == 0) {
                String errMsg = String.Format(GlobalResources.GetString("strSuspciousOption2"), optionInfo.getKey(), filePath);
                DebugTraces.assert(false, errMsg);
            }

            if (optionInfo.hasArgument() && !optionInfo.getArgRequired()) {
                String errMsg = String.Format(GlobalResources.GetString("strSuspiciousOptionTakesOptionalArgument"), optionInfo.getKey(), this.getKey());
                DebugTraces.assert(false, errMsg);
            }

            if (optionInfo.getArgRequired() && optionInfo.getOptionArgInfo() == null) {
                String errMsg = String.Format(GlobalResources.GetString("strBadArguementOptionSpecified"), optionInfo.getKey(), this.getKey());
                DebugTraces.assert(false, errMsg);
            }

            if (optionInfo.getArgRequired() && !hasNoValue(optionInfo.getEnabledText()) && !hasNoValue(optionInfo.getDisabledText())) {
                String errMsg = String.Format(GlobalResources.GetString("strBadArguementOptionSpecified2"), optionInfo.getKey(), this.getKey());
                DebugTraces.assert(false, errMsg);
            }
        }

        /// <summary>
        /// Collects, in input order, every layout group whose containsOptionInfo accepts the
        /// option; the result is an empty array when no group does.
        /// </summary>
        private com.elrevia.cbuilder.build.toolset.ui.BuildToolLayoutGroup[] layoutGroupThatContain(com.elrevia.cbuilder.build.toolset.ui.BuildToolLayoutGroup[] layoutGroups, OptionInfo optionInfo) {
            System.Collections.IList containGroups = new System.Collections.ArrayList();
            for (int i = 0; i < layoutGroups.Length; i++) {
                com.elrevia.cbuilder.build.toolset.ui.BuildToolLayoutGroup layoutGroup = layoutGroups[i];
                if (layoutGroup.containsOptionInfo(optionInfo))
                    containGroups.Add(layoutGroup);
            }

            return (com.elrevia.cbuilder.build.toolset.ui.BuildToolLayoutGroup[]) ((System.Collections.ArrayList) containGroups).ToArray(typeof(com.elrevia.cbuilder.build.toolset.ui.BuildToolLayoutGroup));
        }

        /// <summary>
        /// Joins group keys with a comma and a space: groups keyed a and b give "a, b", and an
        /// empty array gives an empty string.
        /// </summary>
        private String getLayoutGroupNames(com.elrevia.cbuilder.build.toolset.ui.BuildToolLayoutGroup[] groups) {
            StringBuilder buffer = new StringBuilder();

            for (int i = 0; i < groups.Length; i++) {
                if (i != 0)
                    buffer.Append(", ");
                buffer.Append(groups[i].getKey());
            }

            return buffer.ToString();
        }

        /// <summary>
        /// Runs its checks only on the top-level tool. It asserts when an option sits in more than
        /// one group, when a radio group has fewer than two options or more than one option enabled
        /// by default, and when any option or parameter inside a group is hidden from the default
        /// property page.
        /// </summary>
        private void validateLayoutGroups() {
            // only toplevel tool file has tool layout
            XMLBuildTool tool = this;

            if (includedBy == null) {
                com.elrevia.cbuilder.build.toolset.ui.BuildToolLayout layout = this.getBuildToolLayout();
                if (layout != null) {
                    com.elrevia.cbuilder.build.toolset.ui.BuildToolLayoutGroup[] layoutGroups = layout.getLayoutGroups();
                    if (layoutGroups.Length > 0) {
                        // Every option registered on the tool, including those from included
                        // files, is checked against all groups.
                        OptionInfo[] optionInfos = getOptionInfos();

                        for (int i = 0; i < optionInfos.Length; i++) {
                            OptionInfo optInfo = optionInfos[i];
                            // each optioninfo can only be included in at most one layout group
                            com.elrevia.cbuilder.build.toolset.ui.BuildToolLayoutGroup[] multipleGroup = tool.layoutGroupThatContain(layoutGroups, optInfo);
                            if (multipleGroup.Length > 1) {
                                object[] args = {
                                    optInfo.getKey(),
                                    getToolset().getKey(),
                                    getKey(),
                                    tool.getLayoutGroupNames(multipleGroup)
                                };
                                DebugTraces.assert(false, String.Format(GlobalResources.GetString("strMultipleOptionInfoReference"), args));
                            }
                        }

                        for (int i = 0; i < layoutGroups.Length; i++) {
                            com.elrevia.cbuilder.build.toolset.ui.BuildToolLayoutGroup layoutGroup = layoutGroups[i];
                            int layoutGroupType = layoutGroup.getGroupType();

                            // optionInfos is reused here to hold only the options of the current
                            // group.
                            optionInfos = layoutGroup.getOptionInfos();
                            if (layoutGroupType == LAYOUT_GROUP_TYPE_RADIO) {
                                // radio button group should at least have two option infos
                                if (optionInfos.Length < 2)
                                    DebugTraces.assert(false, String.Format(GlobalResources.GetString("strInvalidRadioButtonGroup"), layoutGroup.getKey(), getToolset().getKey(), getKey()), filePath);

                                // at most one option info should be enabled by default
                                int enabledOptNum = 0;
                                // Example: a radio group of three options with two enabled by
                                // default gives enabledOptNum 2 and one assertion.
                                for (int j = 0; j < optionInfos.Length; j++) {
                                    OptionInfo opt = optionInfos[j];
                                    if (opt.isEnabledByDefault())
                                        enabledOptNum++;
                                }

                                if (enabledOptNum > 1) {
                                    object[] args = {
                                    layoutGroup.getKey(),
                                    getToolset().getKey(),
                                    getKey(),
                                    enabledOptNum
                                };
                                    DebugTraces.assert(false, String.Format(GlobalResources.GetString("strInvalidRadioButtonGroup3"), args));
                                }
                            }

                            // This check and the parameter check below apply to every group type,
                            // not only to radio groups.
                            for (int j = 0; j < optionInfos.Length; j++) {
                                OptionInfo opt = optionInfos[j];
                                if (!opt.getShowOnDefaultPropertyPage()) {
                                    object[] args = {
                                    opt.getKey(),
                                    getToolset().getKey(),
                                    getKey(),
                                    layoutGroup.getKey()
                                };
                                    DebugTraces.assert(false, String.Format(GlobalResources.GetString("strInvalidOptionInLayoutGroup"), args));
                                }
                            }

                            foreach (ParamInfo paramInfo in layoutGroup.getParamInfos()) {
                                if (!paramInfo.getShowOnDefaultPropertyPage()) {
                                    object[] args = {
                                    paramInfo.getKey(),
                                    getToolset().getKey(),
                                    getKey(),
                                    layoutGroup.getKey()
                                };
                                    DebugTraces.assert(false, String.Format(GlobalResources.GetString("strInvalidParamInLayoutGroup"), args));
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion "XML validations"

        /// <summary>
        /// Decides whether an option or parameter element applies on this host. The platform
        /// attribute is split on commas and semicolons, and some token must equal the host key
        /// exactly: with platform "p1;p2" and host key "p2" the second token matches. Spaces are
        /// not delimiters, so "p1, p2" yields the token " p2", which does not match "p2".
        /// </summary>
        private bool isValidForCurrentPlatform(com.elrevia.cbuilder.build.toolset.xml.platformConfigurableType baseType) {
            // the host is not targeting platforms
            if ("".Equals(hostPlatformKey))
                return true;
            String platform = baseType.platform;

            // targeted by all platforms
            if (platform == null || platform.Equals(""))
                return true;

            java.util.StringTokenizer enabledPlatform = new java.util.StringTokenizer(platform, ",;");

            while (enabledPlatform.hasMoreTokens()) {
                if (enabledPlatform.nextToken().Equals(hostPlatformKey))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Walks every optionparamgroup and registers its options, then its parameters, on this
        /// instance; group boundaries are not kept. An element for another platform is skipped
        /// before any check. Keys are tested for duplicates before the empty-key test, and an
        /// element with a missing or empty key is then ignored without a message.
        /// </summary>
        private void readOptionParamGroupFromXML(String filePath, com.elrevia.cbuilder.build.toolset.xml.tool tool) {
            XMLBuildTool tt = this;
            optionparamgroup[] optionGroups = tool.optionparamgroup;

            if (optionGroups != null && optionGroups.Length > 0) {
                for (int j = 0; j < optionGroups.Length; j++) {
                    com.elrevia.cbuilder.build.toolset.xml.optionparamgroup optionGroup = optionGroups[j];
                    com.elrevia.cbuilder.build.toolset.xml.optioninfotype[] options = optionGroup.option;

                    if (options != null && options.Length > 0) {
                        for (int i = 0; i < options.Length; i++) {
                            com.elrevia.cbuilder.build.toolset.xml.optioninfotype option = options[i];

                            if (!tt.isValidForCurrentPlatform(option))
                                continue;
                            String optionKey = option.key;

                            // A repeated option key aborts the whole tool load with an exception,
                            // whereas most other problems in this class only assert.
                            if (getOptionInfo(optionKey) != null) {
                                String msg = String.Format(GlobalResources.GetString("strOptionKeyNotUnique"), filePath, optionKey);
                                throw new java.lang.IllegalArgumentException(msg);
                            }

                            if (optionKey != null && !optionKey.Equals("")) {
                                com.elrevia.cbuilder.build.toolset.basic.BasicOptionInfo optInfo = tt.readOptionFromXML(option, optionKey);
                                // Info IDs are checked before the option is added, so they can
                                // clash only with IDs registered by earlier options or parameters.
                                tt.validateInfoId(optInfo.getInfoIDs());
                                addOptionInfo(optInfo);
                            }
                        }
                    }

                    com.elrevia.cbuilder.build.toolset.xml.paraminfotype[] prms = optionGroup.param;
                    if (prms != null && prms.Length > 0) {
                        for (int i = 0; i < prms.Length; i++) {
                            com.elrevia.cbuilder.build.toolset.xml.paraminfotype param = prms[i];

                            if (!tt.isValidForCurrentPlatform(param))
                                continue;
                            String paramKey = param.key;

                            // A parameter key must not match any existing parameter key or option
                            // key.
                            if (getParamInfo(paramKey) != null || getOptionInfo(paramKey) != null) {
                                String msg = String.Format(GlobalResources.GetString("strParamKeyNotUnique"), filePath, paramKey);
                                throw new java.lang.IllegalArgumentException(msg);
                            }

                            if (paramKey != null && !paramKey.Equals("")) {
                                com.elrevia.cbuilder.build.toolset.ParamInfo paramInfo = tt.readParamFromXML(param, paramKey);
                                tt.validateInfoId(paramInfo.getInfoIDs());
                                addParamInfo(paramInfo);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asserts for each ID that already resolves to an info setting on this tool, that is, an
        /// ID already used by an earlier option or parameter, including one from an included file.
        /// </summary>
        private void validateInfoId(String[] ids) {
            for (int i = 0; i < ids.Length; i++) {
                if (getInfoSetting(ids[i]) != null)
                    DebugTraces.assert(false, String.Format("Tool \"{0}\" uses infoid \"{1}\" for more than one option or parameter", getKey(), ids[i]));
            }
        }

        /// <summary>
        /// Turns each internaltooldefines element into a define holding its text and its platform
        /// attribute, in file order. It returns null rather than an empty list when there are none,
        /// and callers then skip setting the list.
        /// </summary>
        private static java.util.List readInternalToolDefines(com.elrevia.cbuilder.build.toolset.xml.internaltooldefines[] tooldefines) {
            if (tooldefines != null && tooldefines.Length > 0) {
                java.util.List internalToolDefines = new java.util.ArrayList();

                for (int i = 0; i < tooldefines.Length; i++) {
                    com.elrevia.cbuilder.build.toolset.xml.internaltooldefines intDefText = tooldefines[i];
                    String value2 = intDefText.Value;
                    String platform = intDefText.platform;
                    internalToolDefines.add(new com.elrevia.cbuilder.build.toolset.basic.BasicInternalToolDefine(value2, platform));
                }

                return internalToolDefines;
            }
            else
                return null;
        }

        private void readInternalDefinesFromXML(com.elrevia.cbuilder.build.toolset.xml.tool tool) {
            java.util.List intDefs = readInternalToolDefines(tool.internaltooldefines);

            if (intDefs != null)
                setInternalDefinesList(intDefs);
        }

        private void readBaseCommandsFromXML(com.elrevia.cbuilder.build.toolset.xml.tool tool) {
        }

        /// <summary>
        /// Builds a parameter description. The type attribute selects the class: dirlist and
        /// filelist give a file-list parameter, restricted to directories for dirlist; stringlist
        /// gives a string list; any other value, or none, gives a plain parameter. For file lists,
        /// the OS path separator, quoting and quoting of spaces default to true when the attribute
        /// is absent, while string-list and plain parameters take quote and quotespace as
        /// deserialized.
        /// </summary>
        private com.elrevia.cbuilder.build.toolset.ParamInfo readParamFromXML(com.elrevia.cbuilder.build.toolset.xml.paraminfotype param, String key) {
            com.elrevia.cbuilder.build.toolset.basic.BasicParamInfo paramInfo;

            if ("dirlist".Equals(param.type) || "filelist".Equals(param.type)) {
                com.elrevia.cbuilder.build.toolset.basic.BasicFileListParamInfo bcl = new com.elrevia.cbuilder.build.toolset.basic.BasicFileListParamInfo(key);
                bcl.setDirOnly("dirlist".Equals(param.type));
                bcl.setUseOSSeparator(!param.useospathsepSpecified || param.useospathsep);

                // limit, upperlimit and lowerlimit are strings parsed with Int32.Parse, so a
                // non-numeric value throws FormatException; an absent attribute leaves the setter
                // uncalled.
                if (param.limit != null)
                    bcl.setLimit(Int32.Parse(param.limit));

                bcl.setQuote(!param.quoteSpecified || param.quote);
                bcl.setQuoteSpace(!param.quotespaceSpecified || param.quotespace);
                paramInfo = bcl;
            } else if ("stringlist".Equals(param.type)) {
                com.elrevia.cbuilder.build.toolset.basic.BasicStringListParamInfo bsl = new com.elrevia.cbuilder.build.toolset.basic.BasicStringListParamInfo(key);
                bsl.setQuote(param.quote);
                bsl.setQuoteSpace(param.quotespace);

                if (param.limit != null)
                    bsl.setLimit(Int32.Parse(param.limit));

                paramInfo = bsl;
            } else {
                paramInfo = new com.elrevia.cbuilder.build.toolset.basic.BasicParamInfo(key);
                paramInfo.setQuote(param.quote);
                paramInfo.setQuoteSpace(param.quotespace);
            }

            paramInfo.setDisplayName(ToolsetResources.GetString(toolSet.getKey(), param.name));
            paramInfo.setDescription(ToolsetResources.GetString(toolSet.getKey(), param.desc));
            // Merging, skipping empty values and allowing duplicates are on only when the
            // attribute is present and true. Expansion and showing on the default property page
            // are on unless the attribute is present and false.
            paramInfo.setMergeAllowed(param.ismergeSpecified && param.ismerge);
            paramInfo.setExpand(!param.expandSpecified || param.expand);
            paramInfo.setPreValueSeperator(param.presep);
            paramInfo.setPostValueSeperator(param.postsep);
            paramInfo.setSeperator(param.separator);
            paramInfo.setSkipEmpty(param.skipemptySpecified && param.skipempty);
            paramInfo.setIsProject(param.project);
            paramInfo.setInfoIDs(param.infoid);
            paramInfo.setInputIDs(param.inputid);
            paramInfo.setClassification(param.classification);

            if (param.upperlimit != null)
                paramInfo.setUpperLimit(Int32.Parse(param.upperlimit));

            if (param.lowerlimit != null)
                paramInfo.setLowerLimit(Int32.Parse(param.lowerlimit));

            paramInfo.setValueList(param.valuelist);
            paramInfo.setAllowDuplicates(param.duplicatesSpecified && param.duplicates);
            paramInfo.setQuoteChars(param.quotechar);
            paramInfo.setShowOnDefaultPropertyPage(!param.showondefaultpropertypageSpecified || param.showondefaultpropertypage);
            return paramInfo;
        }

        /// <summary>
        /// Loads each addtool entry as a nested tool. A relative file entry is resolved against the
        /// directory of the including file, so including sub.xml from dir/tool.xml opens
        /// dir/sub.xml. It is opened with FileMode.Open, which throws if the file does not exist. A
        /// resource entry is looked up among the executing assembly's manifest resources. The
        /// nested instance is created only for its constructor's effects on the top-level tool and
        /// is not stored.
        /// </summary>
        private void readIncludedToolFromXML(com.elrevia.cbuilder.build.toolset.BuildToolset toolset, com.elrevia.cbuilder.build.toolset.xml.tool tool, String filePath, bool isProjectTool) {
            XMLBuildTool tt = this;
            com.elrevia.cbuilder.build.toolset.xml.addtool[] addTools = tool.addtool;

            if (addTools == null)
                return;

            for (int i = 0; i < addTools.Length; i++) {
                com.elrevia.cbuilder.build.toolset.xml.addtool addTool = addTools[i];
                String newFilePath = "";
                Stream newToolStream = null;
                String resource = addTool.resource;

                if (resource == null || resource.Equals("")) {
                    // A file entry must name a file when no resource is given; otherwise this
                    // assertion fires.
                    DebugTraces.assert(!(addTool.file == null || addTool.file.Equals("")), String.Format(GlobalResources.GetString("strUnspecifiedIncludeTool"), filePath));
                    java.io.File includeTool = new java.io.File(addTool.file);

                    if (!includeTool.isAbsolute()) {
                        includeTool = new java.io.File(new java.io.File(filePath).getParent(), addTool.file);
                    }
                    {
                        newToolStream = new FileStream(includeTool.getAbsolutePath(), FileMode.Open);
                    }
                    newFilePath = includeTool.getAbsolutePath();
                } else {
                    System.Reflection.Assembly assembly = System.Reflection.Assembly.GetExecutingAssembly();
                    {
                        newToolStream = assembly.GetManifestResourceStream(resource);
                    }
                    DebugTraces.assert(newToolStream != null, String.Format(GlobalResources.GetString("strInvalidResource"), resource, assembly.GetName()));
                    // The resource name becomes the nested tool's filePath, used in its messages
                    // and as the base for its own relative includes.
                    newFilePath = resource;
                }
                // This method always runs on the top-level tool, so getIncludedBy returns null
                // here and the nested tool is attached directly to the top-level tool.
                XMLBuildTool currentTool = tt.getIncludedBy() == null ? this : tt.getIncludedBy();
                XMLBuildTool buildTool;
                {
                    buildTool = new XMLBuildTool(toolset, newToolStream, newFilePath, currentTool, isProjectTool);
                }
            }
        }

        /// <summary>
        /// Reads the option and parameter key orders. Option keys are split on commas and spaces,
        /// parameter keys on commas only: "a, b" gives the options a and b, but the parameters a
        /// and " b". An absent or empty attribute leaves that order unset.
        /// </summary>
        private void readParamOptionOrder(com.elrevia.cbuilder.build.toolset.xml.tool tool) {
            String optionKeyOrder = tool.optionKeyOrder;
            if (optionKeyOrder != null && !optionKeyOrder.Equals("")) {
                System.Collections.ArrayList optionList = new System.Collections.ArrayList();
                java.util.StringTokenizer st = new java.util.StringTokenizer(optionKeyOrder, ", ");
                while (st.hasMoreTokens()) {
                    optionList.Add(st.nextToken());
                }

                setOptionKeyOrder((String[]) optionList.ToArray(typeof(String)));
            }

            String paramKeyOrder = tool.paramKeyOrder;
            if (paramKeyOrder != null && !paramKeyOrder.Equals("")) {
                System.Collections.ArrayList paramList = new System.Collections.ArrayList();
                java.util.StringTokenizer st = new java.util.StringTokenizer(paramKeyOrder, ",");
                while (st.hasMoreTokens()) {
                    paramList.Add(st.nextToken());
                }

                setParamKeyOrder((String[]) paramList.ToArray(typeof(String)));
            }
        }

        /// <summary>
        /// Adds one output processor per listed class name, resolved through DefaultOutputProcessor
        /// relative to this tool's runtime class. It then adds one processor built from the pattern
        /// elements, after the class-based ones. getOutputProcessor is called with the pattern
        /// array even when that array is null.
        /// </summary>
        private void readOutputParserFromXML(com.elrevia.cbuilder.build.toolset.xml.tool tool) {
            com.elrevia.cbuilder.build.toolset.xml.outputparser outputParserData = tool.outputparser;
            if (outputParserData != null) {
                String[] outputProcessorClassNames = outputParserData.classname;
                if (outputProcessorClassNames != null) {
                    for (int i = 0; i < outputProcessorClassNames.Length; i++)
                        addBuildToolOutputProcessor(DefaultOutputProcessor.getOutputProcessor(java.lang.Class.FromType(this.GetType()), outputProcessorClassNames[i]));
                }

                com.elrevia.cbuilder.build.toolset.xml.pattern[] patternData = outputParserData.pattern;
                addBuildToolOutputProcessor(DefaultOutputProcessor.getOutputProcessor(patternData));

            }
        }

        /// <summary>
        /// Builds an option description from its XML element. argrequired defaults to whether an
        /// argument was read: an option with a usable arg element and no argrequired attribute
        /// requires its argument, while one without arg does not. Option-level internal defines are
        /// attached only when the element has some.
        /// </summary>
        private com.elrevia.cbuilder.build.toolset.basic.BasicOptionInfo readOptionFromXML(com.elrevia.cbuilder.build.toolset.xml.optioninfotype option, String optionKey) {
            XMLBuildTool tt = this;

            com.elrevia.cbuilder.build.toolset.basic.BasicOptionInfo optInfo = new com.elrevia.cbuilder.build.toolset.basic.BasicOptionInfo(optionKey);
            optInfo.setDisplayName(ToolsetResources.GetString(toolSet.getKey(), option.name));
            optInfo.setDescription(ToolsetResources.GetString(toolSet.getKey(), option.desc));
            optInfo.setDisabledText(option.disabled);
            optInfo.setEnabledText(option.enabled);
            optInfo.setEnabledByDefault(option.defenabled);
            optInfo.setIsProject(option.project);
            optInfo.setInfoIDs(option.infoid);
            optInfo.setInputIDs(option.inputid);
            optInfo.setClassification(option.classification);
            optInfo.setDependentOf(option.dependentof);
            optInfo.setShowOnDefaultPropertyPage(!option.showondefaultpropertypageSpecified || option.showondefaultpropertypage);
            java.util.List intDefs = readInternalToolDefines(option.internaltooldefines);
            if (intDefs != null)
                optInfo.setInternalDefinesList(intDefs);

            com.elrevia.cbuilder.build.toolset.xml.arginfotype arg = option.arg;
            if (arg != null) {
                tt.readOptionArgFromXML(optInfo, arg);
            }

            optInfo.setArgRequired(!option.argrequiredSpecified ? optInfo.hasArgument() : option.argrequired);
            return optInfo;
        }

        /// <summary>
        /// Adds argument information to the option. The display name comes from the toolset
        /// resources; when that lookup yields nothing, a diagnostic line is sent through Interop
        /// and the raw name attribute is used instead. With no usable name at all, the option gets
        /// no argument and an assertion is raised, and readOptionFromXML then treats the argument
        /// as not required.
        /// </summary>
        private void readOptionArgFromXML(com.elrevia.cbuilder.build.toolset.basic.BasicOptionInfo optInfo, com.elrevia.cbuilder.build.toolset.xml.arginfotype arg) {
            String displayName = ToolsetResources.GetString(toolSet.getKey(), arg.name);
            if (displayName == null || displayName.Equals("")) {
                {
                    Interop.outputMessage(String.Format("ReadOptionArgFromXML.{0}({1}, {2}", toolSet.getKey(), optInfo.getKey(), arg.name));
                }
                displayName = arg.name;
            }

            if (displayName != null && !displayName.Equals("")) {
                optInfo.sethasArgument(true);
                com.elrevia.cbuilder.build.toolset.basic.BasicOptionArgInfo optArgInfo = null;
                bool mergeAllowed = true;

                // File-list arguments quote and use OS path separators unless the attributes say
                // otherwise. String-list and plain arguments quote only when the attribute is
                // present and true. Merging defaults to allowed for both list types and to
                // disallowed for plain arguments, and an explicit ismerge attribute overrides
                // either default.
                if ("dirlist".Equals(arg.type) || "filelist".Equals(arg.type)) {
                    com.elrevia.cbuilder.build.toolset.basic.BasicFileListOptionArgInfo fileListOptArgInfo = new com.elrevia.cbuilder.build.toolset.basic.BasicFileListOptionArgInfo();
                    fileListOptArgInfo.setDirOnly("dirlist".Equals(arg.type));
                    fileListOptArgInfo.setUseOSSeparator(!arg.useospathsepSpecified || arg.useospathsep);

                    if (arg.limit != null)
                        fileListOptArgInfo.setLimit(Int32.Parse(arg.limit));
                    optArgInfo = fileListOptArgInfo;
                    optArgInfo.setQuote(!arg.quoteSpecified || arg.quote);
                    optArgInfo.setQuoteSpace(!arg.quotespaceSpecified || arg.quotespace);
                }

                else if ("stringlist".Equals(arg.type)) {
                    optArgInfo = new com.elrevia.cbuilder.build.toolset.basic.BasicStringListOptionArgInfo();
                    optArgInfo.setQuote(arg.quoteSpecified && arg.quote);
                    optArgInfo.setQuoteSpace(arg.quotespaceSpecified && arg.quotespace);

                    if (arg.limit != null)
                        ((com.elrevia.cbuilder.build.toolset.basic.BasicStringListOptionArgInfo) optArgInfo).setLimit(Int32.Parse(arg.limit));
                }

                else {
                    mergeAllowed = false;
                    optArgInfo = new com.elrevia.cbuilder.build.toolset.basic.BasicOptionArgInfo();
                    optArgInfo.setQuote(arg.quoteSpecified && arg.quote);
                    optArgInfo.setQuoteSpace(arg.quotespaceSpecified && arg.quotespace);
                }

                optArgInfo.setDisplayName(displayName);
                optArgInfo.setDescription(ToolsetResources.GetString(toolSet.getKey(), arg.desc));
                optArgInfo.setPreValueSeparator(arg.preargsep);
                optArgInfo.setMergeAllowed(!arg.ismergeSpecified ? mergeAllowed : arg.ismerge);
                optArgInfo.setExpand(!arg.expandSpecified || arg.expand);
                optArgInfo.setSplit(arg.split);
                optArgInfo.setSeparator(arg.separator);

                if (arg.upperlimit != null)
                    optArgInfo.setUpperLimit(Int32.Parse(arg.upperlimit));

                if (arg.lowerlimit != null)
                    optArgInfo.setLowerLimit(Int32.Parse(arg.lowerlimit));

                optArgInfo.setValueList(arg.valuelist);
                // duplicates is taken as deserialized, whereas readParamFromXML also requires the
                // attribute to be present.
                optArgInfo.setAllowDuplicates(arg.duplicates);
                optArgInfo.setQuoteChars(arg.quotechar);
                optInfo.setOptionArgInfo(optArgInfo);
            }

            else {
                DebugTraces.assert(false, "Option has an invalid argument name: " + optInfo.getKey());
            }
        }

        /// <summary>
        /// Registers one node type per inputext element, keyed by its extension and carrying the
        /// clean and output extensions of each platform child. An inputext whose platform array is
        /// null makes the foreach throw NullReferenceException.
        /// </summary>
        private void readInputExtensions(com.elrevia.cbuilder.build.toolset.xml.tool tool) {
            com.elrevia.cbuilder.build.toolset.xml.inputext[] regNodeType = tool.inputext;
            if (regNodeType == null)
                return;

            for (int i = 0; i < regNodeType.Length; i++) {
                com.elrevia.cbuilder.build.toolset.xml.inputext regNodeTypes = regNodeType[i];
                com.elrevia.cbuilder.build.toolset.basic.BasicBuildToolNodeType buildToolRegNodeType1 = new com.elrevia.cbuilder.build.toolset.basic.BasicBuildToolNodeType(regNodeTypes.ext);

                foreach (com.elrevia.cbuilder.build.toolset.xml.platform1 platform in regNodeTypes.platform) {
                    com.elrevia.cbuilder.build.toolset.basic.BasicBuildToolNodeTypePlatformOutput platformOutput = new com.elrevia.cbuilder.build.toolset.basic.BasicBuildToolNodeTypePlatformOutput(platform.key);
                    platformOutput.setCleanExtensions(platform.cleanexts);
                    platformOutput.setOutputExtensions(platform.outputext);
                    buildToolRegNodeType1.addPlatformOutput((BuildToolNodeTypePlatformOutput) platformOutput);
                }

                addRegNodeType(buildToolRegNodeType1);
            }
        }

        /// <summary>
        /// Marks the tool as a project tool before anything else is read, so the flag holds even
        /// when there are no projecttype entries. Each projecttype then becomes a node type keyed
        /// by its key, built the same way as the input extensions.
        /// </summary>
        private void readProjectTool(com.elrevia.cbuilder.build.toolset.xml.tool tool) {
            setProjectBuildTool(true);

            com.elrevia.cbuilder.build.toolset.xml.projecttype[] regNodeType = tool.projecttype;

            if (regNodeType == null)
                return;

            for (int i = 0; i < regNodeType.Length; i++) {
                com.elrevia.cbuilder.build.toolset.xml.projecttype regNodeTypes = regNodeType[i];
                com.elrevia.cbuilder.build.toolset.basic.BasicBuildToolNodeType buildToolRegNodeType1 = new com.elrevia.cbuilder.build.toolset.basic.BasicBuildToolNodeType(regNodeTypes.key);

                foreach (com.elrevia.cbuilder.build.toolset.xml.platform1 platform in regNodeTypes.platform) {
                    com.elrevia.cbuilder.build.toolset.basic.BasicBuildToolNodeTypePlatformOutput platformOutput = new com.elrevia.cbuilder.build.toolset.basic.BasicBuildToolNodeTypePlatformOutput(platform.key);
                    platformOutput.setCleanExtensions(platform.cleanexts);
                    platformOutput.setOutputExtensions(platform.outputext);
                    buildToolRegNodeType1.addPlatformOutput((BuildToolNodeTypePlatformOutput) platformOutput);
                }

                addRegNodeType(buildToolRegNodeType1);
            }
        }

        private static void fixToolFile(java.io.File file) {
        }
    }
}
