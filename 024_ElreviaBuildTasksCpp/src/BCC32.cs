/*
 * Wraps a C/C++ compiler run as an MSBuild tool task. Settings arrive as properties and are turned
 * into switches, which either go to a per-platform compiler executable or are handed to an IDE
 * host object as two strings, one of options and one of files. BeforeGetCommandLine first rewrites
 * a few properties for precompiled-header injection and single-file assembly output.
 * AddOptionString then emits switches in a fixed order, and InitializeHostObject picks host or
 * external tool. On the host path, the host can ask for a TASM32 run on the produced .asm file.
 * ResolveOutputs derives ObjFiles from Compile, OutputFilename, OutputDir and the platform's
 * object extension.
 */
namespace Elrevia.Build.Tasks.Cpp
{
    #region Using
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;
    using Elrevia.Build.Tasks.Shared;
    using Microsoft.Build.Framework;
    using Microsoft.Build.Utilities;
    using Elrevia.Build.Tasks.Common;
    using Elrevia.Build.Tasks;
    #endregion

    /// <summary>
    /// Holds every compiler setting as a property backed by a private field. A few overridden hooks
    /// read a small subset of these settings to shape the command line, choose the executable and
    /// name the outputs. An instance is configured by MSBuild property assignment before it runs,
    /// and nothing here resets state between runs.
    /// </summary>
    public class BCC32
        : BaseTask
    {
        /// <summary>
        /// Public, static and mutable, so assigning it changes ToolName for every instance in the
        /// process, and it changes DisplayName whenever the platform has no entry in the display
        /// map.
        /// </summary>
        public static string TaskName = "bcc32";
        /// <summary>
        /// Static and public like TaskName, so it is shared by all instances rather than held per
        /// task.
        /// </summary>
        public static string MetadataLocation = "bcc32task.xml";
        /// <summary>
        /// Read only by InitializeHostObject. When it is true, the external executable runs even if
        /// a usable host object is present. It is written only through RunOutOfProcess and starts
        /// false, so the host path is the default whenever a host exists.
        /// </summary>
        private bool outOfProcess = false;

        /// <summary>
        /// The fields from here down to the next blank line have no initialiser, so each starts at
        /// its C# default: false for bool, and null for string and item arrays. A null string makes
        /// the AppendSwitchIfNotNull calls in AddOptionString add nothing, and the null checks in
        /// BeforeGetCommandLine treat it as unset.
        /// </summary>
        private ITaskItem[] Compile_Field;
        /// <summary>
        /// Filled by ResolveObjFilesOutput, which replaces the whole array on each call instead of
        /// appending to it.
        /// </summary>
        private ITaskItem[] ObjFiles_Field;
        private ITaskItem[] PrecompiledHeaderFile_Field;
        private string Defines_Field;
        private string Undefines_Field;
        private string TargetOutputDir_Field;
        private string OutputDir_Field;
        private string SysRoot_Field;
        private string IWithSysRoot_Field;
        private string IDirAfter_Field;
        private string IncludePath_Field;
        private string SysIncludePath_Field;
        private string SystemIncludePath_Field;
        private string FrameworkRoot_Field;
        private bool AddProjectDirToIncludePath_Field;
        private bool DebugLineNumbers_Field;
        private bool SourceDebuggingOn_Field;
        private bool CodeView4DebugInfo_Field;
        private bool AllCodeguardOptions_Field;
        private bool MonitorInlinePtrAccess_Field;
        private bool MonitorGlobalAndStackData_Field;
        private bool MonitorThis_Field;
        private bool NoCommon_Field;
        private bool UseSplitDWARF_Field;
        private string DwoOutput_Field;
        private bool DisableCPPAccesControls_Field;
        private bool DisableRttiGenerationInfo_Field;
        private bool EnableCPPExceptions_Field;
        private bool DisableFramePtrElimOpt_Field;
        private bool DisableSpellChecking_Field;
        private string PredefineMacro_Field;
        private bool SuppressBanner_Field;
        private bool ExtendedErrorInfo_Field;
        private bool IntegerTypeEnums_Field;
        private bool ShortEnum_Field;
        private bool StackFrames_Field;
        private bool CPPCompileAlways_Field;
        private bool EnableBatchCompilation_Field;
        private bool StopBatchAfterFirstError_Field;
        private bool NoLink_Field;
        private bool HonorMemPtrPrecision_Field;
        private bool GlobalDestructorCount_Field;
        private bool NoDllOrMTDestructorCleanup_Field;
        private bool FastExceptionPrologs_Field;
        private bool ExceptionLocationInfo_Field;
        private bool SlowExceptionEpilogues_Field;
        private bool HideExceptionVars_Field;
        private bool MergeDuplicateStrings_Field;
        private bool StringsInReadOnlyDataSeg_Field;
        private bool StringsInWriteableDataSeg_Field;
        private bool CorrectFDIVFlaw_Field;
        private bool NestedComments_Field;
        private bool AsmToObj_Field;
        private string Assembler_Field;
        private string AssemblerOptions_Field;
        private bool CompileToAssembly_Field;
        private string CompileToAssemblyOutputFilename_Field;
        private string UserSuppliedOptions_Field;
        private bool GenerateOSXUniversalBinaryFile_Field;
        private bool GenerateAndroidAppBundleFile_Field;
        private string EnableCodePaging_Field;
        private string ExecutionCharacterSet_Field;
        private bool DefaultCharUnsigned_Field;
        private bool LinkWithDynamicRTL_Field;
        private bool GenerateConsoleApp_Field;
        private bool GeneratePackage_Field;
        private bool GenerateDLL_Field;
        private bool GenerateMultithreaded_Field;
        private bool GenerateUnicode_Field;
        private bool GenerateWindowsApp_Field;
        private bool DontMangleCCInSymbolNames_Field;
        private bool BackwardCompatibility_Field;
        private bool AllowNonConstCalls_Field;
        private bool OldOverloadRules_Field;
        private bool NonConstRefBinding_Field;
        private bool StringLiteralsNonConst_Field;
        private bool OldUsingRules_Field;
        private bool OldRefTypes_Field;
        private bool OldTernaryOperators_Field;
        private bool OldForStatementScoping_Field;
        private bool DisableDigraphScanner_Field;
        private bool DOSHeaderSearchAlgorithm_Field;
        private bool NewOperatorNames_Field;
        private bool AllCompatibilityFlags_Field;
        private bool ReverseOrderForMultiCharConst_Field;
        private bool NativeCodeForMultiByte_Field;
        private bool VCCompatibility_Field;
        private bool OldElreviaClassLayout_Field;
        private bool OldStyleVirdef_Field;
        private bool OldStyleClassArgs_Field;
        private bool OldStyleTemplateSpec_Field;
        private bool ExplicitSpecializationAsMemberFunc_Field;
        private bool ConstructorDisplacements_Field;
        private bool PushThisFirst_Field;
        private bool VTablePtrAtFront_Field;
        private bool SlowVirtualBasePtrs_Field;
        private bool ZeroLengthEmptyMemberFuncs_Field;
        private bool ZeroLengthEmptyBaseClass_Field;
        /// <summary>
        /// Read by AddOptionString only when PCHUsage is not "None", and then only when it is
        /// non-null, to produce "-H=" followed by the name.
        /// </summary>
        private string PCHName_Field;
        private string PCHName_Clang_Field;
        /// <summary>
        /// When non-empty and PreventPCHInjection is false, BeforeGetCommandLine copies this value
        /// into IncludeContentsOfHeaders_Field and StopPCHAfter_Field through their properties.
        /// </summary>
        private string PCHInject_Field;
        private bool PreventPCHInjection_Field;
        private bool ExternalTypeFilesClang_Field;
        private string IncludeContentsOfHeaders_Field;
        private bool PCHCache_Field;
        private string StopPCHAfter_Field;
        private string ReplaceHeaderName_Field;
        private bool UTF8Output_Field;
        /// <summary>
        /// Set by the project or by BeforeGetCommandLine's assembly branch. ResolveObjFilesOutput
        /// and TasmCompile both read it, so its value at resolve time decides the reported output
        /// and the .asm that TASM32 consumes.
        /// </summary>
        private string OutputFilename_Field;
        private string DependencyFile_Field;
        private string DependencyFileTarget_Field;
        private bool DependencyIncDepHeaders_Field;
        private bool NoAutodependency_Field;
        private bool IgnoreSystemHeaders_Field;
        private bool DontUnderscoreExportedSymbolNames_Field;
        private bool OutputBrowserInfo_Field;
        private bool WarningIsError_Field;
        private bool AllWarnings_Field;
        private bool DisableWarnings_Field;
        private bool wamb_Field;
        private bool wamp_Field;
        private bool wasm_Field;
        private bool wbbf_Field;
        private bool wcln_Field;
        private bool wdef_Field;
        private bool winl_Field;
        private bool wnak_Field;
        private bool wnod_Field;
        private bool wpin_Field;
        private bool wsig_Field;
        private bool wstu_Field;
        private bool wstv_Field;
        private bool wucp_Field;
        private bool wuse_Field;
        private bool wprc_Field;
        private bool wstl_Field;
        private bool wexc_Field;
        private bool wimp_Field;
        private bool wntn_Field;
        private bool wpad_Field;
        private bool wiac_Field;
        private bool wbcx_Field;
        private bool wpun_Field;
        private bool OptimizeForSize_Field;
        private bool OptimizeForSizeIgnoreSpeed_Field;
        private bool DisableOptimizations_Field;
        private bool OptimizeForSpeed_Field;
        private bool OptimizeMaximum_Field;
        private bool SelectedOptimizations_Field;
        private bool OptimizeJumps_Field;
        private bool PentiumInstructionScheduling_Field;
        private bool EliminateDeadStore_Field;
        private bool EliminateDuplicateExpressions_Field;
        private bool ExpandIntrinsics_Field;
        private bool LoopInductionReduction_Field;
        private bool OptimizeVariables_Field;
        private bool GenerateInOutFiles_Field;
        private bool GenerateLSPLog_Field;
        private bool EnableLSPIndexingOnChange_Field;

        /// <summary>
        /// From here on, fields start with explicit values instead of the C# defaults. Changing one
        /// of these initialisers changes what a project gets when it leaves the matching property
        /// unset. Several numeric-looking settings are kept as strings and passed along unparsed.
        /// </summary>
        private string WindowsVersionDefines_Field = "Unspecified";
        private string InternalDefines_Field;
        private bool InlineFunctionExpansion_Field = true; // Elrevia Default ON
        private string CodeguardDebugLevel_Field = "None";
        /// <summary>
        /// Has no access modifier, so C# makes it private like its neighbours. It is still exposed
        /// through the public UseClassicCompiler property.
        /// </summary>
        bool UseClassicCompiler_Field = true;
        /// <summary>
        /// Kept as the string "0" rather than an int. Nothing in this class parses it, so any text
        /// a project assigns is stored unchanged.
        /// </summary>
        private string SetErrorLimit_Field = "0";
        private bool IntegerSizedEnums_Field = true;
        private string InstructionSet_Field = "3";
        private string DataAlignment_Field = "QWord";
        private string CallingConvention_Field = "C";
        private string UseRegisterVariables_Field = "Always";
        private string LanguageCompliance_Field = "Elrevia";
        private string StopBatchAfterWarnings_Field = "255";
        private string StopBatchAfterErrors_Field = "1";
        private bool AutoDepCheck_Field = true;
        private string TargetCPU_Field = "cortex-a8";
        private string VirtualTables_Field = "Smart";
        private string TemplateGeneration_Field = "Default";
        private string MemberPtrKind_Field = "Default";
        private bool EnableRTTI_Field = true;
        private bool EnableExceptionHandling_Field = true;
        private bool DestructorCleanup_Field = true;
        private bool FastFloatingPoint_Field = true;
        private bool QuietFloatingPoint_Field = true;
        private bool RequireMathFuncErrorNumber_Field = true;
        private string MaxIdentifierLength_Field = "250";
        private string SaveMem_Field = "";
        private bool GlobalFuncsInOwnSegment_Field = true;
        private bool MSHeaderSearchAlgorithm_Field = true;
        /// <summary>
        /// Drives the PCH branch of AddOptionString. With this default the branch adds "-H=" when
        /// PCHName is set, then "-H" or "-Hu" depending on Kibitzing(). "UseDontGenerate" always
        /// adds "-Hu", and "None" skips every PCH switch.
        /// </summary>
        private string PCHUsage_Field = "GenerateAndUse";
        private bool PCHWithExternalTypeFiles_Field = true;
        private bool SmartPCHCache_Field = true;
        private bool UnderscoreSymbolNames_Field = true;
        /// <summary>
        /// The warning flags that follow all start true, unlike the earlier group of w-named
        /// fields, which start false. The split therefore decides the starting value of each flag
        /// when a project leaves it unset.
        /// </summary>
        private bool SelectedWarnings_Field = true;
        private bool wasc_Field = true;
        private bool waus_Field = true;
        private bool wbei_Field = true;
        private bool wbig_Field = true;
        private bool wccc_Field = true;
        private bool wcom_Field = true;
        private bool wcpt_Field = true;
        private bool wcsu_Field = true;
        private bool wdig_Field = true;
        private bool wdpu_Field = true;
        private bool wdsz_Field = true;
        private bool wdup_Field = true;
        private bool weas_Field = true;
        private bool weff_Field = true;
        private bool wext_Field = true;
        private bool whch_Field = true;
        private bool whid_Field = true;
        private bool wias_Field = true;
        private bool wibc_Field = true;
        private bool will_Field = true;
        private bool wlin_Field = true;
        private bool wlvc_Field = true;
        private bool wmpc_Field = true;
        private bool wmpd_Field = true;
        private bool wmsg_Field = true;
        private bool wncf_Field = true;
        private bool wnci_Field = true;
        private bool wncl_Field = true;
        private bool wnfd_Field = true;
        private bool wngu_Field = true;
        private bool wnin_Field = true;
        private bool wnma_Field = true;
        private bool wnmu_Field = true;
        private bool wnop_Field = true;
        private bool wnsf_Field = true;
        private bool wnst_Field = true;
        private bool wntd_Field = true;
        private bool wnto_Field = true;
        private bool wnvf_Field = true;
        private bool wobi_Field = true;
        private bool wobs_Field = true;
        private bool wofp_Field = true;
        private bool wosh_Field = true;
        private bool wovf_Field = true;
        private bool wpar_Field = true;
        private bool wpch_Field = true;
        private bool wpck_Field = true;
        private bool wpia_Field = true;
        private bool wpow_Field = true;
        private bool wpre_Field = true;
        private bool wpro_Field = true;
        private bool wrch_Field = true;
        private bool wret_Field = true;
        private bool wrng_Field = true;
        private bool wrpt_Field = true;
        private bool wrvl_Field = true;
        private bool wspa_Field = true;
        private bool wsus_Field = true;
        private bool wtai_Field = true;
        private bool wtes_Field = true;
        private bool wthr_Field = true;
        private bool wvoi_Field = true;
        private bool wzdi_Field = true;
        private bool wnpp_Field = true;
        private bool wifr_Field = true;
        private bool wali_Field = true;
        private bool wcod_Field = true;
        private bool wpcm_Field = true;
        private bool wmes_Field = true;
        private bool wmcs_Field = true;
        private bool wonr_Field = true;
        private bool wmcc_Field = true;
        private bool wpsb_Field = true;
        private bool watr_Field = true;
        private bool wptl_Field = true;
        private bool wmls_Field = true;
        private bool wmnc_Field = true;
        private bool wcni_Field = true;
        private bool wdat_Field = true;
        private bool wdpr_Field = true;
        private bool wdex_Field = true;
        private bool wiex_Field = true;
        private bool wucn_Field = true;
        private bool winc_Field = true;
        private bool wrlo_Field = true;
        private bool wiip_Field = true;
        private bool wmal_Field = true;
        private bool wbex_Field = true;
        private bool wmtx_Field = true;
        private bool wpnf_Field = true;
        private bool wnrm_Field = true;
        private bool weoi_Field = true;
        private bool wdlx_Field = true;
        private bool wdim_Field = true;
        private bool wdgu_Field = true;
        private bool wdiu_Field = true;
        private bool wdin_Field = true;
        private bool wind_Field = true;
        private bool wsmx_Field = true;
        private bool wadt_Field = true;
        private bool witl_Field = true;
        private bool wtlb_Field = true;
        private bool wpns_Field = true;
        private bool wdns_Field = true;
        /// <summary>
        /// A string defaulting to "None". No code in this class compares it, so its meaning rests
        /// on whoever reads the property.
        /// </summary>
        private string OptimizationLevel_Field = "None";
        private bool EnableLSPIndexing_Field = true;
        /// <summary>
        /// Another count held as a string, "0" by default, and stored as given.
        /// </summary>
        private string NumberOfIndexingThreads_Field = "0";

        #region Methods

        /// <summary>
        /// Does nothing itself. All initial state comes from the field initialisers above, and
        /// MSBuild then assigns the properties it was given before running the task.
        /// </summary>
        public BCC32()
        {
        }

        /// <summary>
        /// Lets a project force the external compiler process even when the IDE supplies a host
        /// object. InitializeHostObject checks the backing field, not this property, but the two
        /// always agree because the property reads and writes the field directly.
        /// </summary>
        public bool RunOutOfProcess
        {
            get
            {
                return this.outOfProcess;
            }
            set
            {
                this.outOfProcess = value;
            }
        }

        /// <summary>
        /// Changes task properties in place, so any code that reads them afterwards, including the
        /// switch builder, sees the adjusted values. The CommandLineBuilder argument is not used
        /// here. Its two blocks are independent and can both fire in one run.
        /// </summary>
        protected override void
        BeforeGetCommandLine(CommandLineBuilder b)
        {
            // Injection copies PCHInject into both IncludeContentsOfHeaders and StopPCHAfter,
            // overwriting whatever the project set for either. For example, PCHInject "pch.h" with
            // PreventPCHInjection false leaves both properties as "pch.h". An empty string is
            // treated like null and changes nothing.
            if (PCHInject != null && PCHInject.Length > 0 && PreventPCHInjection == false)
            {
                IncludeContentsOfHeaders = PCHInject;
                StopPCHAfter = PCHInject;
            }

            // Only a lone input gets a named assembly output. With two or more Compile items this
            // block is skipped and OutputFilename, AsmToObj and NoLink keep their project values.
            if (CompileToAssembly == true && this.Compile.Length == 1)
            {
                // We have to really kill AsmToObj here since it will override the OutputFilename
                if (HostObject != null && AsmToObj == true)
                    AsmToObj = false;

                // With no explicit name, the .asm path is derived from the source item. For
                // example, "src\\main.cpp" becomes "src\\main.asm", and a source with no
                // extension, such as "src\\main", also becomes "src\\main.asm".
                if (CompileToAssemblyOutputFilename == null || CompileToAssemblyOutputFilename == "")
                {
                    OutputFilename = Path.ChangeExtension(Compile[0].ItemSpec, ".asm");
                }
                else
                {
                    // An explicit name is used exactly as given, with no extension change, so
                    // "out\\listing.s" stays "out\\listing.s".
                    OutputFilename = CompileToAssemblyOutputFilename;
                }
                NoLink = false; // Always generate the file
            }
        }

        /// <summary>
        /// The order of appends is fixed: sysroot first, then everything the base class adds, then
        /// debug and inline switches, then precompiled-header switches, and finally the raw user
        /// options. CallHostObjectToExecute calls this method too, so the host path receives the
        /// same option string as the external tool.
        /// </summary>
        protected override void
        AddOptionString(CommandLineBuilder b)
        {
            // Adds nothing when SysRoot is null. With SysRoot "C:\\sdk" it appends --sysroot=
            // followed by the path, which CommandLineBuilder quotes if it contains spaces.
            b.AppendSwitchIfNotNull("--sysroot=", SysRoot);
            
            //Calling base here to add ADT library paths in before the other withsys stuff
            base.AddOptionString(b);

            // One of the two forms is always emitted, so the compiler never relies on its own
            // default here. With SourceDebuggingOn left false, "-v-" is added.
            b.AppendSwitch(SourceDebuggingOn ? "-v" : "-v-");
            // The same always-emit pattern as the line above. InlineFunctionExpansion defaults to
            // true, so an untouched task adds "-vi".
            b.AppendSwitch(InlineFunctionExpansion ? "-vi" : "-vi-");

            // Check for Pre-compiled header use
            if (PCHUsage != "None")
            {
                // Emitted before the mode switch for every PCHUsage other than "None", including
                // values that match neither branch below. Such a value yields only "-H=name" with
                // no mode switch.
                b.AppendSwitchIfNotNull("-H=", PCHName);

                
                // "GenerateAndUse" splits on Kibitzing(). A false result adds "-H", and a true
                // result adds "-Hu", the same switch as the read-only mode below.
                if (PCHUsage.Equals("GenerateAndUse"))
                {
                    if (!Kibitzing())
                    {
                        
                        b.AppendSwitch("-H");
                    }
                    else
                    {
                        
                        b.AppendSwitch("-Hu");
                    }
                }
                else if (PCHUsage.Equals("UseDontGenerate"))
                {
                    // In this mode "-Hu" is added without any check, so the precompiled header is
                    // used as it is.
                    b.AppendSwitch("-Hu");
                }
            }

            // Passed with an empty switch name and no quoting, so the text lands in the command
            // line verbatim, spaces and all. For example, "-w- -O2" becomes two separate tokens. A
            // null value adds nothing. It follows every switch added in this method.
            b.AppendSwitchUnquotedIfNotNull("", UserSuppliedOptions);
        }

        #region HostObject


        /// <summary>
        /// Decides the execution path once per run. The external executable is chosen when the host
        /// does not implement IBDSHostObject or when out-of-process running was requested. In every
        /// other case the host is used.
        /// </summary>
        protected override HostObjectInitializationStatus
        InitializeHostObject()
        {
            IBDSHostObject hostObject = HostObject as IBDSHostObject;

            // The forced out-of-process case still reports progress to a host that is present,
            // using the first Compile file name. That update happens once here, not once per
            // compiled file.
            if (hostObject == null || this.outOfProcess == true) // if we are going to run oop force if running at the commandline
            {
                if (hostObject != null && Compile.Length > 0)
                { // starting build (not for every file process)
                    hostObject.UpdateProgressDialog(1, Path.GetFileName(Compile[0].ItemSpec), 0, 0);
                }
                return HostObjectInitializationStatus.UseAlternateToolToExecute;
            }
            // Reached only when the cast succeeded and outOfProcess is false.
            return HostObjectInitializationStatus.UseHostObjectToExecute;
        }

        /// <summary>
        /// Runs the compile inside the IDE host instead of a process. It casts the host to
        /// IBCBuildHostObject, a different interface from the one InitializeHostObject checks. A
        /// host that passes that check but lacks this interface makes this method return false.
        /// </summary>
        protected override bool
        CallHostObjectToExecute()
        {
            IBCBuildHostObject hostObject = HostObject as IBCBuildHostObject;

            // No host of the right type, a null Compile or an empty Compile all give failure
            // without logging anything here.
            if (hostObject == null || Compile == null || Compile.Length == 0)
            {
                return false;
            }

            // Options and file list go into separate builders, because the host takes them as two
            // separate arguments. Switches from AddOptionString and file paths from the base
            // class's AddParamString never mix.
            CommandLineBuilder commandLineBuilderExtendedMacros = new CommandLineBuilder();
            CommandLineBuilder commandLineBuilderFileList = new CommandLineBuilder();

            // Assigned before the host call, so anything the host reports back through the
            // callback reaches this task's Log.
            base.CallbackObject = new CallBackObject(Log);

            bool requestTASM = false;
            AddOptionString(commandLineBuilderExtendedMacros);
            AddParamString(commandLineBuilderFileList);

            // The host compiles and can set requestTASM to ask for an assembler pass. The platform
            // is passed along so the host can pick the right back end.
            bool result = hostObject.CppCompile(commandLineBuilderExtendedMacros.ToString(), commandLineBuilderFileList.ToString(), this.PlatformTarget, out requestTASM);
            // When an assembler pass is requested, the compile result is replaced by TasmCompile's
            // result rather than combined with it. For example, a compile that returns false
            // followed by a TASM32 success reports true.
            if (requestTASM)
                result = TasmCompile();
            return result;
        }

        #endregion

        /// <summary>
        /// Computes ObjFiles from the inputs. A single input with a non-empty OutputFilename
        /// reports that name verbatim. Every other case builds one name per input from its base
        /// name, its "Suffix" metadata and the platform object extension, optionally under
        /// OutputDir.
        /// </summary>
        protected void
        ResolveObjFilesOutput()
        {
            List<ITaskItem> objFiles = new List<ITaskItem>();
            // If BeforeGetCommandLine's assembly branch already set OutputFilename to a .asm path,
            // that .asm path is what ObjFiles reports for the single input.
            if (this.Compile.Length == 1 && this.OutputFilename != null && this.OutputFilename.Length > 0)
            {
                objFiles.Add(new TaskItem(this.OutputFilename));
            }
            else
            {
                string ObjFilename;
                string itemFname;

                foreach (ITaskItem Input in this.Compile)
                {                    
                    // GetMetadata returns an empty string for metadata an item does not define, so
                    // items without "Suffix" contribute only their base name. For example,
                    // "src\\main.cpp" with Suffix "_x" gives "main_x".
                    itemFname = Path.GetFileNameWithoutExtension(Input.ItemSpec) + Input.GetMetadata("Suffix");
                    // The object extension comes from the per-platform table. An unknown
                    // PlatformTarget makes the dictionary lookup throw. Any dot-part left in the
                    // base name is kept: "a.b" with ".obj" gives "a.b.obj".
                    ObjFilename = Path.ChangeExtension(itemFname + ".", CommonStrings.EXT_OBJs[this.PlatformTarget]);

                    // Joined by plain concatenation, not Path.Combine. With OutputDir "out" and an
                    // object extension of ".o", "main.cpp" gives "out\\main.o" on Windows. A
                    // trailing separator in OutputDir is kept, so two separators appear in a row.
                    if (OutputDir != null && OutputDir.Length > 0)
                    {
                        ObjFilename = OutputDir + Path.DirectorySeparatorChar + ObjFilename;
                    }
                    objFiles.Add(new TaskItem(ObjFilename));
                }
            }
            // The array is rebuilt from scratch each time, so a second call reflects the current
            // Compile, OutputFilename and OutputDir rather than adding to the earlier result.
            this.ObjFiles = objFiles.ToArray();
        }

        /// <summary>
        /// Fills ObjFiles before the base resolution runs, so anything the base computes sees the
        /// object names derived for this compiler.
        /// </summary>
        protected override void
        ResolveOutputs()
        {
            // Special case here - bccosx adds an -64 to its object file names when building 64-bit
            //   Shared code can't tell about this so we need to fix it up here.
            ResolveObjFilesOutput();
            // The base class handles the remaining outputs after the object list is in place.
            base.ResolveOutputs();
        }
        
        /// <summary>
        /// Assembles the .asm produced from OutputFilename with a child TASM32 task and returns
        /// that task's result. It is only called from the host path when the host asks for it.
        /// </summary>
        private bool TasmCompile()
        {
            // With no input or more than one input there is no single .asm to assemble, so the
            // method reports success without doing anything.
            if (Compile == null || Compile.Length != 1)
            {
                return true;
            }

            // Elrevia 5.2 says it always forces asm to obj but that option is off
            // so we have to call tasm after compile if it's set
            
            TASM32 tasm = new TASM32();
            // The child assembler shares this task's include path, so include lookups in the
            // generated .asm use the same directories as the compile.
            tasm.IncludePath = this.IncludePath;
                
            // AssemblerOptions is a ';'-separated list. Empty pieces are dropped and each
            // remaining piece gets a '/' prefix and a trailing space. For example, "zi;;m2" gives
            // "/zi /m2 ", and " /ml" is then appended, which produces two spaces before it. When
            // AssemblerOptions is null, " /ml" is appended to whatever CommandString TASM32 starts
            // with.
            if (AssemblerOptions != null)
            {
                string switchOnlyAsmOptions = string.Empty;
                string[] switches = AssemblerOptions.Split(new[] { ';' });
                foreach (string sw in switches)
                {
                    if (sw.Length > 0)
                    {
                        switchOnlyAsmOptions += "/" + sw + " ";
                    }
                }
                tasm.CommandString = switchOnlyAsmOptions;
            }
            // Always a .asm file
            tasm.CommandString = tasm.CommandString + " /ml";


            // Sharing the build engine lets the child task log and report into the same build as
            // this one.
            tasm.BuildEngine = this.BuildEngine;
            tasm.ProjectFileName = ProjectFileName;
            // The child always gets exactly one source and one object entry, matching the
            // single-input check above.
            tasm.Compile = new ITaskItem[1];

            // OutputFilename is right, just renamed
            tasm.Compile[0] = new TaskItem(OutputFilename);
            // The .asm name comes from OutputFilename with its extension swapped, so
            // "build\\foo.s" becomes "build\\foo.asm" and "build\\foo.asm" is unchanged.
            // OutputFilename has to be non-null here, because TaskItem throws on a null item spec.
            tasm.Compile[0].ItemSpec = Path.ChangeExtension(tasm.Compile[0].ItemSpec, ".asm");

            tasm.ObjFiles = new ITaskItem[1];
            // The object file sits beside the .asm and takes the platform's object extension from
            // the same table ResolveObjFilesOutput uses. For example, "build\\foo.asm" becomes
            // "build\\foo" plus that extension.
            tasm.ObjFiles[0] = new TaskItem(Path.ChangeExtension(tasm.Compile[0].ItemSpec, Common.CommonStrings.EXT_OBJs[this.PlatformTarget]));

            // The child's OutputDir is the .asm's own folder, for example "build" for
            // "build\\foo.asm". An .asm name with no folder gives an empty string.
            tasm.OutputDir = Path.GetDirectoryName(tasm.Compile[0].ItemSpec);
            // Passing the host along lets the child assembler follow its own host-or-process
            // decision with the same host object.
            tasm.HostObject = HostObject;

            tasm.PlatformTarget = this.PlatformTarget;
            // This result becomes the final result of CallHostObjectToExecute whenever the host
            // requested the assembler pass.
            return tasm.Execute();
        }

        /// <summary>
        /// Controls how the external compiler's error stream is decoded. UTF8Output true forces
        /// UTF-8, and otherwise the base class's choice stands. It has no effect on the host path,
        /// which has no process streams.
        /// </summary>
        protected override Encoding StandardErrorEncoding
        {
            get
            {
                if (UTF8Output)
                {
                    return Encoding.UTF8;
                }
                else
                {
                    return base.StandardErrorEncoding;
                }
            }
        }
        /// <summary>
        /// Mirrors the error-stream override for standard output, so both streams always decode the
        /// same way for a given UTF8Output value.
        /// </summary>
        protected override Encoding StandardOutputEncoding
        {
            get
            {
                if (UTF8Output)
                {
                    return Encoding.UTF8;
                }
                else
                {
                    return base.StandardOutputEncoding;
                }
            }
        }

        // show short command string, for example: "bcc32" instead of "usr/local/bin/bcc32".
        protected override string ToolName
        {
            // Returns the shared static TaskName, so assigning TaskName elsewhere changes this
            // name for every instance.
            get { return TaskName; }
        }

        /// <summary>
        /// Looks up a platform-specific label for messages and falls back to TaskName when
        /// platformEnum has no entry in platformDisplayMap.
        /// </summary>
        protected override string DisplayName
        {
            get
            {
                if (platformDisplayMap.ContainsKey(platformEnum))
                {
                    return platformDisplayMap[platformEnum];
                }
                return TaskName;
            }
        }

        /// <summary>
        /// Maps PlatformTarget to the compiler executable under %QUAVABEX%\bin. Matching is exact and
        /// case-sensitive. If QUAVABEX is not defined, ExpandEnvironmentVariables leaves "%QUAVABEX%" in the
        /// path unchanged.
        /// </summary>
        protected override string GenerateFullPathToTool()
        {
            // Each branch returns, so the first match ends the search, and a null PlatformTarget
            // matches none of them. The expanded path is not checked for existence here.
            if (this.PlatformTarget == "Win32")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bcc32.exe");
            }
            else if (this.PlatformTarget == "OSX32")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bccosx.exe");
            }
            else if (this.PlatformTarget == "Win64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bcc64.exe");
            }
            else if (this.PlatformTarget == "Android")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bccaarm.exe");
            }
            else if (this.PlatformTarget == "Android64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bccaarm64.exe");
            }
            else if (this.PlatformTarget == "iOSSimulator")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bcciossim.exe");
            }
            else if (this.PlatformTarget == "iOSSimARM64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bcciossimarm64.exe");
            }
            else if (this.PlatformTarget == "iOSDevice32")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bcciosarm.exe");
            }
            else if (this.PlatformTarget == "iOSDevice64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bcciosarm64.exe");
            }
            else if (this.PlatformTarget == "Linux64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bcclinux64.exe");
            }
            else if (this.PlatformTarget == "OSX64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bccosx64.exe");
            }
            else if (this.PlatformTarget == "OSXARM64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bccosxarm64.exe");
            }
            // The message appends the value with no separator, so "Linux32" produces "Platform not
            // supported:Linux32", and a null target leaves nothing after the colon.
            throw new Exception("Platform not supported:" + this.PlatformTarget);
        }

        /// <summary>
        /// Computes the input list once per instance and caches it in inputProperties. A non-null
        /// GetInputsOverride result wins. Otherwise every Compile item is copied in order, and a
        /// null Compile gives an empty array. Later changes to Compile are not seen after the first
        /// call.
        /// </summary>
        protected override ITaskItem[] GetInputs()
        {
            if (inputProperties == null)
            {
                inputProperties = GetInputsOverride();
                if (inputProperties == null)
                {
                    List<ITaskItem> inputs = new List<ITaskItem>();

                    if (Compile != null)
                    {
                        foreach (ITaskItem r in Compile)
                        {
                            inputs.Add(r);
                        }
                    }
                    inputProperties = inputs.ToArray();
                }
            }
            return inputProperties;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Marked Required, so MSBuild refuses to run the task when a project leaves it out.
        /// Several methods here index Compile[0] once they have checked its length.
        /// </summary>
        [Required]
        public ITaskItem[] Compile
        {
            get { return Compile_Field; }
            set { Compile_Field = value; }
        }

        /// <summary>
        /// Marked Output, so projects can consume the object file list that ResolveObjFilesOutput
        /// builds after the task runs.
        /// </summary>
        [Output]
        public ITaskItem[] ObjFiles
        {
            get { return ObjFiles_Field; }
            set { ObjFiles_Field = value; }
        }

        /// <summary>
        /// Marked Output, so whatever value it holds when the task finishes is exposed to the
        /// project.
        /// </summary>
        [Output]
        public ITaskItem[] PrecompiledHeaderFile
        {
            get { return PrecompiledHeaderFile_Field; }
            set { PrecompiledHeaderFile_Field = value; }
        }

        public string Defines
        {
            get { return Defines_Field; }
            set { Defines_Field = value; }
        }

        public string InternalDefines
        {
            get { return InternalDefines_Field; }
            set { InternalDefines_Field = value; }
        }

        public string Undefines
        {
            get { return Undefines_Field; }
            set { Undefines_Field = value; }
        }

        public string TargetOutputDir
        {
            get { return TargetOutputDir_Field; }
            set { TargetOutputDir_Field = value; }
        }

        /// <summary>
        /// Only ResolveObjFilesOutput reads it, as a prefix joined with the platform's directory
        /// separator. A null or empty value leaves object names bare, with no folder.
        /// </summary>
        public string OutputDir
        {
            get { return OutputDir_Field; }
            set { OutputDir_Field = value; }
        }

        /// <summary>
        /// A non-null value becomes the first switch on the command line, ahead of everything the
        /// base class adds.
        /// </summary>
        public string SysRoot
        {
            get { return SysRoot_Field; }
            set { SysRoot_Field = value; }
        }

        public string IWithSysRoot
        {
            get { return IWithSysRoot_Field; }
            set { IWithSysRoot_Field = value; }
        }

        public string IDirAfter
        {
            get { return IDirAfter_Field; }
            set { IDirAfter_Field = value; }
        }

        /// <summary>
        /// Besides any use elsewhere, its value is copied to the child TASM32 task when the host
        /// requests an assembler pass.
        /// </summary>
        public string IncludePath
        {
            get { return IncludePath_Field; }
            set { IncludePath_Field = value; }
        }

        public string SysIncludePath
        {
            get { return SysIncludePath_Field; }
            set { SysIncludePath_Field = value; }
        }

        public string SystemIncludePath
        {
            get { return SystemIncludePath_Field; }
            set { SystemIncludePath_Field = value; }
        }

        public string FrameworkRoot
        {
            get { return FrameworkRoot_Field; }
            set { FrameworkRoot_Field = value; }
        }

        public string WindowsVersionDefines
        {
            get { return WindowsVersionDefines_Field; }
            set { WindowsVersionDefines_Field = value; }
        }

        public bool AddProjectDirToIncludePath
        {
            get { return AddProjectDirToIncludePath_Field; }
            set { AddProjectDirToIncludePath_Field = value; }
        }

        public bool DebugLineNumbers
        {
            get { return DebugLineNumbers_Field; }
            set { DebugLineNumbers_Field = value; }
        }

        /// <summary>
        /// Selects between "-v" and "-v-". One of the two is always on the command line.
        /// </summary>
        public bool SourceDebuggingOn
        {
            get { return SourceDebuggingOn_Field; }
            set { SourceDebuggingOn_Field = value; }
        }

        /// <summary>
        /// Selects between "-vi" and "-vi-", defaulting to "-vi" through its field initialiser.
        /// </summary>
        public bool InlineFunctionExpansion
        {
            get { return InlineFunctionExpansion_Field; }
            set { InlineFunctionExpansion_Field = value; }
        }

        public bool CodeView4DebugInfo
        {
            get { return CodeView4DebugInfo_Field; }
            set { CodeView4DebugInfo_Field = value; }
        }

        public bool AllCodeguardOptions
        {
            get { return AllCodeguardOptions_Field; }
            set { AllCodeguardOptions_Field = value; }
        }

        public bool MonitorInlinePtrAccess
        {
            get { return MonitorInlinePtrAccess_Field; }
            set { MonitorInlinePtrAccess_Field = value; }
        }

        public bool MonitorGlobalAndStackData
        {
            get { return MonitorGlobalAndStackData_Field; }
            set { MonitorGlobalAndStackData_Field = value; }
        }

        public bool MonitorThis
        {
            get { return MonitorThis_Field; }
            set { MonitorThis_Field = value; }
        }

        public bool NoCommon
        {
            get { return NoCommon_Field; }
            set { NoCommon_Field = value; }
        }

        public string CodeguardDebugLevel
        {
            get { return CodeguardDebugLevel_Field; }
            set { CodeguardDebugLevel_Field = value; }
        }

        public bool UseSplitDWARF
        {
            get { return UseSplitDWARF_Field; }
            set { UseSplitDWARF_Field = value; }
        }

        public string DwoOutput
        {
            get { return DwoOutput_Field; }
            set { DwoOutput_Field = value; }
        }

        /// <summary>
        /// Defaults to true through its field initialiser. Nothing in this class's methods branches
        /// on it.
        /// </summary>
        public bool UseClassicCompiler
        {
            get { return UseClassicCompiler_Field; }
            set { UseClassicCompiler_Field = value; }
        }

        public bool DisableCPPAccesControls
        {
            get { return DisableCPPAccesControls_Field; }
            set { DisableCPPAccesControls_Field = value; }
        }

        public bool DisableRttiGenerationInfo
        {
            get { return DisableRttiGenerationInfo_Field; }
            set { DisableRttiGenerationInfo_Field = value; }
        }

        public bool EnableCPPExceptions
        {
            get { return EnableCPPExceptions_Field; }
            set { EnableCPPExceptions_Field = value; }
        }

        public bool DisableFramePtrElimOpt
        {
            get { return DisableFramePtrElimOpt_Field; }
            set { DisableFramePtrElimOpt_Field = value; }
        }

        public bool DisableSpellChecking
        {
            get { return DisableSpellChecking_Field; }
            set { DisableSpellChecking_Field = value; }
        }

        public string PredefineMacro
        {
            get { return PredefineMacro_Field; }
            set { PredefineMacro_Field = value; }
        }

        public string SetErrorLimit
        {
            get { return SetErrorLimit_Field; }
            set { SetErrorLimit_Field = value; }
        }

        public bool SuppressBanner
        {
            get { return SuppressBanner_Field; }
            set { SuppressBanner_Field = value; }
        }

        public bool ExtendedErrorInfo
        {
            get { return ExtendedErrorInfo_Field; }
            set { ExtendedErrorInfo_Field = value; }
        }

        public bool IntegerSizedEnums
        {
            get { return IntegerSizedEnums_Field; }
            set { IntegerSizedEnums_Field = value; }
        }

        public bool IntegerTypeEnums
        {
            get { return IntegerTypeEnums_Field; }
            set { IntegerTypeEnums_Field = value; }
        }

        public bool ShortEnum
        {
            get { return ShortEnum_Field; }
            set { ShortEnum_Field = value; }
        }

        public bool StackFrames
        {
            get { return StackFrames_Field; }
            set { StackFrames_Field = value; }
        }

        public bool CPPCompileAlways
        {
            get { return CPPCompileAlways_Field; }
            set { CPPCompileAlways_Field = value; }
        }

        public string InstructionSet
        {
            get { return InstructionSet_Field; }
            set { InstructionSet_Field = value; }
        }

        public string DataAlignment
        {
            get { return DataAlignment_Field; }
            set { DataAlignment_Field = value; }
        }

        public string CallingConvention
        {
            get { return CallingConvention_Field; }
            set { CallingConvention_Field = value; }
        }

        public string UseRegisterVariables
        {
            get { return UseRegisterVariables_Field; }
            set { UseRegisterVariables_Field = value; }
        }

        public string LanguageCompliance
        {
            get { return LanguageCompliance_Field; }
            set { LanguageCompliance_Field = value; }
        }

        public bool EnableBatchCompilation
        {
            get { return EnableBatchCompilation_Field; }
            set { EnableBatchCompilation_Field = value; }
        }

        public string StopBatchAfterWarnings
        {
            get { return StopBatchAfterWarnings_Field; }
            set { StopBatchAfterWarnings_Field = value; }
        }

        public string StopBatchAfterErrors
        {
            get { return StopBatchAfterErrors_Field; }
            set { StopBatchAfterErrors_Field = value; }
        }

        public bool StopBatchAfterFirstError
        {
            get { return StopBatchAfterFirstError_Field; }
            set { StopBatchAfterFirstError_Field = value; }
        }

        /// <summary>
        /// BeforeGetCommandLine forces this to false in its single-input assembly branch,
        /// overriding the project's value for that run.
        /// </summary>
        public bool NoLink
        {
            get { return NoLink_Field; }
            set { NoLink_Field = value; }
        }

        public bool AutoDepCheck
        {
            get { return AutoDepCheck_Field; }
            set { AutoDepCheck_Field = value; }
        }

        public string TargetCPU
        {
            get { return TargetCPU_Field; }
            set { TargetCPU_Field = value; }
        }

        public string VirtualTables
        {
            get { return VirtualTables_Field; }
            set { VirtualTables_Field = value; }
        }

        public string TemplateGeneration
        {
            get { return TemplateGeneration_Field; }
            set { TemplateGeneration_Field = value; }
        }

        public string MemberPtrKind
        {
            get { return MemberPtrKind_Field; }
            set { MemberPtrKind_Field = value; }
        }

        public bool HonorMemPtrPrecision
        {
            get { return HonorMemPtrPrecision_Field; }
            set { HonorMemPtrPrecision_Field = value; }
        }

        public bool EnableRTTI
        {
            get { return EnableRTTI_Field; }
            set { EnableRTTI_Field = value; }
        }

        public bool EnableExceptionHandling
        {
            get { return EnableExceptionHandling_Field; }
            set { EnableExceptionHandling_Field = value; }
        }

        public bool DestructorCleanup
        {
            get { return DestructorCleanup_Field; }
            set { DestructorCleanup_Field = value; }
        }

        public bool GlobalDestructorCount
        {
            get { return GlobalDestructorCount_Field; }
            set { GlobalDestructorCount_Field = value; }
        }

        public bool NoDllOrMTDestructorCleanup
        {
            get { return NoDllOrMTDestructorCleanup_Field; }
            set { NoDllOrMTDestructorCleanup_Field = value; }
        }

        public bool FastExceptionPrologs
        {
            get { return FastExceptionPrologs_Field; }
            set { FastExceptionPrologs_Field = value; }
        }

        public bool ExceptionLocationInfo
        {
            get { return ExceptionLocationInfo_Field; }
            set { ExceptionLocationInfo_Field = value; }
        }

        public bool SlowExceptionEpilogues
        {
            get { return SlowExceptionEpilogues_Field; }
            set { SlowExceptionEpilogues_Field = value; }
        }

        public bool HideExceptionVars
        {
            get { return HideExceptionVars_Field; }
            set { HideExceptionVars_Field = value; }
        }

        public bool MergeDuplicateStrings
        {
            get { return MergeDuplicateStrings_Field; }
            set { MergeDuplicateStrings_Field = value; }
        }

        public bool StringsInReadOnlyDataSeg
        {
            get { return StringsInReadOnlyDataSeg_Field; }
            set { StringsInReadOnlyDataSeg_Field = value; }
        }

        public bool StringsInWriteableDataSeg
        {
            get { return StringsInWriteableDataSeg_Field; }
            set { StringsInWriteableDataSeg_Field = value; }
        }

        public bool FastFloatingPoint
        {
            get { return FastFloatingPoint_Field; }
            set { FastFloatingPoint_Field = value; }
        }

        public bool CorrectFDIVFlaw
        {
            get { return CorrectFDIVFlaw_Field; }
            set { CorrectFDIVFlaw_Field = value; }
        }

        public bool QuietFloatingPoint
        {
            get { return QuietFloatingPoint_Field; }
            set { QuietFloatingPoint_Field = value; }
        }

        public bool RequireMathFuncErrorNumber
        {
            get { return RequireMathFuncErrorNumber_Field; }
            set { RequireMathFuncErrorNumber_Field = value; }
        }

        public bool NestedComments
        {
            get { return NestedComments_Field; }
            set { NestedComments_Field = value; }
        }

        public string MaxIdentifierLength
        {
            get { return MaxIdentifierLength_Field; }
            set { MaxIdentifierLength_Field = value; }
        }

        /// <summary>
        /// BeforeGetCommandLine clears this in its single-input assembly branch, but only when a
        /// host object is present.
        /// </summary>
        public bool AsmToObj
        {
            get { return AsmToObj_Field; }
            set { AsmToObj_Field = value; }
        }

        public string Assembler
        {
            get { return Assembler_Field; }
            set { Assembler_Field = value; }
        }

        /// <summary>
        /// Used only by TasmCompile. It is split on ';', and each non-empty piece is prefixed with
        /// '/' before being handed to TASM32.
        /// </summary>
        public string AssemblerOptions
        {
            get { return AssemblerOptions_Field; }
            set { AssemblerOptions_Field = value; }
        }

        /// <summary>
        /// Takes effect only when Compile holds exactly one item. That branch then sets
        /// OutputFilename to a .asm path and turns NoLink off.
        /// </summary>
        public bool CompileToAssembly
        {
            get { return CompileToAssembly_Field; }
            set { CompileToAssembly_Field = value; }
        }

        /// <summary>
        /// When null or empty, the .asm name is derived from the source file by swapping its
        /// extension. Otherwise this value is used verbatim as OutputFilename.
        /// </summary>
        public string CompileToAssemblyOutputFilename
        {
            get { return CompileToAssemblyOutputFilename_Field; }
            set { CompileToAssemblyOutputFilename_Field = value; }
        }

        /// <summary>
        /// Appended last in AddOptionString, unquoted and unparsed. A value with several switches
        /// is split only by the spaces it already contains.
        /// </summary>
        public string UserSuppliedOptions
        {
            get { return UserSuppliedOptions_Field; }
            set { UserSuppliedOptions_Field = value; }
        }

        public bool GenerateOSXUniversalBinaryFile
        {
            get { return GenerateOSXUniversalBinaryFile_Field; }
            set { GenerateOSXUniversalBinaryFile_Field = value; }
        }

        public bool GenerateAndroidAppBundleFile
        {
            get { return GenerateAndroidAppBundleFile_Field; }
            set { GenerateAndroidAppBundleFile_Field = value; }
        }

        public string EnableCodePaging
        {
            get { return EnableCodePaging_Field; }
            set { EnableCodePaging_Field = value; }
        }

        public string ExecutionCharacterSet
        {
            get { return ExecutionCharacterSet_Field; }
            set { ExecutionCharacterSet_Field = value; }
        }

        public bool DefaultCharUnsigned
        {
            get { return DefaultCharUnsigned_Field; }
            set { DefaultCharUnsigned_Field = value; }
        }

        public string SaveMem
        {
            get { return SaveMem_Field; }
            set { SaveMem_Field = value; }
        }

        public bool LinkWithDynamicRTL
        {
            get { return LinkWithDynamicRTL_Field; }
            set { LinkWithDynamicRTL_Field = value; }
        }

        public bool GenerateConsoleApp
        {
            get { return GenerateConsoleApp_Field; }
            set { GenerateConsoleApp_Field = value; }
        }

        public bool GeneratePackage
        {
            get { return GeneratePackage_Field; }
            set { GeneratePackage_Field = value; }
        }

        public bool GenerateDLL
        {
            get { return GenerateDLL_Field; }
            set { GenerateDLL_Field = value; }
        }

        public bool GenerateMultithreaded
        {
            get { return GenerateMultithreaded_Field; }
            set { GenerateMultithreaded_Field = value; }
        }

        public bool GenerateUnicode
        {
            get { return GenerateUnicode_Field; }
            set { GenerateUnicode_Field = value; }
        }

        public bool GenerateWindowsApp
        {
            get { return GenerateWindowsApp_Field; }
            set { GenerateWindowsApp_Field = value; }
        }

        public bool GlobalFuncsInOwnSegment
        {
            get { return GlobalFuncsInOwnSegment_Field; }
            set { GlobalFuncsInOwnSegment_Field = value; }
        }

        public bool DontMangleCCInSymbolNames
        {
            get { return DontMangleCCInSymbolNames_Field; }
            set { DontMangleCCInSymbolNames_Field = value; }
        }

        public bool MSHeaderSearchAlgorithm
        {
            get { return MSHeaderSearchAlgorithm_Field; }
            set { MSHeaderSearchAlgorithm_Field = value; }
        }

        public bool BackwardCompatibility
        {
            get { return BackwardCompatibility_Field; }
            set { BackwardCompatibility_Field = value; }
        }

        public bool AllowNonConstCalls
        {
            get { return AllowNonConstCalls_Field; }
            set { AllowNonConstCalls_Field = value; }
        }

        public bool OldOverloadRules
        {
            get { return OldOverloadRules_Field; }
            set { OldOverloadRules_Field = value; }
        }

        public bool NonConstRefBinding
        {
            get { return NonConstRefBinding_Field; }
            set { NonConstRefBinding_Field = value; }
        }

        public bool StringLiteralsNonConst
        {
            get { return StringLiteralsNonConst_Field; }
            set { StringLiteralsNonConst_Field = value; }
        }

        public bool OldUsingRules
        {
            get { return OldUsingRules_Field; }
            set { OldUsingRules_Field = value; }
        }

        public bool OldRefTypes
        {
            get { return OldRefTypes_Field; }
            set { OldRefTypes_Field = value; }
        }

        public bool OldTernaryOperators
        {
            get { return OldTernaryOperators_Field; }
            set { OldTernaryOperators_Field = value; }
        }

        public bool OldForStatementScoping
        {
            get { return OldForStatementScoping_Field; }
            set { OldForStatementScoping_Field = value; }
        }

        public bool DisableDigraphScanner
        {
            get { return DisableDigraphScanner_Field; }
            set { DisableDigraphScanner_Field = value; }
        }

        public bool DOSHeaderSearchAlgorithm
        {
            get { return DOSHeaderSearchAlgorithm_Field; }
            set { DOSHeaderSearchAlgorithm_Field = value; }
        }

        public bool NewOperatorNames
        {
            get { return NewOperatorNames_Field; }
            set { NewOperatorNames_Field = value; }
        }

        public bool AllCompatibilityFlags
        {
            get { return AllCompatibilityFlags_Field; }
            set { AllCompatibilityFlags_Field = value; }
        }

        public bool ReverseOrderForMultiCharConst
        {
            get { return ReverseOrderForMultiCharConst_Field; }
            set { ReverseOrderForMultiCharConst_Field = value; }
        }

        public bool NativeCodeForMultiByte
        {
            get { return NativeCodeForMultiByte_Field; }
            set { NativeCodeForMultiByte_Field = value; }
        }

        public bool VCCompatibility
        {
            get { return VCCompatibility_Field; }
            set { VCCompatibility_Field = value; }
        }

        public bool OldElreviaClassLayout
        {
            get { return OldElreviaClassLayout_Field; }
            set { OldElreviaClassLayout_Field = value; }
        }

        public bool OldStyleVirdef
        {
            get { return OldStyleVirdef_Field; }
            set { OldStyleVirdef_Field = value; }
        }

        public bool OldStyleClassArgs
        {
            get { return OldStyleClassArgs_Field; }
            set { OldStyleClassArgs_Field = value; }
        }

        public bool OldStyleTemplateSpec
        {
            get { return OldStyleTemplateSpec_Field; }
            set { OldStyleTemplateSpec_Field = value; }
        }

        public bool ExplicitSpecializationAsMemberFunc
        {
            get { return ExplicitSpecializationAsMemberFunc_Field; }
            set { ExplicitSpecializationAsMemberFunc_Field = value; }
        }

        public bool ConstructorDisplacements
        {
            get { return ConstructorDisplacements_Field; }
            set { ConstructorDisplacements_Field = value; }
        }

        public bool PushThisFirst
        {
            get { return PushThisFirst_Field; }
            set { PushThisFirst_Field = value; }
        }

        public bool VTablePtrAtFront
        {
            get { return VTablePtrAtFront_Field; }
            set { VTablePtrAtFront_Field = value; }
        }

        public bool SlowVirtualBasePtrs
        {
            get { return SlowVirtualBasePtrs_Field; }
            set { SlowVirtualBasePtrs_Field = value; }
        }

        public bool ZeroLengthEmptyMemberFuncs
        {
            get { return ZeroLengthEmptyMemberFuncs_Field; }
            set { ZeroLengthEmptyMemberFuncs_Field = value; }
        }

        public bool ZeroLengthEmptyBaseClass
        {
            get { return ZeroLengthEmptyBaseClass_Field; }
            set { ZeroLengthEmptyBaseClass_Field = value; }
        }

        /// <summary>
        /// Becomes "-H=" plus this value while PCHUsage is anything other than "None". A null value
        /// adds nothing even when precompiled headers are enabled.
        /// </summary>
        public string PCHName
        {
            get { return PCHName_Field; }
            set { PCHName_Field = value; }
        }

        public string PCHName_Clang
        {
            get { return PCHName_Clang_Field; }
            set { PCHName_Clang_Field = value; }
        }

        /// <summary>
        /// A non-empty value overwrites IncludeContentsOfHeaders and StopPCHAfter on every run
        /// unless PreventPCHInjection is true.
        /// </summary>
        public string PCHInject
        {
            get { return PCHInject_Field; }
            set { PCHInject_Field = value; }
        }

        /// <summary>
        /// Checked only against PCHInject. When it is true, the project's own
        /// IncludeContentsOfHeaders and StopPCHAfter values are left as set.
        /// </summary>
        public bool PreventPCHInjection
        {
            get { return PreventPCHInjection_Field; }
            set { PreventPCHInjection_Field = value; }
        }

        /// <summary>
        /// Compared with exact, case-sensitive string checks against "None", "GenerateAndUse" and
        /// "UseDontGenerate". A differently cased value such as "none" still enters the PCH block
        /// and gets only the "-H=" switch.
        /// </summary>
        public string PCHUsage
        {
            get { return PCHUsage_Field; }
            set { PCHUsage_Field = value; }
        }

        public bool PCHWithExternalTypeFiles
        {
            get { return PCHWithExternalTypeFiles_Field; }
            set { PCHWithExternalTypeFiles_Field = value; }
        }

        public bool ExternalTypeFilesClang
        {
            get { return ExternalTypeFilesClang_Field; }
            set { ExternalTypeFilesClang_Field = value; }
        }

        /// <summary>
        /// Can be overwritten by BeforeGetCommandLine with the PCHInject value, so a project value
        /// survives only when injection is off or PCHInject is empty.
        /// </summary>
        public string IncludeContentsOfHeaders
        {
            get { return IncludeContentsOfHeaders_Field; }
            set { IncludeContentsOfHeaders_Field = value; }
        }

        public bool PCHCache
        {
            get { return PCHCache_Field; }
            set { PCHCache_Field = value; }
        }

        /// <summary>
        /// Overwritten together with IncludeContentsOfHeaders during injection, so the two always
        /// hold the same value after an injected run.
        /// </summary>
        public string StopPCHAfter
        {
            get { return StopPCHAfter_Field; }
            set { StopPCHAfter_Field = value; }
        }

        public string ReplaceHeaderName
        {
            get { return ReplaceHeaderName_Field; }
            set { ReplaceHeaderName_Field = value; }
        }

        public bool SmartPCHCache
        {
            get { return SmartPCHCache_Field; }
            set { SmartPCHCache_Field = value; }
        }

        /// <summary>
        /// Read by both encoding overrides, so one flag switches decoding of standard output and
        /// standard error together.
        /// </summary>
        public bool UTF8Output
        {
            get { return UTF8Output_Field; }
            set { UTF8Output_Field = value; }
        }

        /// <summary>
        /// Used as-is for the single-input case of ResolveObjFilesOutput, and as the base for the
        /// .asm path that TasmCompile assembles.
        /// </summary>
        public string OutputFilename
        {
            get { return OutputFilename_Field; }
            set { OutputFilename_Field = value; }
        }

        public string DependencyFile
        {
            get { return DependencyFile_Field; }
            set { DependencyFile_Field = value; }
        }

        public string DependencyFileTarget
        {
            get { return DependencyFileTarget_Field; }
            set { DependencyFileTarget_Field = value; }
        }

        public bool DependencyIncDepHeaders
        {
            get { return DependencyIncDepHeaders_Field; }
            set { DependencyIncDepHeaders_Field = value; }
        }

        public bool NoAutodependency
        {
            get { return NoAutodependency_Field; }
            set { NoAutodependency_Field = value; }
        }

        public bool IgnoreSystemHeaders
        {
            get { return IgnoreSystemHeaders_Field; }
            set { IgnoreSystemHeaders_Field = value; }
        }

        public bool UnderscoreSymbolNames
        {
            get { return UnderscoreSymbolNames_Field; }
            set { UnderscoreSymbolNames_Field = value; }
        }

        public bool DontUnderscoreExportedSymbolNames
        {
            get { return DontUnderscoreExportedSymbolNames_Field; }
            set { DontUnderscoreExportedSymbolNames_Field = value; }
        }

        public bool OutputBrowserInfo
        {
            get { return OutputBrowserInfo_Field; }
            set { OutputBrowserInfo_Field = value; }
        }

        public bool WarningIsError
        {
            get { return WarningIsError_Field; }
            set { WarningIsError_Field = value; }
        }

        public bool AllWarnings
        {
            get { return AllWarnings_Field; }
            set { AllWarnings_Field = value; }
        }

        public bool DisableWarnings
        {
            get { return DisableWarnings_Field; }
            set { DisableWarnings_Field = value; }
        }

        public bool SelectedWarnings
        {
            get { return SelectedWarnings_Field; }
            set { SelectedWarnings_Field = value; }
        }

        /// <summary>
        /// The w-named flags from here on are stored and returned unchanged. Their starting value
        /// depends on which field group declared them: the first group starts false and the second
        /// starts true.
        /// </summary>
        public bool wamb
        {
            get { return wamb_Field; }
            set { wamb_Field = value; }
        }

        public bool wamp
        {
            get { return wamp_Field; }
            set { wamp_Field = value; }
        }

        public bool wasc
        {
            get { return wasc_Field; }
            set { wasc_Field = value; }
        }

        public bool wasm
        {
            get { return wasm_Field; }
            set { wasm_Field = value; }
        }

        public bool waus
        {
            get { return waus_Field; }
            set { waus_Field = value; }
        }

        public bool wbbf
        {
            get { return wbbf_Field; }
            set { wbbf_Field = value; }
        }

        public bool wbei
        {
            get { return wbei_Field; }
            set { wbei_Field = value; }
        }

        public bool wbig
        {
            get { return wbig_Field; }
            set { wbig_Field = value; }
        }

        public bool wccc
        {
            get { return wccc_Field; }
            set { wccc_Field = value; }
        }

        public bool wcln
        {
            get { return wcln_Field; }
            set { wcln_Field = value; }
        }

        public bool wcom
        {
            get { return wcom_Field; }
            set { wcom_Field = value; }
        }

        public bool wcpt
        {
            get { return wcpt_Field; }
            set { wcpt_Field = value; }
        }

        public bool wcsu
        {
            get { return wcsu_Field; }
            set { wcsu_Field = value; }
        }

        public bool wdef
        {
            get { return wdef_Field; }
            set { wdef_Field = value; }
        }

        public bool wdig
        {
            get { return wdig_Field; }
            set { wdig_Field = value; }
        }

        public bool wdpu
        {
            get { return wdpu_Field; }
            set { wdpu_Field = value; }
        }

        public bool wdsz
        {
            get { return wdsz_Field; }
            set { wdsz_Field = value; }
        }

        public bool wdup
        {
            get { return wdup_Field; }
            set { wdup_Field = value; }
        }

        public bool weas
        {
            get { return weas_Field; }
            set { weas_Field = value; }
        }

        public bool weff
        {
            get { return weff_Field; }
            set { weff_Field = value; }
        }

        public bool wext
        {
            get { return wext_Field; }
            set { wext_Field = value; }
        }

        public bool whch
        {
            get { return whch_Field; }
            set { whch_Field = value; }
        }

        public bool whid
        {
            get { return whid_Field; }
            set { whid_Field = value; }
        }

        public bool wias
        {
            get { return wias_Field; }
            set { wias_Field = value; }
        }

        public bool wibc
        {
            get { return wibc_Field; }
            set { wibc_Field = value; }
        }

        public bool will
        {
            get { return will_Field; }
            set { will_Field = value; }
        }

        public bool winl
        {
            get { return winl_Field; }
            set { winl_Field = value; }
        }

        public bool wlin
        {
            get { return wlin_Field; }
            set { wlin_Field = value; }
        }

        public bool wlvc
        {
            get { return wlvc_Field; }
            set { wlvc_Field = value; }
        }

        public bool wmpc
        {
            get { return wmpc_Field; }
            set { wmpc_Field = value; }
        }

        public bool wmpd
        {
            get { return wmpd_Field; }
            set { wmpd_Field = value; }
        }

        public bool wmsg
        {
            get { return wmsg_Field; }
            set { wmsg_Field = value; }
        }

        public bool wnak
        {
            get { return wnak_Field; }
            set { wnak_Field = value; }
        }

        public bool wncf
        {
            get { return wncf_Field; }
            set { wncf_Field = value; }
        }

        public bool wnci
        {
            get { return wnci_Field; }
            set { wnci_Field = value; }
        }

        public bool wncl
        {
            get { return wncl_Field; }
            set { wncl_Field = value; }
        }

        public bool wnfd
        {
            get { return wnfd_Field; }
            set { wnfd_Field = value; }
        }

        public bool wngu
        {
            get { return wngu_Field; }
            set { wngu_Field = value; }
        }

        public bool wnin
        {
            get { return wnin_Field; }
            set { wnin_Field = value; }
        }

        public bool wnma
        {
            get { return wnma_Field; }
            set { wnma_Field = value; }
        }

        public bool wnmu
        {
            get { return wnmu_Field; }
            set { wnmu_Field = value; }
        }

        public bool wnod
        {
            get { return wnod_Field; }
            set { wnod_Field = value; }
        }

        public bool wnop
        {
            get { return wnop_Field; }
            set { wnop_Field = value; }
        }

        public bool wnsf
        {
            get { return wnsf_Field; }
            set { wnsf_Field = value; }
        }

        public bool wnst
        {
            get { return wnst_Field; }
            set { wnst_Field = value; }
        }

        public bool wntd
        {
            get { return wntd_Field; }
            set { wntd_Field = value; }
        }

        public bool wnto
        {
            get { return wnto_Field; }
            set { wnto_Field = value; }
        }

        public bool wnvf
        {
            get { return wnvf_Field; }
            set { wnvf_Field = value; }
        }

        public bool wobi
        {
            get { return wobi_Field; }
            set { wobi_Field = value; }
        }

        public bool wobs
        {
            get { return wobs_Field; }
            set { wobs_Field = value; }
        }

        public bool wofp
        {
            get { return wofp_Field; }
            set { wofp_Field = value; }
        }

        public bool wosh
        {
            get { return wosh_Field; }
            set { wosh_Field = value; }
        }

        public bool wovf
        {
            get { return wovf_Field; }
            set { wovf_Field = value; }
        }

        public bool wpar
        {
            get { return wpar_Field; }
            set { wpar_Field = value; }
        }

        public bool wpch
        {
            get { return wpch_Field; }
            set { wpch_Field = value; }
        }

        public bool wpck
        {
            get { return wpck_Field; }
            set { wpck_Field = value; }
        }

        public bool wpia
        {
            get { return wpia_Field; }
            set { wpia_Field = value; }
        }

        public bool wpin
        {
            get { return wpin_Field; }
            set { wpin_Field = value; }
        }

        public bool wpow
        {
            get { return wpow_Field; }
            set { wpow_Field = value; }
        }

        public bool wpre
        {
            get { return wpre_Field; }
            set { wpre_Field = value; }
        }

        public bool wpro
        {
            get { return wpro_Field; }
            set { wpro_Field = value; }
        }

        public bool wrch
        {
            get { return wrch_Field; }
            set { wrch_Field = value; }
        }

        public bool wret
        {
            get { return wret_Field; }
            set { wret_Field = value; }
        }

        public bool wrng
        {
            get { return wrng_Field; }
            set { wrng_Field = value; }
        }

        public bool wrpt
        {
            get { return wrpt_Field; }
            set { wrpt_Field = value; }
        }

        public bool wrvl
        {
            get { return wrvl_Field; }
            set { wrvl_Field = value; }
        }

        public bool wsig
        {
            get { return wsig_Field; }
            set { wsig_Field = value; }
        }

        public bool wspa
        {
            get { return wspa_Field; }
            set { wspa_Field = value; }
        }

        public bool wstu
        {
            get { return wstu_Field; }
            set { wstu_Field = value; }
        }

        public bool wstv
        {
            get { return wstv_Field; }
            set { wstv_Field = value; }
        }

        public bool wsus
        {
            get { return wsus_Field; }
            set { wsus_Field = value; }
        }

        public bool wtai
        {
            get { return wtai_Field; }
            set { wtai_Field = value; }
        }

        public bool wtes
        {
            get { return wtes_Field; }
            set { wtes_Field = value; }
        }

        public bool wthr
        {
            get { return wthr_Field; }
            set { wthr_Field = value; }
        }

        public bool wucp
        {
            get { return wucp_Field; }
            set { wucp_Field = value; }
        }

        public bool wuse
        {
            get { return wuse_Field; }
            set { wuse_Field = value; }
        }

        public bool wvoi
        {
            get { return wvoi_Field; }
            set { wvoi_Field = value; }
        }

        public bool wzdi
        {
            get { return wzdi_Field; }
            set { wzdi_Field = value; }
        }

        public bool wnpp
        {
            get { return wnpp_Field; }
            set { wnpp_Field = value; }
        }

        public bool wprc
        {
            get { return wprc_Field; }
            set { wprc_Field = value; }
        }

        public bool wifr
        {
            get { return wifr_Field; }
            set { wifr_Field = value; }
        }

        public bool wali
        {
            get { return wali_Field; }
            set { wali_Field = value; }
        }

        public bool wstl
        {
            get { return wstl_Field; }
            set { wstl_Field = value; }
        }

        public bool wcod
        {
            get { return wcod_Field; }
            set { wcod_Field = value; }
        }

        public bool wpcm
        {
            get { return wpcm_Field; }
            set { wpcm_Field = value; }
        }

        public bool wmes
        {
            get { return wmes_Field; }
            set { wmes_Field = value; }
        }

        public bool wmcs
        {
            get { return wmcs_Field; }
            set { wmcs_Field = value; }
        }

        public bool wonr
        {
            get { return wonr_Field; }
            set { wonr_Field = value; }
        }

        public bool wmcc
        {
            get { return wmcc_Field; }
            set { wmcc_Field = value; }
        }

        public bool wpsb
        {
            get { return wpsb_Field; }
            set { wpsb_Field = value; }
        }

        public bool watr
        {
            get { return watr_Field; }
            set { watr_Field = value; }
        }

        public bool wexc
        {
            get { return wexc_Field; }
            set { wexc_Field = value; }
        }

        public bool wimp
        {
            get { return wimp_Field; }
            set { wimp_Field = value; }
        }

        public bool wptl
        {
            get { return wptl_Field; }
            set { wptl_Field = value; }
        }

        public bool wmls
        {
            get { return wmls_Field; }
            set { wmls_Field = value; }
        }

        public bool wmnc
        {
            get { return wmnc_Field; }
            set { wmnc_Field = value; }
        }

        public bool wntn
        {
            get { return wntn_Field; }
            set { wntn_Field = value; }
        }

        public bool wcni
        {
            get { return wcni_Field; }
            set { wcni_Field = value; }
        }

        public bool wpad
        {
            get { return wpad_Field; }
            set { wpad_Field = value; }
        }

        public bool wdat
        {
            get { return wdat_Field; }
            set { wdat_Field = value; }
        }

        public bool wdpr
        {
            get { return wdpr_Field; }
            set { wdpr_Field = value; }
        }

        public bool wdex
        {
            get { return wdex_Field; }
            set { wdex_Field = value; }
        }

        public bool wiex
        {
            get { return wiex_Field; }
            set { wiex_Field = value; }
        }

        public bool wucn
        {
            get { return wucn_Field; }
            set { wucn_Field = value; }
        }

        public bool winc
        {
            get { return winc_Field; }
            set { winc_Field = value; }
        }

        public bool wrlo
        {
            get { return wrlo_Field; }
            set { wrlo_Field = value; }
        }

        public bool wiip
        {
            get { return wiip_Field; }
            set { wiip_Field = value; }
        }

        public bool wmal
        {
            get { return wmal_Field; }
            set { wmal_Field = value; }
        }

        public bool wbex
        {
            get { return wbex_Field; }
            set { wbex_Field = value; }
        }

        public bool wiac
        {
            get { return wiac_Field; }
            set { wiac_Field = value; }
        }

        public bool wmtx
        {
            get { return wmtx_Field; }
            set { wmtx_Field = value; }
        }

        public bool wpnf
        {
            get { return wpnf_Field; }
            set { wpnf_Field = value; }
        }

        public bool wnrm
        {
            get { return wnrm_Field; }
            set { wnrm_Field = value; }
        }

        public bool weoi
        {
            get { return weoi_Field; }
            set { weoi_Field = value; }
        }

        public bool wbcx
        {
            get { return wbcx_Field; }
            set { wbcx_Field = value; }
        }

        public bool wdlx
        {
            get { return wdlx_Field; }
            set { wdlx_Field = value; }
        }

        public bool wdim
        {
            get { return wdim_Field; }
            set { wdim_Field = value; }
        }

        public bool wdgu
        {
            get { return wdgu_Field; }
            set { wdgu_Field = value; }
        }

        public bool wdiu
        {
            get { return wdiu_Field; }
            set { wdiu_Field = value; }
        }

        public bool wdin
        {
            get { return wdin_Field; }
            set { wdin_Field = value; }
        }

        public bool wind
        {
            get { return wind_Field; }
            set { wind_Field = value; }
        }

        public bool wsmx
        {
            get { return wsmx_Field; }
            set { wsmx_Field = value; }
        }

        public bool wadt
        {
            get { return wadt_Field; }
            set { wadt_Field = value; }
        }

        public bool wpun
        {
            get { return wpun_Field; }
            set { wpun_Field = value; }
        }

        public bool witl
        {
            get { return witl_Field; }
            set { witl_Field = value; }
        }

        public bool wtlb
        {
            get { return wtlb_Field; }
            set { wtlb_Field = value; }
        }

        public bool wpns
        {
            get { return wpns_Field; }
            set { wpns_Field = value; }
        }

        public bool wdns
        {
            get { return wdns_Field; }
            set { wdns_Field = value; }
        }

        /// <summary>
        /// The optimisation properties below are plain storage. Each bool starts false except where
        /// a field initialiser says otherwise, and OptimizationLevel is the string "None" by
        /// default.
        /// </summary>
        public bool OptimizeForSize
        {
            get { return OptimizeForSize_Field; }
            set { OptimizeForSize_Field = value; }
        }

        public bool OptimizeForSizeIgnoreSpeed
        {
            get { return OptimizeForSizeIgnoreSpeed_Field; }
            set { OptimizeForSizeIgnoreSpeed_Field = value; }
        }

        /// <summary>
        /// Holds free text defaulting to "None". No method in this class validates it against a
        /// fixed set of values.
        /// </summary>
        public string OptimizationLevel
        {
            get { return OptimizationLevel_Field; }
            set { OptimizationLevel_Field = value; }
        }

        public bool DisableOptimizations
        {
            get { return DisableOptimizations_Field; }
            set { DisableOptimizations_Field = value; }
        }

        public bool OptimizeForSpeed
        {
            get { return OptimizeForSpeed_Field; }
            set { OptimizeForSpeed_Field = value; }
        }

        public bool OptimizeMaximum
        {
            get { return OptimizeMaximum_Field; }
            set { OptimizeMaximum_Field = value; }
        }

        public bool SelectedOptimizations
        {
            get { return SelectedOptimizations_Field; }
            set { SelectedOptimizations_Field = value; }
        }

        public bool OptimizeJumps
        {
            get { return OptimizeJumps_Field; }
            set { OptimizeJumps_Field = value; }
        }

        public bool PentiumInstructionScheduling
        {
            get { return PentiumInstructionScheduling_Field; }
            set { PentiumInstructionScheduling_Field = value; }
        }

        public bool EliminateDeadStore
        {
            get { return EliminateDeadStore_Field; }
            set { EliminateDeadStore_Field = value; }
        }

        public bool EliminateDuplicateExpressions
        {
            get { return EliminateDuplicateExpressions_Field; }
            set { EliminateDuplicateExpressions_Field = value; }
        }

        public bool ExpandIntrinsics
        {
            get { return ExpandIntrinsics_Field; }
            set { ExpandIntrinsics_Field = value; }
        }

        public bool LoopInductionReduction
        {
            get { return LoopInductionReduction_Field; }
            set { LoopInductionReduction_Field = value; }
        }

        public bool OptimizeVariables
        {
            get { return OptimizeVariables_Field; }
            set { OptimizeVariables_Field = value; }
        }

        public bool GenerateInOutFiles
        {
            get { return GenerateInOutFiles_Field; }
            set { GenerateInOutFiles_Field = value; }
        }

        public bool GenerateLSPLog
        {
            get { return GenerateLSPLog_Field; }
            set { GenerateLSPLog_Field = value; }
        }

        /// <summary>
        /// Defaults to true through its field initialiser, unlike EnableLSPIndexingOnChange below,
        /// which starts false.
        /// </summary>
        public bool EnableLSPIndexing
        {
            get { return EnableLSPIndexing_Field; }
            set { EnableLSPIndexing_Field = value; }
        }

        public bool EnableLSPIndexingOnChange
        {
            get { return EnableLSPIndexingOnChange_Field; }
            set { EnableLSPIndexingOnChange_Field = value; }
        }

        /// <summary>
        /// Stored as the string "0" by default and returned unparsed, so non-numeric text assigned
        /// by a project is kept as given.
        /// </summary>
        public string NumberOfIndexingThreads
        {
            get { return NumberOfIndexingThreads_Field; }
            set { NumberOfIndexingThreads_Field = value; }
        }

        #endregion
    }
}
