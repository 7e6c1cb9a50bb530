/*
 * Wraps a command-line compiler as an MSBuild task that has two ways to run. One is through a host
 * object implementing IDCCHostObject. The other is through the executable path chosen from
 * PlatformTarget and handed to the base task. Public properties carry the compiler settings with
 * their defaults. AddOptionString turns some of them into switch text, appending to whatever the
 * base class writes. CallHostObjectToExecute joins that text with the input file names and a
 * compile mode, then returns the result of a single DccCompile call. The input items come from
 * Compile when CompileForBCB is set and from DelphiCompile otherwise, and GetInputs caches them in
 * the base field inputProperties.
 */
namespace Elrevia.Build.Tasks.Delphi {
    using Elrevia.Build.Tasks.Common;
    using Elrevia.Build.Tasks.Common.Metadata;
	using Microsoft.Build.Framework;
    using Microsoft.Build.Utilities;
    using System;
    using System.Collections.Generic;
	using System.ComponentModel;
	using System.Linq;

    /// <summary>
    /// The class adds its own inputs, switches, compile-mode choice, executable mapping and logging
    /// importance on top of BaseTask. Everything else is plain settable state that MSBuild fills
    /// from task parameters before execution. GetInputs caches its result, so the item arrays and
    /// CompileForBCB should be set before the first call to it or to CallHostObjectToExecute.
    /// </summary>
    public class DCC : BaseTask {
        
        /// <summary>
        /// Backs CompileForBCB. It starts false, so by default the task uses DelphiCompile as its
        /// input and takes its compile mode from NoLink and SyntaxCheck.
        /// </summary>
        private  bool compileForBCB;
        
        /// <summary>
        /// The three compile modes passed to IDCCHostObject.DccCompile as an int.
        /// CallHostObjectToExecute picks exactly one of them for each call, so any new mode has to
        /// be wired into that selection chain as well.
        /// </summary>
        public const int CM_NORMAL = 0;
        public const int CM_SYNTAXCHECK = 1;
        public const int CM_NOLINK = 2;

        /// <summary>
        /// Returned by ToolName and used as the DisplayName fallback. It is a mutable static field
        /// rather than a const, so an assignment anywhere changes the name for every instance in
        /// the process.
        /// </summary>
        public static string TaskName = "dcc";
        public static string MetadataLocation = "dcctask.xml";

        /// <summary>
        /// Back the SyntaxCheck and NoLink properties. Both start false, which gives CM_NORMAL
        /// unless CompileForBCB is set.
        /// </summary>
        private bool syntaxCheck;
        private bool noLink;

        /// <summary>
        /// When true, three things change: AddOptionString adds the BCB switch pair,
        /// GetInputsOverride returns Compile instead of DelphiCompile, and the host-object path
        /// forces CM_NOLINK whatever NoLink and SyntaxCheck say.
        /// </summary>
        public bool CompileForBCB {
            get { return compileForBCB; }
            set { compileForBCB = value; }
        }


        /// <summary>
        /// Requests CM_SYNTAXCHECK in the host-object path. It has the lowest precedence there: it
        /// takes effect only if CompileForBCB and NoLink are both false.
        /// </summary>
        public bool SyntaxCheck {
            get { return syntaxCheck; }
            set { syntaxCheck = value; }
        }

        /// <summary>
        /// Requests CM_NOLINK in the host-object path. It wins over SyntaxCheck, so with both set
        /// the mode passed is 2, not 1.
        /// </summary>
        public bool NoLink {
            get { return noLink; }
            set { noLink = value; }
        }


        /// <summary>
        /// Builds the switch text in a fixed order: the base class options, the BCB pair, an
        /// optional stack-size switch, then AdditionalSwitches. The same builder text is used by
        /// the host-object path, which calls this method directly.
        /// </summary>
        protected override void AddOptionString(CommandLineBuilder b) {
            
            // Calling the base first puts the shared options ahead of the switches added here. The
            // switches below therefore follow anything the base emits on the same command line.
            base.AddOptionString(b);

            // Appended as one switch string, so both parts come out as written, in this order,
            // whenever CompileForBCB is true.
            if (compileForBCB) {
                b.AppendSwitch("--BCB -CG");
            }


            // Reads the declared defaults for the two stack sizes from the task metadata so that a
            // switch is emitted only when a value has been changed from its default.
            Option msss = this.Metadata.GetOption("MinStackSize");
            Option mxss = this.Metadata.GetOption("MaxStackSize");

            // If the metadata lacks either option, no stack-size switch is written at all, even
            // when the property values were changed.
            if ((msss != null) && (mxss != null)) {
                // Fires when either value differs from its metadata default, and the switch always
                // carries both values. Example: defaults 16384 and 1048576 with MaxStackSize set
                // to "2097152" produce "-$M16384,2097152". The comparison is Equals on the stored
                // default against the property string, so it relies on both sides matching
                // exactly, including their type.
                if (!msss.DefaultValue.Equals(this.MinStackSize) || !mxss.DefaultValue.Equals(this.MaxStackSize)) {
                    b.AppendSwitch(String.Format("-$M{0},{1}", this.MinStackSize, this.MaxStackSize));
                }
            }

            // With an empty switch name this appends the AdditionalSwitches text as it is,
            // unquoted, and appends nothing when it is null. Placing it last lets its switches
            // come after everything generated above.
            b.AppendSwitchUnquotedIfNotNull("", this.AdditionalSwitches);

        }

        /// <summary>
        /// Picks the input array by mode and returns it as it is, without copying. A null result
        /// makes GetInputs fall back to merging all four item arrays.
        /// </summary>
        protected override ITaskItem[] GetInputsOverride() {
            if (this.CompileForBCB) {
                return this.Compile;
            } else {
                return this.DelphiCompile;
            }
        }

        /// <summary>
        /// Runs the compile in process through the host object instead of the executable. It
        /// returns false without compiling when there are no source items or no suitable host
        /// object. Otherwise it clears the host's file-age cache, builds the switch text, installs
        /// a logging callback, joins the input names and passes all of these with the compile mode
        /// to DccCompile, returning that result.
        /// </summary>
        protected override bool CallHostObjectToExecute() {
            // Proceeds only if at least one of DelphiCompile or Compile has an item. The array
            // that is non-empty need not be the one used below. For example, with CompileForBCB
            // true, Compile null and DelphiCompile holding items, the check passes and the input
            // list comes out empty.
            if ((this.DelphiCompile == null) || (this.DelphiCompile.Length < 1)) {
                if ((this.Compile == null) || (this.Compile.Length < 1)) {
                    return false;
                }
            }

            // The `as` cast yields null for a missing host object or one of another type, and both
            // cases return false before anything on the host is touched.
            IDCCHostObject ho = this.HostObject as IDCCHostObject;

            if (ho == null) {
                return false;
            }

            // Clearing runs before every compile, which keeps the host from reusing file-age data
            // from an earlier call on the same host object.
            ho.ClearFileAgeCache();

            CommandLineBuilder b = new CommandLineBuilder();

            // Uses this class's own override, so the host receives the same switch text, in the
            // same order, that AddOptionString produces.
            AddOptionString(b);

            // A new callback wrapping this task's Log is created for each call and stored on the
            // base property CallbackObject, replacing any earlier one.
            this.CallbackObject = new CallBackObject(this.Log);

            string input_files = "";
            ITaskItem[] inputs;

            // BCB mode reads Compile directly and bypasses GetInputs and its cache. Other modes go
            // through GetInputs, which can fall back to the merged list of all four item arrays.
            if (this.CompileForBCB) {
                inputs = this.Compile;
            } else {
                inputs = this.GetInputs();
            }

            // Item specs are joined with a single space between them and none at either end.
            // Example: items "A.dpr" and "B.pas" give "A.dpr B.pas". A null array gives an empty
            // string instead of an exception.
            foreach (ITaskItem i in inputs ?? new ITaskItem[0]) {
                if (input_files.Length > 0) { input_files += " "; }
                input_files += i.ItemSpec;
            }

            // Precedence is CompileForBCB, then NoLink, then SyntaxCheck. Example: CompileForBCB
            // false, NoLink false and SyntaxCheck true yields CM_SYNTAXCHECK (1), while any call
            // with CompileForBCB true yields CM_NOLINK (2).
            int compileMode = CM_NORMAL;

            if (this.CompileForBCB) {
                compileMode = CM_NOLINK;
            } else if (this.NoLink) {
                compileMode = CM_NOLINK;
            } else if (this.SyntaxCheck) {
                compileMode = CM_SYNTAXCHECK;
            }

            // The first argument is a fixed literal, PlatformTarget is passed as it is, and
            // ClearUnitCache is forwarded unchanged. The boolean the host returns becomes this
            // method's result.
            bool f = ho.DccCompile("Delphi.Personality", this.PlatformTarget, b.ToString(), input_files, compileMode, this.ClearUnitCache);
            return f;
        }

        /// <summary>
        /// High importance makes the tool's standard output appear even at MSBuild's minimal
        /// verbosity instead of only at normal or above.
        /// </summary>
        protected override MessageImportance StandardOutputLoggingImportance {
            get {
                return MessageImportance.High;
            }
        }

        /// <summary>
        /// Standard error is raised to the same High importance as standard output, so both streams
        /// show up at the same verbosity level.
        /// </summary>
        protected override MessageImportance StandardErrorLoggingImportance {
            get {
                return MessageImportance.High;
            }
        }
        /// <summary>
        /// Comes from the static TaskName, so changing that field also changes the tool name
        /// reported for every instance.
        /// </summary>
        protected override string ToolName {
            get {
                return TaskName;
            }
        }

        /// <summary>
        /// Uses the platform-specific label from the base class map when platformEnum has an entry,
        /// and otherwise shows TaskName. ContainsKey avoids a KeyNotFoundException for platforms
        /// that have no label.
        /// </summary>
        protected override string DisplayName {
            get {
                if (this.platformDisplayMap.ContainsKey(platformEnum)) {
                    return this.platformDisplayMap[platformEnum];
                } else {
                    return TaskName;
                }
            }
        }

        /// <summary>
        /// Maps PlatformTarget to a compiler under %QUAVABEX%\bin. If QUAVABEX is not set, the path is left
        /// with the literal %QUAVABEX% text. WinNX32 and WinIoT32 share one executable. The match is
        /// exact and case-sensitive, and any other value throws.
        /// </summary>
        protected override string GenerateFullPathToTool() {
            // Example: with PlatformTarget "Win64" and QUAVABEX set to C:\Tools, the result is
            // C:\Tools\bin\dcc64.exe. A value such as "win64" matches no branch and throws, as
            // does a null PlatformTarget, whose message ends right after the colon.
            if (this.PlatformTarget == "Win32") { return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\dcc32.exe"); }
            else if (this.PlatformTarget == "WinNX32") { return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\dccnx32.exe"); }
            else if (this.PlatformTarget == "WinIoT32") { return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\dccnx32.exe"); }
            else if (this.PlatformTarget == "WinARM") { return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\tbd.exe"); }
            else if (this.PlatformTarget == "Win64") { return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\dcc64.exe"); }
            else if (this.PlatformTarget == "OSX32") { return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\dccosx.exe"); }
            else if (this.PlatformTarget == "OSX64") { return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\dccosx64.exe"); }
			else if (this.PlatformTarget == "OSXARM64") { return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\dccosxarm64.exe"); }
			else if (this.PlatformTarget == "iOSSimulator") { return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\dccios32.exe"); }
            else if (this.PlatformTarget == "iOSSimARM64") { return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\dcciossimarm64.exe"); }
            else if (this.PlatformTarget == "iOSDevice32") { return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\dcciosarm.exe"); }
            else if (this.PlatformTarget == "iOSDevice64") { return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\dcciosarm64.exe"); }
            else if (this.PlatformTarget == "Android") { return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\dccaarm.exe"); }
            else if (this.PlatformTarget == "Android64") { return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\dccaarm64.exe"); }
            else if (this.PlatformTarget == "Linux32") { return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\dcclinux.exe"); }
            else if (this.PlatformTarget == "Linux64") { return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\dcclinux64.exe"); }
            else if (this.PlatformTarget == "Linux32Arm") { return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\dcclinuxarm.exe"); }
            else { throw new Exception("Platform not supported:" + PlatformTarget); }
        }

        /// <summary>
        /// Returns the cached input array when there is one. Otherwise it asks GetInputsOverride,
        /// and if that gives null it builds a merged list. Whatever it computes is stored in
        /// inputProperties, which this class never resets.
        /// </summary>
        protected override ITaskItem[] GetInputs() {

            // Because the cache is tested only for null, a second call returns the first result
            // even if CompileForBCB or the item arrays changed in between.
            if (this.inputProperties == null) {
                this.inputProperties = this.GetInputsOverride();

                // Reached only when the array chosen by mode is null. Example: CompileForBCB
                // false, DelphiCompile null and Compile holding one item gives a list with that
                // item followed by any FileReference and FormReference items.
                if (this.inputProperties == null) {
                    List<ITaskItem> itemList = new List<ITaskItem>();

                    if (this.Compile != null)
                        foreach (ITaskItem v in this.Compile) { itemList.Add(v); }

                    if (this.DelphiCompile != null)
                        foreach (ITaskItem v in this.DelphiCompile) { itemList.Add(v); }

                    if (this.FileReference != null)
                        foreach (ITaskItem v in this.FileReference) { itemList.Add(v); }

                    if (this.FormReference != null)
                        foreach (ITaskItem v in this.FormReference) { itemList.Add(v); }

                    // The merged order is Compile, DelphiCompile, FileReference, FormReference,
                    // with null arrays skipped and duplicates kept. If all four are null the
                    // result is an empty array, which the cache keeps as non-null.
                    this.inputProperties = itemList.ToArray();
                }
            }
            return this.inputProperties;
        }


        /// <summary>
        /// Backing stores for the input item arrays. They start null, and a null array is treated
        /// by the input code as having no items.
        /// </summary>
        private Microsoft.Build.Framework.ITaskItem[] Compile_Field;
        
        private Microsoft.Build.Framework.ITaskItem[] DelphiCompile_Field;
        
        private Microsoft.Build.Framework.ITaskItem[] FileReference_Field;
        
        private Microsoft.Build.Framework.ITaskItem[] FormReference_Field;
        
        /// <summary>
        /// Backing stores for the output item arrays. No method in this class assigns them, so they
        /// hold only what their setters receive.
        /// </summary>
        private Microsoft.Build.Framework.ITaskItem[] DcuFiles_Field;
        
        private Microsoft.Build.Framework.ITaskItem[] FinalOutput_Field;
        
        private Microsoft.Build.Framework.ITaskItem[] DcpFiles_Field;
        
        private Microsoft.Build.Framework.ITaskItem[] ObjFiles_Field;
        
        private Microsoft.Build.Framework.ITaskItem[] BpiFiles_Field;
        
        private Microsoft.Build.Framework.ITaskItem[] HppFiles_Field;
        
        /// <summary>
        /// The initializers from here down are the values a property reports when MSBuild never
        /// sets the matching task parameter. Changing an initializer changes the default for every
        /// project that omits that parameter.
        /// </summary>
        private bool Optimize_Field = true;
        
        private bool GenerateStackFrames_Field;
        
        /// <summary>
        /// Several options are held as text rather than bool or int even when their values look
        /// boolean or numeric. The text is kept exactly as given, with no parsing or validation in
        /// this class.
        /// </summary>
        private string Inlining_Field = "on";
        
        private string StringChecks_Field = "on";
        
        private bool PentiumSafeDivide_Field;
        
        private string Alignment_Field = "8";
        
        private string CodePage_Field = "0";
        
        private string MinimumEnumSize_Field = "1";
        
        private bool RunTimeTypeInfo_Field;
        
        private bool StrictVarStrings_Field = true;
        
        private bool FullBooleanEvaluations_Field;
        
        private bool ExtendedSyntax_Field = true;
        
        private bool TypedAtParameter_Field;
        
        private bool OpenStringParams_Field = true;
        
        private bool LongStrings_Field = true;
        
        private bool WriteableConstants_Field;
        
        private bool RangeChecking_Field;
        
        private bool IOChecking_Field = true;
        
        private bool IntegerOverflowCheck_Field;
        
        /// <summary>
        /// Stored as the text "2", so a caller that sets this parameter must supply a string value
        /// of the same form.
        /// </summary>
        private string DebugInformation_Field = "2";
        
        private bool LocalDebugSymbols_Field = true;
        
        private bool AssertionsAtRuntime_Field = true;
        
        private string SymbolReferenceInfo_Field = "2";
        
        private bool ImportedDataReferences_Field = true;
        
        private bool DebugDCUs_Field;
        
        /// <summary>
        /// Starts null rather than empty, so it reports no value until a project sets it.
        /// </summary>
        private string UsePackage_Field;
        
        private bool GenerateOSXUniversalBinaryFile_Field;
        
        private bool GenerateAndroidAppBundleFile_Field;
        
        private string AdditionalSwitches_Field;
        
        private bool OutputXMLDocumentation_Field;
        
        private string XmlOutput_Field;
        
        private bool OutputDependencies_Field;
        
        private bool NoConfig_Field;
        
        private bool OldDosFileNames_Field;
        
        private bool GeneratePICCode_Field;
        
        private bool LegacyIFEND_Field;
        
        private bool IncludeDCUsInUsesCompletion_Field = true;
        
        private bool BuildAllUnits_Field;
        
        /// <summary>
        /// Defaults to the text "0", and any other string is accepted without checking.
        /// </summary>
        private string FindError_Field = "0";
        
        private bool MakeModifiedUnits_Field;
        
        private bool Quiet_Field;
        
        private bool OutputNeverBuildDcps_Field;
        
        private bool SignAssembly_Field;
        
        private bool DelaySign_Field;
        
        private string KeyFile_Field;
        
        private string KeyContainer_Field;
        
        private bool ClearUnitCache_Field;
        
        private string OutputExt_Field;
        
        private bool IgnoreCommandLine_Field;
        
        private string UnitAlias_Field;
        
        private bool UseMSBuildExternally_Field;
        
        private bool ShowGeneralMessages_Field;
        
        /// <summary>
        /// Starts as an empty string, unlike most other text options here, which start null. Code
        /// that tests for null will therefore see this one as set.
        /// </summary>
        private string CmdsFilename_Field = "";
        
        private string Define_Field;
        
        private string ExeOutput_Field;
        
        private string IncludePath_Field;
        
        private string BplOutput_Field;
        
        private string DcpOutput_Field;
        
        private string DcuOutput_Field;
        
        private string Namespace_Field;
        
        private string ObjPath_Field;
        
        private string ResourcePath_Field;
        
        private string UnitSearchPath_Field;
        
        private string DefaultNamespace_Field;
        
        private string SysLibRoot_Field;
        
        private string FrameworkPath_Field;
        
        private string Framework_Field;
        
        private string LibraryPath_Field;
        
        private string LinkerExecutable_Field;
        
        private bool ConsoleTarget_Field;
        
        private bool DebugInfoInExe_Field;
        
        private bool DebugInfoInTds_Field;
        
        private bool RemoteDebug_Field;
        
        /// <summary>
        /// The default is MinStackSize and MaxStackSize joined by a comma. AddOptionString does not
        /// read it: the -$M switch is built from the two separate properties.
        /// </summary>
        private string StackSize_Field = "16384,1048576";
        
        /// <summary>
        /// Both stack defaults are compared in AddOptionString with the defaults the metadata
        /// declares. If this initializer and the metadata default disagree, the -$M switch is
        /// emitted even when the project sets nothing.
        /// </summary>
        private string MinStackSize_Field = "16384";
        
        private string MaxStackSize_Field = "1048576";
        
        /// <summary>
        /// Stored as text without any prefix, and no conversion to a number happens in this class.
        /// </summary>
        private string ImageBase_Field = "400000";
        
        private bool AllowUndefined_Field;
        
        private string Description_Field;
        
        /// <summary>
        /// Includes the leading dot, so any code combining it with a file name must not add a
        /// separator of its own.
        /// </summary>
        private string ProgramExt_Field = ".exe";
        
        private string MapFile_Field = "0";
        
        private string MapFileARM_Field = "0";
        
        private bool OutputDRCFile_Field;
        
        /// <summary>
        /// These PE-related text options default to "0". The code here only stores them and never
        /// interprets the number.
        /// </summary>
        private string BaseAddress_Field = "0";
        
        private string PEFlags_Field = "0";
        
        private string PEOptFlags_Field = "0";
        
        /// <summary>
        /// Version-like values are held as dotted text, such as "6.0", and are not parsed here.
        /// </summary>
        private string PEOSVersion_Field = "6.0";
        
        private string PESubSysVersion_Field = "6.0";
        
        private string PEUserVersion_Field = "0.0";
        
        private bool TSAware_Field = true;
        
        private bool NXCompat_Field = true;
        
        private bool HighEntropyVa_Field = true;
        
        private bool DynamicBase_Field = true;
        
        private bool LargeAddressAware_Field;
        
        /// <summary>
        /// Each platform family keeps its own minimum-version text, so changing one default leaves
        /// the others untouched.
        /// </summary>
        private string iOSMinimumVersion_Field = "11.0";
        
        private string macOSMinimumVersion_Field = "10.9";
        
        private string macOSArmMinimumVersion_Field = "11.0";
        
        private string LinkerOptions_Field;
        
        private bool RemoveTmpLnkFile_Field = true;
        
        private bool HppOutputARM_Field;
        
        /// <summary>
        /// Defaults to the literal text "None" rather than null.
        /// </summary>
        private string CBuilderOutput_Field = "None";
        
        private bool LegacyCppHeaders_Field;
        
        private string BpiOutput_Field;
        
        private string HppOutput_Field;
        
        private string ObjOutput_Field;
        
        private bool Hints_Field = true;
        
        /// <summary>
        /// Held as a string, not a bool like Hints just above, so values such as "true" or "false"
        /// stay text from the project file onward.
        /// </summary>
        private string Warnings_Field = "true";
        
        /// <summary>
        /// Each of the per-warning settings below is a string that defaults to "true", except the
        /// ones explicitly initialised to "false" further down. They are independent of each other
        /// and of Warnings.
        /// </summary>
        private string SYMBOL_DEPRECATED_Field = "true";
        
        private string SYMBOL_LIBRARY_Field = "true";
        
        private string SYMBOL_PLATFORM_Field = "true";
        
        private string SYMBOL_EXPERIMENTAL_Field = "true";
        
        private string UNIT_LIBRARY_Field = "true";
        
        private string UNIT_PLATFORM_Field = "true";
        
        private string UNIT_DEPRECATED_Field = "true";
        
        private string UNIT_EXPERIMENTAL_Field = "true";
        
        private string HRESULT_COMPAT_Field = "true";
        
        private string HIDING_MEMBER_Field = "true";
        
        private string HIDDEN_VIRTUAL_Field = "true";
        
        private string GARBAGE_Field = "true";
        
        private string BOUNDS_ERROR_Field = "true";
        
        private string ZERO_NIL_COMPAT_Field = "true";
        
        private string STRING_CONST_TRUNCED_Field = "true";
        
        private string FOR_LOOP_VAR_VARPAR_Field = "true";
        
        private string TYPED_CONST_VARPAR_Field = "true";
        
        private string ASG_TO_TYPED_CONST_Field = "true";
        
        private string CASE_LABEL_RANGE_Field = "true";
        
        private string FOR_VARIABLE_Field = "true";
        
        private string CONSTRUCTING_ABSTRACT_Field = "true";
        
        private string COMPARISON_FALSE_Field = "true";
        
        private string COMPARISON_TRUE_Field = "true";
        
        private string COMPARING_SIGNED_UNSIGNED_Field = "true";
        
        private string COMBINING_SIGNED_UNSIGNED_Field = "true";
        
        private string UNSUPPORTED_CONSTRUCT_Field = "true";
        
        private string FILE_OPEN_Field = "true";
        
        private string FILE_OPEN_UNITSRC_Field = "true";
        
        private string BAD_GLOBAL_SYMBOL_Field = "true";
        
        private string DUPLICATE_CTOR_DTOR_Field = "true";
        
        private string INVALID_DIRECTIVE_Field = "true";
        
        private string PACKAGE_NO_LINK_Field = "true";
        
        private string PACKAGED_THREADVAR_Field = "true";
        
        private string IMPLICIT_IMPORT_Field = "true";
        
        private string HPPEMIT_IGNORED_Field = "true";
        
        private string NO_RETVAL_Field = "true";
        
        private string USE_BEFORE_DEF_Field = "true";
        
        private string FOR_LOOP_VAR_UNDEF_Field = "true";
        
        private string UNIT_NAME_MISMATCH_Field = "true";
        
        private string NO_CFG_FILE_FOUND_Field = "true";
        
        private string IMPLICIT_VARIANTS_Field = "true";
        
        private string UNICODE_TO_LOCALE_Field = "true";
        
        private string LOCALE_TO_UNICODE_Field = "true";
        
        private string IMAGEBASE_MULTIPLE_Field = "true";
        
        private string SUSPICIOUS_TYPECAST_Field = "true";
        
        private string PRIVATE_PROPACCESSOR_Field = "true";
        
        /// <summary>
        /// These three warning settings default to "false", unlike their neighbours.
        /// </summary>
        private string UNSAFE_TYPE_Field = "false";
        
        private string UNSAFE_CODE_Field = "false";
        
        private string UNSAFE_CAST_Field = "false";
        
        private string OPTION_TRUNCATED_Field = "true";
        
        private string WIDECHAR_REDUCED_Field = "true";
        
        private string DUPLICATES_IGNORED_Field = "true";
        
        private string UNIT_INIT_SEQ_Field = "true";
        
        private string LOCAL_PINVOKE_Field = "true";
        
        private string MESSAGE_DIRECTIVE_Field = "true";
        
        private string UNKNOWN_CUSTOM_ATTRIBUTE_Field = "true";
        
        private string TYPEINFO_IMPLICITLY_ADDED_Field = "true";
        
        private string RLINK_WARNING_Field = "true";
        
        private string IMPLICIT_STRING_CAST_Field = "true";
        
        private string IMPLICIT_STRING_CAST_LOSS_Field = "true";
        
        /// <summary>
        /// The explicit string-cast warnings default to "false", while the implicit ones just above
        /// default to "true".
        /// </summary>
        private string EXPLICIT_STRING_CAST_Field = "false";
        
        private string EXPLICIT_STRING_CAST_LOSS_Field = "false";
        
        private string CVT_WCHAR_TO_ACHAR_Field = "true";
        
        private string CVT_NARROWING_STRING_LOST_Field = "true";
        
        private string CVT_ACHAR_TO_WCHAR_Field = "true";
        
        private string CVT_WIDENING_STRING_LOST_Field = "true";
        
        private string NON_PORTABLE_TYPECAST_Field = "true";
        
        private string XML_WHITESPACE_NOT_ALLOWED_Field = "true";
        
        private string XML_UNKNOWN_ENTITY_Field = "true";
        
        private string XML_INVALID_NAME_START_Field = "true";
        
        private string XML_INVALID_NAME_Field = "true";
        
        private string XML_EXPECTED_CHARACTER_Field = "true";
        
        private string XML_CREF_NO_RESOLVE_Field = "true";
        
        private string XML_NO_PARM_Field = "true";
        
        private string XML_NO_MATCHING_PARM_Field = "true";
        
        /// <summary>
        /// The last group of warning settings all default to "false".
        /// </summary>
        private string IMMUTABLE_STRINGS_Field = "false";
        
        private string UNSAFE_VOID_POINTER_Field = "false";
        
        private string IMPLICIT_INTEGER_CAST_LOSS_Field = "false";
        
        private string IMPLICIT_CONVERSION_LOSS_Field = "false";
        
        private string COMBINING_SIGNED_UNSIGNED64_Field = "false";

        #region Properties



        /// <summary>
        /// The Output attribute makes MSBuild read this property after the task runs, so a target
        /// can capture the value with an Output element. The getter returns the stored array
        /// itself, not a copy.
        /// </summary>
        [Microsoft.Build.Framework.OutputAttribute()]
        public Microsoft.Build.Framework.ITaskItem[] DcuFiles {
            get {
                return this.DcuFiles_Field;
            }
            set {
                this.DcuFiles_Field = value;
            }
        }

        /// <summary>
        /// An output property like DcuFiles. Its value is only what has been assigned through the
        /// setter.
        /// </summary>
        [Microsoft.Build.Framework.OutputAttribute()]
        public Microsoft.Build.Framework.ITaskItem[] FinalOutput {
            get {
                return this.FinalOutput_Field;
            }
            set {
                this.FinalOutput_Field = value;
            }
        }

        [Microsoft.Build.Framework.OutputAttribute()]
        public Microsoft.Build.Framework.ITaskItem[] DcpFiles {
            get {
                return this.DcpFiles_Field;
            }
            set {
                this.DcpFiles_Field = value;
            }
        }

        [Microsoft.Build.Framework.OutputAttribute()]
        public Microsoft.Build.Framework.ITaskItem[] ObjFiles {
            get {
                return this.ObjFiles_Field;
            }
            set {
                this.ObjFiles_Field = value;
            }
        }

        [Microsoft.Build.Framework.OutputAttribute()]
        public Microsoft.Build.Framework.ITaskItem[] BpiFiles {
            get {
                return this.BpiFiles_Field;
            }
            set {
                this.BpiFiles_Field = value;
            }
        }

        [Microsoft.Build.Framework.OutputAttribute()]
        public Microsoft.Build.Framework.ITaskItem[] HppFiles {
            get {
                return this.HppFiles_Field;
            }
            set {
                this.HppFiles_Field = value;
            }
        }

        /// <summary>
        /// Serves as the input list when CompileForBCB is true. It also comes first in the merged
        /// list GetInputs builds, and it counts toward the non-empty check in
        /// CallHostObjectToExecute.
        /// </summary>
        public Microsoft.Build.Framework.ITaskItem[] Compile {
            get {
                return this.Compile_Field;
            }
            set {
                this.Compile_Field = value;
            }
        }

        /// <summary>
        /// Serves as the input list when CompileForBCB is false. CallHostObjectToExecute tests it
        /// first when deciding whether there is anything to compile.
        /// </summary>
        public Microsoft.Build.Framework.ITaskItem[] DelphiCompile {
            get {
                return this.DelphiCompile_Field;
            }
            set {
                this.DelphiCompile_Field = value;
            }
        }

        /// <summary>
        /// Read only in the fallback merge in GetInputs, where it comes after Compile and
        /// DelphiCompile.
        /// </summary>
        public Microsoft.Build.Framework.ITaskItem[] FileReference {
            get {
                return this.FileReference_Field;
            }
            set {
                this.FileReference_Field = value;
            }
        }

        /// <summary>
        /// Read only in the fallback merge in GetInputs, where it comes last.
        /// </summary>
        public Microsoft.Build.Framework.ITaskItem[] FormReference {
            get {
                return this.FormReference_Field;
            }
            set {
                this.FormReference_Field = value;
            }
        }

        
        /// <summary>
        /// Defaults to true through its backing field. Setting false from a project overrides that
        /// default.
        /// </summary>
        public bool Optimize {
            get {
                return this.Optimize_Field;
            }
            set {
                this.Optimize_Field = value;
            }
        }

        
        public bool GenerateStackFrames {
            get {
                return this.GenerateStackFrames_Field;
            }
            set {
                this.GenerateStackFrames_Field = value;
            }
        }

        
        /// <summary>
        /// Defaults to the text "on" and accepts any string without validation.
        /// </summary>
        public string Inlining {
            get {
                return this.Inlining_Field;
            }
            set {
                this.Inlining_Field = value;
            }
        }

        
        public string StringChecks {
            get {
                return this.StringChecks_Field;
            }
            set {
                this.StringChecks_Field = value;
            }
        }

        
        public bool PentiumSafeDivide {
            get {
                return this.PentiumSafeDivide_Field;
            }
            set {
                this.PentiumSafeDivide_Field = value;
            }
        }

        
        /// <summary>
        /// Held as text with the default "8". It is not checked against any set of allowed values
        /// here.
        /// </summary>
        public string Alignment {
            get {
                return this.Alignment_Field;
            }
            set {
                this.Alignment_Field = value;
            }
        }

        
        public string CodePage {
            get {
                return this.CodePage_Field;
            }
            set {
                this.CodePage_Field = value;
            }
        }

        
        public string MinimumEnumSize {
            get {
                return this.MinimumEnumSize_Field;
            }
            set {
                this.MinimumEnumSize_Field = value;
            }
        }

        
        public bool RunTimeTypeInfo {
            get {
                return this.RunTimeTypeInfo_Field;
            }
            set {
                this.RunTimeTypeInfo_Field = value;
            }
        }

        
        public bool StrictVarStrings {
            get {
                return this.StrictVarStrings_Field;
            }
            set {
                this.StrictVarStrings_Field = value;
            }
        }

        
        public bool FullBooleanEvaluations {
            get {
                return this.FullBooleanEvaluations_Field;
            }
            set {
                this.FullBooleanEvaluations_Field = value;
            }
        }

        
        public bool ExtendedSyntax {
            get {
                return this.ExtendedSyntax_Field;
            }
            set {
                this.ExtendedSyntax_Field = value;
            }
        }

        
        public bool TypedAtParameter {
            get {
                return this.TypedAtParameter_Field;
            }
            set {
                this.TypedAtParameter_Field = value;
            }
        }

        
        public bool OpenStringParams {
            get {
                return this.OpenStringParams_Field;
            }
            set {
                this.OpenStringParams_Field = value;
            }
        }

        
        public bool LongStrings {
            get {
                return this.LongStrings_Field;
            }
            set {
                this.LongStrings_Field = value;
            }
        }

        
        public bool WriteableConstants {
            get {
                return this.WriteableConstants_Field;
            }
            set {
                this.WriteableConstants_Field = value;
            }
        }

        
        public bool RangeChecking {
            get {
                return this.RangeChecking_Field;
            }
            set {
                this.RangeChecking_Field = value;
            }
        }

        
        public bool IOChecking {
            get {
                return this.IOChecking_Field;
            }
            set {
                this.IOChecking_Field = value;
            }
        }

        
        public bool IntegerOverflowCheck {
            get {
                return this.IntegerOverflowCheck_Field;
            }
            set {
                this.IntegerOverflowCheck_Field = value;
            }
        }

        
        /// <summary>
        /// Text default "2", the same as SymbolReferenceInfo. The two properties are independent.
        /// </summary>
        public string DebugInformation {
            get {
                return this.DebugInformation_Field;
            }
            set {
                this.DebugInformation_Field = value;
            }
        }

        
        public bool LocalDebugSymbols {
            get {
                return this.LocalDebugSymbols_Field;
            }
            set {
                this.LocalDebugSymbols_Field = value;
            }
        }

        
        public bool AssertionsAtRuntime {
            get {
                return this.AssertionsAtRuntime_Field;
            }
            set {
                this.AssertionsAtRuntime_Field = value;
            }
        }

        
        public string SymbolReferenceInfo {
            get {
                return this.SymbolReferenceInfo_Field;
            }
            set {
                this.SymbolReferenceInfo_Field = value;
            }
        }

        
        public bool ImportedDataReferences {
            get {
                return this.ImportedDataReferences_Field;
            }
            set {
                this.ImportedDataReferences_Field = value;
            }
        }

        
        public bool DebugDCUs {
            get {
                return this.DebugDCUs_Field;
            }
            set {
                this.DebugDCUs_Field = value;
            }
        }

        
        /// <summary>
        /// Null until set. No code in this class splits or checks the value.
        /// </summary>
        public string UsePackage {
            get {
                return this.UsePackage_Field;
            }
            set {
                this.UsePackage_Field = value;
            }
        }

        
        public bool GenerateOSXUniversalBinaryFile {
            get {
                return this.GenerateOSXUniversalBinaryFile_Field;
            }
            set {
                this.GenerateOSXUniversalBinaryFile_Field = value;
            }
        }

        public bool GenerateAndroidAppBundleFile {
            get {
                return this.GenerateAndroidAppBundleFile_Field;
            }
            set {
                this.GenerateAndroidAppBundleFile_Field = value;
            }
        }

        
        /// <summary>
        /// Appended unquoted at the end of the switch text whenever it is not null. It is passed
        /// through as given, so it must already be valid switch text, and an empty string adds
        /// nothing visible.
        /// </summary>
        public string AdditionalSwitches {
            get {
                return this.AdditionalSwitches_Field;
            }
            set {
                this.AdditionalSwitches_Field = value;
            }
        }

        
        public bool OutputXMLDocumentation {
            get {
                return this.OutputXMLDocumentation_Field;
            }
            set {
                this.OutputXMLDocumentation_Field = value;
            }
        }

        
        /// <summary>
        /// Null until set, and stored independently of OutputXMLDocumentation. Nothing here links
        /// the two.
        /// </summary>
        public string XmlOutput {
            get {
                return this.XmlOutput_Field;
            }
            set {
                this.XmlOutput_Field = value;
            }
        }

        
        public bool OutputDependencies {
            get {
                return this.OutputDependencies_Field;
            }
            set {
                this.OutputDependencies_Field = value;
            }
        }

        
        public bool NoConfig {
            get {
                return this.NoConfig_Field;
            }
            set {
                this.NoConfig_Field = value;
            }
        }

        
        public bool OldDosFileNames {
            get {
                return this.OldDosFileNames_Field;
            }
            set {
                this.OldDosFileNames_Field = value;
            }
        }

        
        public bool GeneratePICCode {
            get {
                return this.GeneratePICCode_Field;
            }
            set {
                this.GeneratePICCode_Field = value;
            }
        }

        
        public bool LegacyIFEND {
            get {
                return this.LegacyIFEND_Field;
            }
            set {
                this.LegacyIFEND_Field = value;
            }
        }

        
        public bool IncludeDCUsInUsesCompletion {
            get {
                return this.IncludeDCUsInUsesCompletion_Field;
            }
            set {
                this.IncludeDCUsInUsesCompletion_Field = value;
            }
        }

        
        public bool BuildAllUnits {
            get {
                return this.BuildAllUnits_Field;
            }
            set {
                this.BuildAllUnits_Field = value;
            }
        }

        
        /// <summary>
        /// Text default "0". It is stored only and not interpreted in this class.
        /// </summary>
        public string FindError {
            get {
                return this.FindError_Field;
            }
            set {
                this.FindError_Field = value;
            }
        }

        
        public bool MakeModifiedUnits {
            get {
                return this.MakeModifiedUnits_Field;
            }
            set {
                this.MakeModifiedUnits_Field = value;
            }
        }

        
        public bool Quiet {
            get {
                return this.Quiet_Field;
            }
            set {
                this.Quiet_Field = value;
            }
        }

        
        public bool OutputNeverBuildDcps {
            get {
                return this.OutputNeverBuildDcps_Field;
            }
            set {
                this.OutputNeverBuildDcps_Field = value;
            }
        }

        
        public bool SignAssembly {
            get {
                return this.SignAssembly_Field;
            }
            set {
                this.SignAssembly_Field = value;
            }
        }

        
        public bool DelaySign {
            get {
                return this.DelaySign_Field;
            }
            set {
                this.DelaySign_Field = value;
            }
        }

        
        public string KeyFile {
            get {
                return this.KeyFile_Field;
            }
            set {
                this.KeyFile_Field = value;
            }
        }

        
        public string KeyContainer {
            get {
                return this.KeyContainer_Field;
            }
            set {
                this.KeyContainer_Field = value;
            }
        }

        
        /// <summary>
        /// Forwarded unchanged as the last argument of DccCompile in the host-object path.
        /// </summary>
        public bool ClearUnitCache {
            get {
                return this.ClearUnitCache_Field;
            }
            set {
                this.ClearUnitCache_Field = value;
            }
        }

        
        public string OutputExt {
            get {
                return this.OutputExt_Field;
            }
            set {
                this.OutputExt_Field = value;
            }
        }

        
        public bool IgnoreCommandLine {
            get {
                return this.IgnoreCommandLine_Field;
            }
            set {
                this.IgnoreCommandLine_Field = value;
            }
        }

        
        public string UnitAlias {
            get {
                return this.UnitAlias_Field;
            }
            set {
                this.UnitAlias_Field = value;
            }
        }

        
        public bool UseMSBuildExternally {
            get {
                return this.UseMSBuildExternally_Field;
            }
            set {
                this.UseMSBuildExternally_Field = value;
            }
        }

        
        public bool ShowGeneralMessages {
            get {
                return this.ShowGeneralMessages_Field;
            }
            set {
                this.ShowGeneralMessages_Field = value;
            }
        }

        
        /// <summary>
        /// Defaults to an empty string, not null.
        /// </summary>
        public string CmdsFilename {
            get {
                return this.CmdsFilename_Field;
            }
            set {
                this.CmdsFilename_Field = value;
            }
        }

        
        /// <summary>
        /// Null until set. It holds whatever text the project supplies, with no splitting or
        /// validation here.
        /// </summary>
        public string Define {
            get {
                return this.Define_Field;
            }
            set {
                this.Define_Field = value;
            }
        }

        
        public string ExeOutput {
            get {
                return this.ExeOutput_Field;
            }
            set {
                this.ExeOutput_Field = value;
            }
        }

        
        public string IncludePath {
            get {
                return this.IncludePath_Field;
            }
            set {
                this.IncludePath_Field = value;
            }
        }

        
        public string BplOutput {
            get {
                return this.BplOutput_Field;
            }
            set {
                this.BplOutput_Field = value;
            }
        }

        
        public string DcpOutput {
            get {
                return this.DcpOutput_Field;
            }
            set {
                this.DcpOutput_Field = value;
            }
        }

        
        public string DcuOutput {
            get {
                return this.DcuOutput_Field;
            }
            set {
                this.DcuOutput_Field = value;
            }
        }

        
        public string Namespace {
            get {
                return this.Namespace_Field;
            }
            set {
                this.Namespace_Field = value;
            }
        }

        
        public string ObjPath {
            get {
                return this.ObjPath_Field;
            }
            set {
                this.ObjPath_Field = value;
            }
        }

        
        public string ResourcePath {
            get {
                return this.ResourcePath_Field;
            }
            set {
                this.ResourcePath_Field = value;
            }
        }

        
        public string UnitSearchPath {
            get {
                return this.UnitSearchPath_Field;
            }
            set {
                this.UnitSearchPath_Field = value;
            }
        }

        
        public string DefaultNamespace {
            get {
                return this.DefaultNamespace_Field;
            }
            set {
                this.DefaultNamespace_Field = value;
            }
        }

        
        public string SysLibRoot {
            get {
                return this.SysLibRoot_Field;
            }
            set {
                this.SysLibRoot_Field = value;
            }
        }

        
        public string FrameworkPath {
            get {
                return this.FrameworkPath_Field;
            }
            set {
                this.FrameworkPath_Field = value;
            }
        }

        
        public string Framework {
            get {
                return this.Framework_Field;
            }
            set {
                this.Framework_Field = value;
            }
        }

        
        public string LibraryPath {
            get {
                return this.LibraryPath_Field;
            }
            set {
                this.LibraryPath_Field = value;
            }
        }

        
        public string LinkerExecutable {
            get {
                return this.LinkerExecutable_Field;
            }
            set {
                this.LinkerExecutable_Field = value;
            }
        }

        
        public bool ConsoleTarget {
            get {
                return this.ConsoleTarget_Field;
            }
            set {
                this.ConsoleTarget_Field = value;
            }
        }

        
        public bool DebugInfoInExe {
            get {
                return this.DebugInfoInExe_Field;
            }
            set {
                this.DebugInfoInExe_Field = value;
            }
        }

        
        public bool DebugInfoInTds {
            get {
                return this.DebugInfoInTds_Field;
            }
            set {
                this.DebugInfoInTds_Field = value;
            }
        }

        
        public bool RemoteDebug {
            get {
                return this.RemoteDebug_Field;
            }
            set {
                this.RemoteDebug_Field = value;
            }
        }

        
        /// <summary>
        /// The value is stored as one comma-joined string. Setting it does not change MinStackSize
        /// or MaxStackSize, which are what the -$M switch uses.
        /// </summary>
        public string StackSize {
            get {
                return this.StackSize_Field;
            }
            set {
                this.StackSize_Field = value;
            }
        }

        
        /// <summary>
        /// Read by AddOptionString. If it differs from the metadata default, -$M is written with
        /// this value first.
        /// </summary>
        public string MinStackSize {
            get {
                return this.MinStackSize_Field;
            }
            set {
                this.MinStackSize_Field = value;
            }
        }

        
        /// <summary>
        /// Read by AddOptionString as the second value of -$M. Changing only this one still emits
        /// the switch with both values.
        /// </summary>
        public string MaxStackSize {
            get {
                return this.MaxStackSize_Field;
            }
            set {
                this.MaxStackSize_Field = value;
            }
        }

        
        /// <summary>
        /// Text default "400000". It is returned as stored, without conversion.
        /// </summary>
        public string ImageBase {
            get {
                return this.ImageBase_Field;
            }
            set {
                this.ImageBase_Field = value;
            }
        }

        
        public bool AllowUndefined {
            get {
                return this.AllowUndefined_Field;
            }
            set {
                this.AllowUndefined_Field = value;
            }
        }

        
        public string Description {
            get {
                return this.Description_Field;
            }
            set {
                this.Description_Field = value;
            }
        }

        
        public string ProgramExt {
            get {
                return this.ProgramExt_Field;
            }
            set {
                this.ProgramExt_Field = value;
            }
        }

        
        /// <summary>
        /// Text default "0". A separate MapFileARM property has its own default.
        /// </summary>
        public string MapFile {
            get {
                return this.MapFile_Field;
            }
            set {
                this.MapFile_Field = value;
            }
        }

        
        public string MapFileARM {
            get {
                return this.MapFileARM_Field;
            }
            set {
                this.MapFileARM_Field = value;
            }
        }

        
        public bool OutputDRCFile {
            get {
                return this.OutputDRCFile_Field;
            }
            set {
                this.OutputDRCFile_Field = value;
            }
        }

        
        public string BaseAddress {
            get {
                return this.BaseAddress_Field;
            }
            set {
                this.BaseAddress_Field = value;
            }
        }

        
        /// <summary>
        /// These PE values are stored as text and not range-checked here.
        /// </summary>
        public string PEFlags {
            get {
                return this.PEFlags_Field;
            }
            set {
                this.PEFlags_Field = value;
            }
        }

        
        public string PEOptFlags {
            get {
                return this.PEOptFlags_Field;
            }
            set {
                this.PEOptFlags_Field = value;
            }
        }

        
        /// <summary>
        /// Default "6.0". It is the same initial text as PESubSysVersion but held separately.
        /// </summary>
        public string PEOSVersion {
            get {
                return this.PEOSVersion_Field;
            }
            set {
                this.PEOSVersion_Field = value;
            }
        }

        
        public string PESubSysVersion {
            get {
                return this.PESubSysVersion_Field;
            }
            set {
                this.PESubSysVersion_Field = value;
            }
        }

        
        public string PEUserVersion {
            get {
                return this.PEUserVersion_Field;
            }
            set {
                this.PEUserVersion_Field = value;
            }
        }

        
        /// <summary>
        /// This and the next three flags default to true, while LargeAddressAware defaults to
        /// false.
        /// </summary>
        public bool TSAware {
            get {
                return this.TSAware_Field;
            }
            set {
                this.TSAware_Field = value;
            }
        }

        
        public bool NXCompat {
            get {
                return this.NXCompat_Field;
            }
            set {
                this.NXCompat_Field = value;
            }
        }

        
        public bool HighEntropyVa {
            get {
                return this.HighEntropyVa_Field;
            }
            set {
                this.HighEntropyVa_Field = value;
            }
        }

        
        public bool DynamicBase {
            get {
                return this.DynamicBase_Field;
            }
            set {
                this.DynamicBase_Field = value;
            }
        }

        
        public bool LargeAddressAware {
            get {
                return this.LargeAddressAware_Field;
            }
            set {
                this.LargeAddressAware_Field = value;
            }
        }

        
        /// <summary>
        /// Default "11.0". It is held separately from the macOS minimums, which have their own
        /// defaults.
        /// </summary>
        public string iOSMinimumVersion {
            get {
                return this.iOSMinimumVersion_Field;
            }
            set {
                this.iOSMinimumVersion_Field = value;
            }
        }

        
        public string macOSMinimumVersion {
            get {
                return this.macOSMinimumVersion_Field;
            }
            set {
                this.macOSMinimumVersion_Field = value;
            }
        }

        
        public string macOSArmMinimumVersion {
            get {
                return this.macOSArmMinimumVersion_Field;
            }
            set {
                this.macOSArmMinimumVersion_Field = value;
            }
        }

        
        public string LinkerOptions {
            get {
                return this.LinkerOptions_Field;
            }
            set {
                this.LinkerOptions_Field = value;
            }
        }

        
        public bool RemoveTmpLnkFile {
            get {
                return this.RemoveTmpLnkFile_Field;
            }
            set {
                this.RemoveTmpLnkFile_Field = value;
            }
        }

        
        public bool HppOutputARM {
            get {
                return this.HppOutputARM_Field;
            }
            set {
                this.HppOutputARM_Field = value;
            }
        }

        
        /// <summary>
        /// Default is the text "None". Any other string is stored as given.
        /// </summary>
        public string CBuilderOutput {
            get {
                return this.CBuilderOutput_Field;
            }
            set {
                this.CBuilderOutput_Field = value;
            }
        }

        
        public bool LegacyCppHeaders {
            get {
                return this.LegacyCppHeaders_Field;
            }
            set {
                this.LegacyCppHeaders_Field = value;
            }
        }

        
        public string BpiOutput {
            get {
                return this.BpiOutput_Field;
            }
            set {
                this.BpiOutput_Field = value;
            }
        }

        
        public string HppOutput {
            get {
                return this.HppOutput_Field;
            }
            set {
                this.HppOutput_Field = value;
            }
        }

        
        public string ObjOutput {
            get {
                return this.ObjOutput_Field;
            }
            set {
                this.ObjOutput_Field = value;
            }
        }

        
        /// <summary>
        /// Defaults to true, and unlike Warnings it is a bool.
        /// </summary>
        public bool Hints {
            get {
                return this.Hints_Field;
            }
            set {
                this.Hints_Field = value;
            }
        }

		/// <summary>
		/// A string-typed master setting with default "true". It is stored apart from the
		/// per-warning properties that follow, and none of them reads it.
		/// </summary>
		public string Warnings {
			get {
				return this.Warnings_Field;
			}
			set {
				this.Warnings_Field = value;
			}
        }

        /// <summary>
        /// Each warning property from here to the end stores text and returns it unchanged. Its
        /// default is whatever its backing field initializer holds.
        /// </summary>
        public string SYMBOL_DEPRECATED {
            get {
                return this.SYMBOL_DEPRECATED_Field;
            }
            set {
                this.SYMBOL_DEPRECATED_Field = value;
            }
        }

        public string SYMBOL_LIBRARY {
            get {
                return this.SYMBOL_LIBRARY_Field;
            }
            set {
                this.SYMBOL_LIBRARY_Field = value;
            }
        }

        public string SYMBOL_PLATFORM {
            get {
                return this.SYMBOL_PLATFORM_Field;
            }
            set {
                this.SYMBOL_PLATFORM_Field = value;
            }
        }

        public string SYMBOL_EXPERIMENTAL {
            get {
                return this.SYMBOL_EXPERIMENTAL_Field;
            }
            set {
                this.SYMBOL_EXPERIMENTAL_Field = value;
            }
        }

        public string UNIT_LIBRARY {
            get {
                return this.UNIT_LIBRARY_Field;
            }
            set {
                this.UNIT_LIBRARY_Field = value;
            }
        }

        public string UNIT_PLATFORM {
            get {
                return this.UNIT_PLATFORM_Field;
            }
            set {
                this.UNIT_PLATFORM_Field = value;
            }
        }

        public string UNIT_DEPRECATED {
            get {
                return this.UNIT_DEPRECATED_Field;
            }
            set {
                this.UNIT_DEPRECATED_Field = value;
            }
        }

        public string UNIT_EXPERIMENTAL {
            get {
                return this.UNIT_EXPERIMENTAL_Field;
            }
            set {
                this.UNIT_EXPERIMENTAL_Field = value;
            }
        }

        public string HRESULT_COMPAT {
            get {
                return this.HRESULT_COMPAT_Field;
            }
            set {
                this.HRESULT_COMPAT_Field = value;
            }
        }

        public string HIDING_MEMBER {
            get {
                return this.HIDING_MEMBER_Field;
            }
            set {
                this.HIDING_MEMBER_Field = value;
            }
        }

        public string HIDDEN_VIRTUAL {
            get {
                return this.HIDDEN_VIRTUAL_Field;
            }
            set {
                this.HIDDEN_VIRTUAL_Field = value;
            }
        }

        /// <summary>
        /// Default "true", like most warning settings.
        /// </summary>
        public string GARBAGE {
            get {
                return this.GARBAGE_Field;
            }
            set {
                this.GARBAGE_Field = value;
            }
        }

        public string BOUNDS_ERROR {
            get {
                return this.BOUNDS_ERROR_Field;
            }
            set {
                this.BOUNDS_ERROR_Field = value;
            }
        }

        public string ZERO_NIL_COMPAT {
            get {
                return this.ZERO_NIL_COMPAT_Field;
            }
            set {
                this.ZERO_NIL_COMPAT_Field = value;
            }
        }

        public string STRING_CONST_TRUNCED {
            get {
                return this.STRING_CONST_TRUNCED_Field;
            }
            set {
                this.STRING_CONST_TRUNCED_Field = value;
            }
        }

        public string FOR_LOOP_VAR_VARPAR {
            get {
                return this.FOR_LOOP_VAR_VARPAR_Field;
            }
            set {
                this.FOR_LOOP_VAR_VARPAR_Field = value;
            }
        }

        public string TYPED_CONST_VARPAR {
            get {
                return this.TYPED_CONST_VARPAR_Field;
            }
            set {
                this.TYPED_CONST_VARPAR_Field = value;
            }
        }

        public string ASG_TO_TYPED_CONST {
            get {
                return this.ASG_TO_TYPED_CONST_Field;
            }
            set {
                this.ASG_TO_TYPED_CONST_Field = value;
            }
        }

        public string CASE_LABEL_RANGE {
            get {
                return this.CASE_LABEL_RANGE_Field;
            }
            set {
                this.CASE_LABEL_RANGE_Field = value;
            }
        }

        public string FOR_VARIABLE {
            get {
                return this.FOR_VARIABLE_Field;
            }
            set {
                this.FOR_VARIABLE_Field = value;
            }
        }

        public string CONSTRUCTING_ABSTRACT {
            get {
                return this.CONSTRUCTING_ABSTRACT_Field;
            }
            set {
                this.CONSTRUCTING_ABSTRACT_Field = value;
            }
        }

        public string COMPARISON_FALSE {
            get {
                return this.COMPARISON_FALSE_Field;
            }
            set {
                this.COMPARISON_FALSE_Field = value;
            }
        }

        public string COMPARISON_TRUE {
            get {
                return this.COMPARISON_TRUE_Field;
            }
            set {
                this.COMPARISON_TRUE_Field = value;
            }
        }

        public string COMPARING_SIGNED_UNSIGNED {
            get {
                return this.COMPARING_SIGNED_UNSIGNED_Field;
            }
            set {
                this.COMPARING_SIGNED_UNSIGNED_Field = value;
            }
        }

        public string COMBINING_SIGNED_UNSIGNED {
            get {
                return this.COMBINING_SIGNED_UNSIGNED_Field;
            }
            set {
                this.COMBINING_SIGNED_UNSIGNED_Field = value;
            }
        }

        public string UNSUPPORTED_CONSTRUCT {
            get {
                return this.UNSUPPORTED_CONSTRUCT_Field;
            }
            set {
                this.UNSUPPORTED_CONSTRUCT_Field = value;
            }
        }

        public string FILE_OPEN {
            get {
                return this.FILE_OPEN_Field;
            }
            set {
                this.FILE_OPEN_Field = value;
            }
        }

        public string FILE_OPEN_UNITSRC {
            get {
                return this.FILE_OPEN_UNITSRC_Field;
            }
            set {
                this.FILE_OPEN_UNITSRC_Field = value;
            }
        }

        public string BAD_GLOBAL_SYMBOL {
            get {
                return this.BAD_GLOBAL_SYMBOL_Field;
            }
            set {
                this.BAD_GLOBAL_SYMBOL_Field = value;
            }
        }

        public string DUPLICATE_CTOR_DTOR {
            get {
                return this.DUPLICATE_CTOR_DTOR_Field;
            }
            set {
                this.DUPLICATE_CTOR_DTOR_Field = value;
            }
        }

        public string INVALID_DIRECTIVE {
            get {
                return this.INVALID_DIRECTIVE_Field;
            }
            set {
                this.INVALID_DIRECTIVE_Field = value;
            }
        }

        public string PACKAGE_NO_LINK {
            get {
                return this.PACKAGE_NO_LINK_Field;
            }
            set {
                this.PACKAGE_NO_LINK_Field = value;
            }
        }

        public string PACKAGED_THREADVAR {
            get {
                return this.PACKAGED_THREADVAR_Field;
            }
            set {
                this.PACKAGED_THREADVAR_Field = value;
            }
        }

        public string IMPLICIT_IMPORT {
            get {
                return this.IMPLICIT_IMPORT_Field;
            }
            set {
                this.IMPLICIT_IMPORT_Field = value;
            }
        }

        public string HPPEMIT_IGNORED {
            get {
                return this.HPPEMIT_IGNORED_Field;
            }
            set {
                this.HPPEMIT_IGNORED_Field = value;
            }
        }

        public string NO_RETVAL {
            get {
                return this.NO_RETVAL_Field;
            }
            set {
                this.NO_RETVAL_Field = value;
            }
        }

        public string USE_BEFORE_DEF {
            get {
                return this.USE_BEFORE_DEF_Field;
            }
            set {
                this.USE_BEFORE_DEF_Field = value;
            }
        }

        public string FOR_LOOP_VAR_UNDEF {
            get {
                return this.FOR_LOOP_VAR_UNDEF_Field;
            }
            set {
                this.FOR_LOOP_VAR_UNDEF_Field = value;
            }
        }

        public string UNIT_NAME_MISMATCH {
            get {
                return this.UNIT_NAME_MISMATCH_Field;
            }
            set {
                this.UNIT_NAME_MISMATCH_Field = value;
            }
        }

        public string NO_CFG_FILE_FOUND {
            get {
                return this.NO_CFG_FILE_FOUND_Field;
            }
            set {
                this.NO_CFG_FILE_FOUND_Field = value;
            }
        }

        public string IMPLICIT_VARIANTS {
            get {
                return this.IMPLICIT_VARIANTS_Field;
            }
            set {
                this.IMPLICIT_VARIANTS_Field = value;
            }
        }

        public string UNICODE_TO_LOCALE {
            get {
                return this.UNICODE_TO_LOCALE_Field;
            }
            set {
                this.UNICODE_TO_LOCALE_Field = value;
            }
        }

        public string LOCALE_TO_UNICODE {
            get {
                return this.LOCALE_TO_UNICODE_Field;
            }
            set {
                this.LOCALE_TO_UNICODE_Field = value;
            }
        }

        public string IMAGEBASE_MULTIPLE {
            get {
                return this.IMAGEBASE_MULTIPLE_Field;
            }
            set {
                this.IMAGEBASE_MULTIPLE_Field = value;
            }
        }

        public string SUSPICIOUS_TYPECAST {
            get {
                return this.SUSPICIOUS_TYPECAST_Field;
            }
            set {
                this.SUSPICIOUS_TYPECAST_Field = value;
            }
        }

        public string PRIVATE_PROPACCESSOR {
            get {
                return this.PRIVATE_PROPACCESSOR_Field;
            }
            set {
                this.PRIVATE_PROPACCESSOR_Field = value;
            }
        }

        /// <summary>
        /// One of the three UNSAFE settings whose default is "false".
        /// </summary>
        public string UNSAFE_TYPE {
            get {
                return this.UNSAFE_TYPE_Field;
            }
            set {
                this.UNSAFE_TYPE_Field = value;
            }
        }

        public string UNSAFE_CODE {
            get {
                return this.UNSAFE_CODE_Field;
            }
            set {
                this.UNSAFE_CODE_Field = value;
            }
        }

        public string UNSAFE_CAST {
            get {
                return this.UNSAFE_CAST_Field;
            }
            set {
                this.UNSAFE_CAST_Field = value;
            }
        }

        public string OPTION_TRUNCATED {
            get {
                return this.OPTION_TRUNCATED_Field;
            }
            set {
                this.OPTION_TRUNCATED_Field = value;
            }
        }

        public string WIDECHAR_REDUCED {
            get {
                return this.WIDECHAR_REDUCED_Field;
            }
            set {
                this.WIDECHAR_REDUCED_Field = value;
            }
        }

        public string DUPLICATES_IGNORED {
            get {
                return this.DUPLICATES_IGNORED_Field;
            }
            set {
                this.DUPLICATES_IGNORED_Field = value;
            }
        }

        public string UNIT_INIT_SEQ {
            get {
                return this.UNIT_INIT_SEQ_Field;
            }
            set {
                this.UNIT_INIT_SEQ_Field = value;
            }
        }

        public string LOCAL_PINVOKE {
            get {
                return this.LOCAL_PINVOKE_Field;
            }
            set {
                this.LOCAL_PINVOKE_Field = value;
            }
        }

        public string MESSAGE_DIRECTIVE {
            get {
                return this.MESSAGE_DIRECTIVE_Field;
            }
            set {
                this.MESSAGE_DIRECTIVE_Field = value;
            }
        }

        public string UNKNOWN_CUSTOM_ATTRIBUTE {
            get {
                return this.UNKNOWN_CUSTOM_ATTRIBUTE_Field;
            }
            set {
                this.UNKNOWN_CUSTOM_ATTRIBUTE_Field = value;
            }
        }

        public string TYPEINFO_IMPLICITLY_ADDED {
            get {
                return this.TYPEINFO_IMPLICITLY_ADDED_Field;
            }
            set {
                this.TYPEINFO_IMPLICITLY_ADDED_Field = value;
            }
        }

        public string RLINK_WARNING {
            get {
                return this.RLINK_WARNING_Field;
            }
            set {
                this.RLINK_WARNING_Field = value;
            }
        }

        public string IMPLICIT_STRING_CAST {
            get {
                return this.IMPLICIT_STRING_CAST_Field;
            }
            set {
                this.IMPLICIT_STRING_CAST_Field = value;
            }
        }

        public string IMPLICIT_STRING_CAST_LOSS {
            get {
                return this.IMPLICIT_STRING_CAST_LOSS_Field;
            }
            set {
                this.IMPLICIT_STRING_CAST_LOSS_Field = value;
            }
        }

        /// <summary>
        /// Defaults to "false", while IMPLICIT_STRING_CAST above defaults to "true".
        /// </summary>
        public string EXPLICIT_STRING_CAST {
            get {
                return this.EXPLICIT_STRING_CAST_Field;
            }
            set {
                this.EXPLICIT_STRING_CAST_Field = value;
            }
        }

        public string EXPLICIT_STRING_CAST_LOSS {
            get {
                return this.EXPLICIT_STRING_CAST_LOSS_Field;
            }
            set {
                this.EXPLICIT_STRING_CAST_LOSS_Field = value;
            }
        }

        public string CVT_WCHAR_TO_ACHAR {
            get {
                return this.CVT_WCHAR_TO_ACHAR_Field;
            }
            set {
                this.CVT_WCHAR_TO_ACHAR_Field = value;
            }
        }

        public string CVT_NARROWING_STRING_LOST {
            get {
                return this.CVT_NARROWING_STRING_LOST_Field;
            }
            set {
                this.CVT_NARROWING_STRING_LOST_Field = value;
            }
        }

        public string CVT_ACHAR_TO_WCHAR {
            get {
                return this.CVT_ACHAR_TO_WCHAR_Field;
            }
            set {
                this.CVT_ACHAR_TO_WCHAR_Field = value;
            }
        }

        public string CVT_WIDENING_STRING_LOST {
            get {
                return this.CVT_WIDENING_STRING_LOST_Field;
            }
            set {
                this.CVT_WIDENING_STRING_LOST_Field = value;
            }
        }

        public string NON_PORTABLE_TYPECAST {
            get {
                return this.NON_PORTABLE_TYPECAST_Field;
            }
            set {
                this.NON_PORTABLE_TYPECAST_Field = value;
            }
        }

        public string XML_WHITESPACE_NOT_ALLOWED {
            get {
                return this.XML_WHITESPACE_NOT_ALLOWED_Field;
            }
            set {
                this.XML_WHITESPACE_NOT_ALLOWED_Field = value;
            }
        }

        public string XML_UNKNOWN_ENTITY {
            get {
                return this.XML_UNKNOWN_ENTITY_Field;
            }
            set {
                this.XML_UNKNOWN_ENTITY_Field = value;
            }
        }

        public string XML_INVALID_NAME_START {
            get {
                return this.XML_INVALID_NAME_START_Field;
            }
            set {
                this.XML_INVALID_NAME_START_Field = value;
            }
        }

        public string XML_INVALID_NAME {
            get {
                return this.XML_INVALID_NAME_Field;
            }
            set {
                this.XML_INVALID_NAME_Field = value;
            }
        }

        public string XML_EXPECTED_CHARACTER {
            get {
                return this.XML_EXPECTED_CHARACTER_Field;
            }
            set {
                this.XML_EXPECTED_CHARACTER_Field = value;
            }
        }

        public string XML_CREF_NO_RESOLVE {
            get {
                return this.XML_CREF_NO_RESOLVE_Field;
            }
            set {
                this.XML_CREF_NO_RESOLVE_Field = value;
            }
        }

        public string XML_NO_PARM {
            get {
                return this.XML_NO_PARM_Field;
            }
            set {
                this.XML_NO_PARM_Field = value;
            }
        }

        public string XML_NO_MATCHING_PARM {
            get {
                return this.XML_NO_MATCHING_PARM_Field;
            }
            set {
                this.XML_NO_MATCHING_PARM_Field = value;
            }
        }

        /// <summary>
        /// The first of the final five settings, all of which default to "false".
        /// </summary>
        public string IMMUTABLE_STRINGS {
            get {
                return this.IMMUTABLE_STRINGS_Field;
            }
            set {
                this.IMMUTABLE_STRINGS_Field = value;
            }
        }

        public string UNSAFE_VOID_POINTER {
            get {
                return this.UNSAFE_VOID_POINTER_Field;
            }
            set {
                this.UNSAFE_VOID_POINTER_Field = value;
            }
        }

        public string IMPLICIT_INTEGER_CAST_LOSS {
            get {
                return this.IMPLICIT_INTEGER_CAST_LOSS_Field;
            }
            set {
                this.IMPLICIT_INTEGER_CAST_LOSS_Field = value;
            }
        }

        public string IMPLICIT_CONVERSION_LOSS {
            get {
                return this.IMPLICIT_CONVERSION_LOSS_Field;
            }
            set {
                this.IMPLICIT_CONVERSION_LOSS_Field = value;
            }
        }

        /// <summary>
        /// Defaults to "false", independently of COMBINING_SIGNED_UNSIGNED, which defaults to
        /// "true".
        /// </summary>
        public string COMBINING_SIGNED_UNSIGNED64 {
            get {
                return this.COMBINING_SIGNED_UNSIGNED64_Field;
            }
            set {
                this.COMBINING_SIGNED_UNSIGNED64_Field = value;
            }
        }
        #endregion
		
    }
}
