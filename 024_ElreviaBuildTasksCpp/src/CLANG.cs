/*
 * An MSBuild compile task that turns its project properties into a compiler command line and then
 * either passes it to an in-IDE host object or runs a platform-specific compiler program as an
 * external tool. InitializeHostObject picks between those two paths, and SkipTaskExecution can
 * stop the compile entirely when KibitzTask is set, reporting the built command line instead.
 * CallHostObjectToExecute sends the option string and the file list to the host as two separate
 * strings. ResolveOutputs fills ObjFiles with the object file names the compile is expected to
 * produce. The options always start with -cc1, then the inherited options, and end with the raw
 * user-supplied text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security;
using System.Security.Permissions;

using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Elrevia.Build.Tasks.Common;

namespace Elrevia.Build.Tasks.Cpp
{
    /// <summary>
    /// Most members are plain properties that MSBuild fills from the project. Those read in this
    /// class are PCHUsage, IncludePCH, PCHName, RunOutOfProcess, EnableBatchCompilation, EmitPCH,
    /// SubProcessesNumber, UserSuppliedOptions, RemappingFile, AllKibitzOptions, Compile,
    /// OutputFilename and OutputDir.
    /// </summary>
    public class CLANG : BaseTask
    {
        /// <summary>
        /// When true, InitializeHostObject runs the external tool even if a host object is present.
        /// It is also one of the three conditions for emitting --jobs in AddOptionString.
        /// </summary>
        private bool outOfProcess = false;

        /// <summary>
        /// This field is public, static and not readonly, so assigning it changes ToolName and the
        /// DisplayName fallback for every instance at once.
        /// </summary>
        public static string TaskName = "clang";
        public static string MetadataLocation = "clangtask.xml";

        /// <summary>
        /// Backing field for the required Compile items; InitializeHostObject and
        /// ResolveObjFilesOutput read its Length without a null check.
        /// </summary>
        private ITaskItem[] Compile_Field;
        /// <summary>
        /// Holds the list that ResolveObjFilesOutput builds; it is replaced whole on each call, not
        /// appended to.
        /// </summary>
        private ITaskItem[] ObjFiles_Field;
        private ITaskItem[] PrecompiledHeaderFile_Field;
        private bool RunPreprocessor_Field;
        private string Defines_Field;
        private string InternalDefines_Field;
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
        private bool SourceDebuggingOn_Field;
        private bool ExternalTypes_Field;
        private bool UseSplitDWARF_Field;
        private string DwoOutput_Field;
        private bool DisableCPPAccesControls_Field;
        private bool DisableRttiGenerationInfo_Field;
        private bool EnableCPPExceptions_Field;
        private bool DisableFramePtrElimOpt_Field;
        private bool ElreviaExtensions_Field;
        private string ElreviaDiagnosticFormat_Field;
        private bool ElreviaRTTI_Field;
        private bool ElreviaAutoRefCount_Field;
        private bool CatchUndefinedBehavior_Field;
        private bool NoBuiltInc_Field;
        private bool NoImplicitFloat_Field;
        private bool NoStdSystemInc_Field;
        private string TargetTriple_Field;
        private bool ShortEnum_Field;
        private bool EmitPCH_Field;
        private bool IncludePCH_Field;
        private bool EmitNativeObject_Field;
        private bool EmitNativeAssembly_Field;
        private bool UseElreviaABI_Field;
        private bool GenObjFileUsingLLVM_Field;
        private bool EmitConstructorAliases_Field;
        private string RelocationModel_Field;
        private bool UsePosIndCodeForObjectFile_Field;
        private bool GenVerboseAssemblyOutput_Field;
        private string UseFloatABI_Field;
        private bool OnlyFramePointer_Field;
        private bool FunctionSections_Field;
        private bool UseSoftFloatingPoint_Field;
        private bool NotUseCppHeaders_Field;
        private bool DefineDeprecatedMacros_Field;
        private bool EnableBlocksLangFeature_Field;
        private bool UseSjLjExcpetions_Field;
        private bool UseMappableDiagnostics_Field;
        private bool EmitLLVM_Field;
        private bool EnableExceptions_Field;
        private bool SEH_Field;
        private bool UnwindTables_Field;
        private bool StackRealign_Field;
        private bool CPPCompileAlways_Field;
        private bool EnableBatchCompilation_Field;
        private bool StopBatchAfterFirstError_Field;
        private bool NoCommon_Field;
        private bool DisableSpellChecking_Field;
        private bool No__cxa_atexit_ForDestructors_Field;
        private bool NoThreadsafeStatics_Field;
        private string MainFileName_Field;
        private string LanguageStandard_Field;
        private bool DisableOptimizations_Field;
        private bool OptimizeForSize_Field;
        private bool OptimizeForSizeIgnoreSpeed_Field;
        private bool OptimizeForSpeed_Field;
        private bool OptimizeMaximum_Field;
        private string PredefineMacro_Field;
        private string UndefineMacro_Field;
        private string UserSuppliedOptions_Field;
        private string RemappingFile_Field;
        private bool RequireMathFuncErrorNumber_Field;
        private bool LinkWithDynamicRTL_Field;
        private bool GenerateConsoleApp_Field;
        private bool GeneratePackage_Field;
        private bool GenerateDLL_Field;
        private bool GenerateMultithreaded_Field;
        private bool GenerateUnicode_Field;
        private bool GenerateWindowsApp_Field;
        private string PCHName_Field;
        private bool UTF8Output_Field;
        private string OutputFilename_Field;
        private bool AutoDependencyOutput_Field;
        private string DependencyFile_Field;
        private string DependencyFileTarget_Field;
        private bool ParallelDependencies_Field;
        private string SubProcessesNumber_Field;
        private bool DependencyIncDepHeaders_Field;
        private bool WarningIsError_Field;
        private bool AllWarnings_Field;
        private bool DisableWarnings_Field;

        /// <summary>
        /// From here down, fields start with preset values, so their properties return these unless
        /// the project sets them. All other string fields start as null.
        /// </summary>
        private string WindowsVersionDefines_Field = "Unspecified";
        private string DWARFVersion_Field = "";
        private string DataAlignment_Field = "QWord";
        /// <summary>
        /// TargetABI defaults to the text "true" held as a string, not as a bool.
        /// </summary>
        private string TargetABI_Field = "true";
        private string TargetCPU_Field = "cortex-a8";
        private bool MacMessageLenght_Field = true;
        private bool UseColorsDiagnostics_Field = true;
        private string StackAlign_Field = "";
        /// <summary>
        /// Both batch limits are kept as strings rather than ints, so nothing in this class checks
        /// that they are numbers.
        /// </summary>
        private string StopBatchAfterWarnings_Field = "255";
        private string StopBatchAfterErrors_Field = "1";
        private string InputLanguageType_Field = "";
        private string OptimizationLevel_Field = "None";
        private string SetErrorLimit_Field = "1";
        /// <summary>
        /// Because this starts as GenerateAndUse and not "None", setting only IncludePCH is enough
        /// for AddOptionString to emit -include-pch.
        /// </summary>
        private string PCHUsage_Field = "GenerateAndUse";

        /// <summary>
        /// Changing this after InitializeHostObject has run has no effect on which execution path
        /// was already chosen.
        /// </summary>
        public bool RunOutOfProcess
        {
            get { return outOfProcess; }
            set { outOfProcess = value; }
        }

        /// <summary>
        /// Selects how SkipTaskExecution reports in kibitz mode. When true, it accumulates one
        /// entry per source file into the shared Globals.KibitzOptions. When false, it makes a
        /// single report through the host object or the log.
        /// </summary>
        private bool AllKibitzOptions_Field;

        public bool AllKibitzOptions
        {
            get { return AllKibitzOptions_Field; }
            set { AllKibitzOptions_Field = value; }
        }

        /// <summary>
        /// This only forwards to the base class. SkipTaskExecution calls it before AddOptionString;
        /// CallHostObjectToExecute does not call it.
        /// </summary>
        protected override void BeforeGetCommandLine(CommandLineBuilder b)
        {
            base.BeforeGetCommandLine(b);
        }

        /// <summary>
        /// Writes options in a fixed order: -cc1, the inherited options, the precompiled-header
        /// include, the job count, and finally the raw user options and remapping file.
        /// SkipTaskExecution and CallHostObjectToExecute both rely on this one method, so the
        /// kibitz report and the real compile see the same options.
        /// </summary>
        protected override void AddOptionString(CommandLineBuilder b)
        {
            // -cc1 is appended before everything else, because clang-based drivers only treat it
            // as the front-end switch when it is the first argument.
            b.AppendSwitch("-cc1");            
            base.AddOptionString(b);

            // The switch text ends with a space, so the name follows as a separate token. For
            // example, PCHName "app.pch" gives -include-pch app.pch, with quotes added if the name
            // contains spaces. A null PCHName adds nothing, even when both conditions hold.
            if (PCHUsage != "None" && IncludePCH)
            {
                b.AppendSwitchIfNotNull("-include-pch ", PCHName);
            }

            // Batch jobs are requested only out of process, only with batch compilation on, and
            // never while emitting a precompiled header. For example, SubProcessesNumber "4"
            // yields --jobs=4, while a null value yields no switch.
            if (RunOutOfProcess && EnableBatchCompilation && !EmitPCH)
            {
                b.AppendSwitchIfNotNull("--jobs=", SubProcessesNumber);
            }

            // An empty switch name with the unquoted append copies the text as-is. A value such as
            // "-Wall -Wextra" therefore stays two separate arguments instead of being wrapped in
            // quotes as one. Null values are skipped.
            b.AppendSwitchUnquotedIfNotNull("", UserSuppliedOptions);
            b.AppendSwitchUnquotedIfNotNull("", RemappingFile);            
        }

        /// <summary>
        /// Under ToolTask, UseAlternateToolToExecute runs the program from GenerateFullPathToTool,
        /// and UseHostObjectToExecute leads to CallHostObjectToExecute. The host is tested here as
        /// IBDSHostObject, while CallHostObjectToExecute casts it to IBCBuildHostObject and returns
        /// false when that cast gives null.
        /// </summary>
        protected override HostObjectInitializationStatus InitializeHostObject()
        {
            IBDSHostObject hostObject = (this.HostObject as IBDSHostObject);

            if (hostObject == null || outOfProcess == true)
            {
                // On the external-tool path with a host present, the progress dialog shows only
                // the first source file's name, whatever the number of files.
                if (hostObject != null && this.Compile.Length > 0)
                {
                    hostObject.UpdateProgressDialog(1, Path.GetFileName(Compile[0].ItemSpec), 0, 0);
                }
                return HostObjectInitializationStatus.UseAlternateToolToExecute;
            }

            return HostObjectInitializationStatus.UseHostObjectToExecute;
        }

        /// <summary>
        /// Returning true makes ToolTask skip the compile. In kibitz mode it always returns true
        /// after reporting the command line. Otherwise ForceExecute forces a run, and without it
        /// the base class decides.
        /// </summary>
        protected override bool SkipTaskExecution()    //<SkipTaskExecution>
        {
            IBDSHostObject hostObject = (this.HostObject as IBDSHostObject);

            if(this.KibitzTask != null)
            {
                // The command line is built with the same three calls, in the same order, as a
                // normal command line, but no parameter string is added. The report therefore
                // carries options and no file list.
                CommandLineBuilder commandLine = new CommandLineBuilder();
                this.BeforeGetCommandLine(commandLine);
                this.AddOptionString(commandLine);
                this.AfterGetCommandLine(commandLine);

                // Every source gets the same command string, paired with its own absolute path.
                // Relative item specs are resolved against the project file's directory. For
                // example, project C:\p\a.cbproj and item ..\src\x.cpp give C:\src\x.cpp, because
                // GetFullPath collapses the "..".
                if (AllKibitzOptions)
                {
                    string curSource, fullFileName, command;

                    foreach (ITaskItem source in this.Compile)
                    {
                        curSource = source.ItemSpec.ToString();
                        fullFileName = Path.Combine(Path.GetDirectoryName(this.ProjectFileName), curSource);
                        fullFileName = Path.GetFullPath(fullFileName);
                        command = commandLine.ToString();

                        // The first entry has no leading newline, and each later one is prefixed
                        // with "\n". The shared string thus reads as alternating lines: path,
                        // command, path, command, and so on across every task that appends to it.
                        if (Globals.KibitzOptions == null)
                        {
                            Globals.KibitzOptions = fullFileName + "\n" + command;
                        }
                        else
                        {
                            Globals.KibitzOptions = Globals.KibitzOptions + "\n" + fullFileName + "\n" + command;
                        }
                    }
                }
                else if (hostObject != null)
                {
                    // Without AllKibitzOptions, the host receives the kibitz task and the command
                    // line once, not per file.
                    hostObject.KibitzResult(this.KibitzTask, commandLine.ToString());
                }
                else
                {
                    // With no host object, the command line goes to the build log as a normal
                    // message.
                    this.Log.LogMessage(commandLine.ToString());
                }

                return true;
            }

            // ForceExecute is checked only after the kibitz test, so kibitz mode still skips
            // compiling even when ForceExecute is set.
            if (this.ForceExecute)
            {
                return false;
            }

            return base.SkipTaskExecution();
        }    //</SkipTaskExecution>

        /// <summary>
        /// Runs when InitializeHostObject chose the host path. It returns false without compiling
        /// when the host does not implement IBCBuildHostObject, or when there are no source items.
        /// Otherwise it returns whatever the host's CppCompile reports.
        /// </summary>
        protected override bool CallHostObjectToExecute()   //<CallHostObjectToExecute>
        {
            IBCBuildHostObject hostObject = this.HostObject as IBCBuildHostObject;

            if (hostObject == null || this.Compile == null ||  this.Compile.Length == 0)
            {
                return false;
            }

            CommandLineBuilder commandLine = new CommandLineBuilder();
            CommandLineBuilder parameterLine = new CommandLineBuilder();
            // A new CallBackObject wrapping this task's logger is stored on every call, before the
            // host is invoked.
            this.CallbackObject = new CallBackObject(base.Log);
            bool b4MoveResult = false;

            // Generate the command-line options,       
            this.AddOptionString(commandLine);

            // Generate the list of files to compile.
            this.AddParamString(parameterLine);

            // Options and file names reach the host as two separate strings, together with
            // PlatformTarget. Unlike SkipTaskExecution, this path does not call
            // BeforeGetCommandLine or AfterGetCommandLine.
            bool retval = hostObject.CppCompile(commandLine.ToString(), parameterLine.ToString(), this.PlatformTarget, out b4MoveResult);
            return retval;
        }   //</CallHostObjectToExecute>

        /// <summary>
        /// Decides the object file names that ObjFiles reports after the compile. A lone source
        /// file with a non-empty OutputFilename yields exactly that name, without the OutputDir
        /// prefix. All other cases derive one name per source file.
        /// </summary>
        protected void ResolveObjFilesOutput()  // Task output in case of a single object file is the user selected file name
        {
            List<ITaskItem> outputObjFiles = new List<ITaskItem>();

            // This branch applies only when Compile has exactly one item; with two or more items
            // OutputFilename is ignored.
            if (Compile.Length == 1 && OutputFilename != null && OutputFilename.Length > 0)
            {
                outputObjFiles.Add(new TaskItem(OutputFilename));
            }
            else
            {
                string outputFile, fileNameWithoutExt;

                foreach (ITaskItem source in this.Compile)
                {
                    // The item's Suffix metadata is added after the base name. For example,
                    // main.cpp with Suffix "_a" becomes main_a.
                    fileNameWithoutExt = Path.GetFileNameWithoutExtension(source.ItemSpec) + source.GetMetadata("Suffix");
                    // A dot is added before ChangeExtension so that only that dot is replaced.
                    // With Suffix ".v2", "main.v2." becomes main.v2 plus the platform's object
                    // extension. Without the dot, ".v2" itself would have been replaced.
                    outputFile = Path.ChangeExtension(fileNameWithoutExt + ".", CommonStrings.EXT_OBJs[PlatformTarget]);

                    if (OutputDir != null && OutputDir.Length > 0)
                    {
                        // The directory is joined with a bare separator rather than Path.Combine.
                        // So an OutputDir of "out\" gives "out\\main.obj", and the name is never
                        // checked for being rooted.
                        outputFile = OutputDir + Path.DirectorySeparatorChar + outputFile;
                    }

                    outputObjFiles.Add(new TaskItem(outputFile));
                }
            }

            // ObjFiles is an Output property, so this array is what MSBuild passes on to later
            // targets.
            this.ObjFiles = outputObjFiles.ToArray();
        }

        /// <summary>
        /// Object file names are resolved before the base class resolves its own outputs.
        /// </summary>
        protected override void ResolveOutputs()
        {
            ResolveObjFilesOutput();
            base.ResolveOutputs();
        }

        protected override string ToolName
        {
            // Returns the static TaskName, so every instance reports the same tool name.
            get { return TaskName; }
        }

        protected override string DisplayName
        {
            get
            {
                // The display name comes from the inherited platformDisplayMap keyed by
                // platformEnum. Platforms missing from the map fall back to the plain task name.
                if (platformDisplayMap.ContainsKey(platformEnum))
                    return platformDisplayMap[platformEnum];

                return TaskName;
            }
        }

        /// <summary>
        /// Each platform maps to a compiler program under the directory held in the QUAVABEX environment
        /// variable. If QUAVABEX is unset, ExpandEnvironmentVariables leaves the %QUAVABEX% text unexpanded
        /// in the path.
        /// </summary>
        protected override string GenerateFullPathToTool()
        {
            // These are exact, case-sensitive string comparisons; "win32" or "WIN32" match nothing
            // and reach the exception below.
            if (this.PlatformTarget == "Win32")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bcc32c.exe");
            }
            if (this.PlatformTarget == "Win64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bcc64.exe");
            }

            if (this.PlatformTarget == "Android")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bccaarm.exe");
            }
            if (this.PlatformTarget == "Android64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bccaarm64.exe");
            }

            if (this.PlatformTarget == "iOSSimulator")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bcciossim.exe");
            }
            if (this.PlatformTarget == "iOSSimARM64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bcciossimarm64.exe");
            }
            if (this.PlatformTarget == "iOSDevice32")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bcciosarm.exe");
            }
            if (this.PlatformTarget == "iOSDevice64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bcciosarm64.exe");
            }

            if (this.PlatformTarget == "Linux64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bcclinux64.exe");
            }

            if (this.PlatformTarget == "OSX64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bccosx64.exe");
            }
            if (this.PlatformTarget == "OSXARM64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bccosxarm64.exe");
            }
            // Any platform not listed above throws a plain Exception naming the target. A null
            // PlatformTarget gives the message with nothing after the colon.
            throw new System.Exception("Platform not supported:" + this.PlatformTarget);
        }

        /// <summary>
        /// Computes the inputs once and caches them in the inherited inputProperties field. Later
        /// changes to Compile are therefore not seen. GetInputsOverride takes precedence. When it
        /// returns null, the Compile items are copied in order, and a null Compile caches an empty
        /// array rather than null.
        /// </summary>
        protected override ITaskItem[] GetInputs()
        {
            if (inputProperties == null)
            {
                inputProperties = this.GetInputsOverride();
                if (inputProperties == null)
                {
                    List<ITaskItem> inputs = new List<ITaskItem>();

                    if (this.Compile != null)
                    {
                        foreach (ITaskItem input in this.Compile)
                        {
                            inputs.Add(input);
                        }
                    }
                    inputProperties = inputs.ToArray();
                }
            }

            return inputProperties;
        }

        #region settable properties
        /// <summary>
        /// MSBuild fails the task before it runs if the project does not supply Compile.
        /// </summary>
        [Required]
        public ITaskItem[] Compile
        {
            get { return this.Compile_Field; }
            set { this.Compile_Field = value; }
        }

        /// <summary>
        /// Set by ResolveObjFilesOutput during ResolveOutputs, not by the project.
        /// </summary>
        [Output]
        public ITaskItem[] ObjFiles
        {
            get { return this.ObjFiles_Field; }
            set { this.ObjFiles_Field = value; }
        }

        /// <summary>
        /// Declared as an output, but nothing in this class assigns it, so it keeps whatever value
        /// it was given.
        /// </summary>
        [Output]
        public ITaskItem[] PrecompiledHeaderFile
        {
            get { return this.PrecompiledHeaderFile_Field; }
            set { this.PrecompiledHeaderFile_Field = value; }
        }

        public bool RunPreprocessor
        {
            get { return this.RunPreprocessor_Field; }
            set { this.RunPreprocessor_Field = value; }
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

        public string OutputDir
        {
            get { return OutputDir_Field; }
            set { OutputDir_Field = value; }
        }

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

        /// <summary>
        /// Starts as "Unspecified" rather than null.
        /// </summary>
        public string WindowsVersionDefines { get => WindowsVersionDefines_Field; set => WindowsVersionDefines_Field = value; }

        public bool AddProjectDirToIncludePath
        {
            get { return AddProjectDirToIncludePath_Field; }
            set { AddProjectDirToIncludePath_Field = value; }
        }

        public bool SourceDebuggingOn
        {
            get { return SourceDebuggingOn_Field; }
            set { SourceDebuggingOn_Field = value; }
        }

        /// <summary>
        /// Starts as an empty string, not null, so null-skipping appends would not skip it.
        /// </summary>
        public string DWARFVersion { get => DWARFVersion_Field; set => DWARFVersion_Field = value; }

        public bool ExternalTypes
        {
            get { return ExternalTypes_Field; }
            set { ExternalTypes_Field = value; }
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

        public bool ElreviaExtensions
        {
            get { return ElreviaExtensions_Field; }
            set { ElreviaExtensions_Field = value; }
        }

        public string ElreviaDiagnosticFormat
        {
            get { return ElreviaDiagnosticFormat_Field; }
            set { ElreviaDiagnosticFormat_Field = value; }
        }

        public bool ElreviaRTTI
        {
            get { return ElreviaRTTI_Field; }
            set { ElreviaRTTI_Field = value; }
        }

        public bool ElreviaAutoRefCount
        {
            get { return ElreviaAutoRefCount_Field; }
            set { ElreviaAutoRefCount_Field = value; }
        }

        public bool CatchUndefinedBehavior
        {
            get { return CatchUndefinedBehavior_Field; }
            set { CatchUndefinedBehavior_Field = value; }
        }

        public bool NoBuiltInc
        {
            get { return NoBuiltInc_Field; }
            set { NoBuiltInc_Field = value; }
        }

        public bool NoImplicitFloat
        {
            get { return NoImplicitFloat_Field; }
            set { NoImplicitFloat_Field = value; }
        }

        public bool NoStdSystemInc
        {
            get { return NoStdSystemInc_Field; }
            set { NoStdSystemInc_Field = value; }
        }

        public string TargetTriple
        {
            get { return TargetTriple_Field; }
            set { TargetTriple_Field = value; }
        }

        public bool ShortEnum
        {
            get { return ShortEnum_Field; }
            set { ShortEnum_Field = value; }
        }

        public string DataAlignment { get => DataAlignment_Field; set => DataAlignment_Field = value; }

        /// <summary>
        /// When true, AddOptionString omits --jobs even if batch compilation is enabled.
        /// </summary>
        public bool EmitPCH
        {
            get { return EmitPCH_Field; }
            set { EmitPCH_Field = value; }
        }

        /// <summary>
        /// Adds -include-pch only together with a PCHUsage other than "None" and a non-null
        /// PCHName.
        /// </summary>
        public bool IncludePCH
        {
            get { return IncludePCH_Field; }
            set { IncludePCH_Field = value; }
        }

        public bool EmitNativeObject
        {
            get { return EmitNativeObject_Field; }
            set { EmitNativeObject_Field = value; }
        }

        public bool EmitNativeAssembly
        {
            get { return EmitNativeAssembly_Field; }
            set { EmitNativeAssembly_Field = value; }
        }

        public bool UseElreviaABI
        {
            get { return UseElreviaABI_Field; }
            set { UseElreviaABI_Field = value; }
        }

        public bool GenObjFileUsingLLVM
        {
            get { return GenObjFileUsingLLVM_Field; }
            set { GenObjFileUsingLLVM_Field = value; }
        }

        public bool EmitConstructorAliases
        {
            get { return EmitConstructorAliases_Field; }
            set { EmitConstructorAliases_Field = value; }
        }

        public string RelocationModel
        {
            get { return RelocationModel_Field; }
            set { RelocationModel_Field = value; }
        }

        public bool UsePosIndCodeForObjectFile
        {
            get { return UsePosIndCodeForObjectFile_Field; }
            set { UsePosIndCodeForObjectFile_Field = value; }
        }

        public bool GenVerboseAssemblyOutput
        {
            get { return GenVerboseAssemblyOutput_Field; }
            set { GenVerboseAssemblyOutput_Field = value; }
        }

        /// <summary>
        /// Both start with preset text: TargetABI as the string "true", and TargetCPU as a named
        /// CPU.
        /// </summary>
        public string TargetABI { get => TargetABI_Field; set => TargetABI_Field = value; }
        public string TargetCPU { get => TargetCPU_Field; set => TargetCPU_Field = value; }

        public string UseFloatABI
        {
            get { return UseFloatABI_Field; }
            set { UseFloatABI_Field = value; }
        }

        public bool OnlyFramePointer
        {
            get { return OnlyFramePointer_Field; }
            set { OnlyFramePointer_Field = value; }
        }

        public bool FunctionSections
        {
            get { return FunctionSections_Field; }
            set { FunctionSections_Field = value; }
        }

        public bool UseSoftFloatingPoint
        {
            get { return UseSoftFloatingPoint_Field; }
            set { UseSoftFloatingPoint_Field = value; }
        }

        public bool NotUseCppHeaders
        {
            get { return NotUseCppHeaders_Field; }
            set { NotUseCppHeaders_Field = value; }
        }

        public bool DefineDeprecatedMacros
        {
            get { return DefineDeprecatedMacros_Field; }
            set { DefineDeprecatedMacros_Field = value; }
        }

        /// <summary>
        /// Starts as true, unlike the other bool properties, which default to false.
        /// </summary>
        public bool MacMessageLenght { get => MacMessageLenght_Field; set => MacMessageLenght_Field = value; }

        public bool EnableBlocksLangFeature
        {
            get { return EnableBlocksLangFeature_Field; }
            set { EnableBlocksLangFeature_Field = value; }
        }

        public bool UseSjLjExcpetions
        {
            get { return UseSjLjExcpetions_Field; }
            set { UseSjLjExcpetions_Field = value; }
        }

        public bool UseMappableDiagnostics
        {
            get { return UseMappableDiagnostics_Field; }
            set { UseMappableDiagnostics_Field = value; }
        }

        /// <summary>
        /// Starts as true.
        /// </summary>
        public bool UseColorsDiagnostics { get => UseColorsDiagnostics_Field; set => UseColorsDiagnostics_Field = value; }

        public bool EmitLLVM
        {
            get { return EmitLLVM_Field; }
            set { EmitLLVM_Field = value; }
        }

        public bool EnableExceptions
        {
            get { return EnableExceptions_Field; }
            set { EnableExceptions_Field = value; }
        }

        public bool SEH
        {
            get { return SEH_Field; }
            set { SEH_Field = value; }
        }

        public bool UnwindTables
        {
            get { return UnwindTables_Field; }
            set { UnwindTables_Field = value; }
        }

        public bool StackRealign
        {
            get { return StackRealign_Field; }
            set { StackRealign_Field = value; }
        }

        public string StackAlign { get => StackAlign_Field; set => StackAlign_Field = value; }

        public bool CPPCompileAlways
        {
            get { return CPPCompileAlways_Field; }
            set { CPPCompileAlways_Field = value; }
        }

        /// <summary>
        /// One of three conditions for --jobs, together with RunOutOfProcess and EmitPCH being
        /// false.
        /// </summary>
        public bool EnableBatchCompilation
        {
            get { return EnableBatchCompilation_Field; }
            set { EnableBatchCompilation_Field = value; }
        }

        /// <summary>
        /// Both limits start as numeric text and are exposed as strings.
        /// </summary>
        public string StopBatchAfterWarnings { get => StopBatchAfterWarnings_Field; set => StopBatchAfterWarnings_Field = value; }
        public string StopBatchAfterErrors { get => StopBatchAfterErrors_Field; set => StopBatchAfterErrors_Field = value; }

        public bool StopBatchAfterFirstError
        {
            get { return StopBatchAfterFirstError_Field; }
            set { StopBatchAfterFirstError_Field = value; }
        }

        public bool NoCommon
        {
            get { return NoCommon_Field; }
            set { NoCommon_Field = value; }
        }

        public bool DisableSpellChecking
        {
            get { return DisableSpellChecking_Field; }
            set { DisableSpellChecking_Field = value; }
        }

        public bool No__cxa_atexit_ForDestructors
        {
            get { return No__cxa_atexit_ForDestructors_Field; }
            set { No__cxa_atexit_ForDestructors_Field = value; }
        }

        public bool NoThreadsafeStatics
        {
            get { return NoThreadsafeStatics_Field; }
            set { NoThreadsafeStatics_Field = value; }
        }

        public string MainFileName
        {
            get { return MainFileName_Field; }
            set { MainFileName_Field = value; }
        }

        public string InputLanguageType { get => InputLanguageType_Field; set => InputLanguageType_Field = value; }

        public string LanguageStandard
        {
            get { return LanguageStandard_Field; }
            set { LanguageStandard_Field = value; }
        }

        public bool DisableOptimizations
        {
            get { return DisableOptimizations_Field; }
            set { DisableOptimizations_Field = value; }
        }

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

        /// <summary>
        /// Starts as "None" as text; it is separate from the boolean optimization flags above, and
        /// nothing here reconciles them.
        /// </summary>
        public string OptimizationLevel { get => OptimizationLevel_Field; set => OptimizationLevel_Field = value; }

        public string PredefineMacro
        {
            get { return PredefineMacro_Field; }
            set { PredefineMacro_Field = value; }
        }

        /// <summary>
        /// Starts as "1" as text.
        /// </summary>
        public string SetErrorLimit { get => SetErrorLimit_Field; set => SetErrorLimit_Field = value; }

        public string UndefineMacro
        {
            get { return UndefineMacro_Field; }
            set { UndefineMacro_Field = value; }
        }

        /// <summary>
        /// Appended unquoted after every other option, so its text is split into arguments exactly
        /// as written.
        /// </summary>
        public string UserSuppliedOptions
        {
            get { return UserSuppliedOptions_Field; }
            set { UserSuppliedOptions_Field = value; }
        }

        /// <summary>
        /// Appended unquoted right after UserSuppliedOptions, so a path containing spaces becomes
        /// several arguments.
        /// </summary>
        public string RemappingFile
        {
            get { return RemappingFile_Field; }
            set { RemappingFile_Field = value; }
        }

        public bool RequireMathFuncErrorNumber
        {
            get { return RequireMathFuncErrorNumber_Field; }
            set { RequireMathFuncErrorNumber_Field = value; }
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

        /// <summary>
        /// Used only when PCHUsage is not "None" and IncludePCH is true.
        /// </summary>
        public string PCHName
        {
            get { return PCHName_Field; }
            set { PCHName_Field = value; }
        }

        /// <summary>
        /// Compared to "None" with exact case, so "none" counts as a usage and still lets
        /// -include-pch through.
        /// </summary>
        public string PCHUsage { get => PCHUsage_Field; set => PCHUsage_Field = value; }

        public bool UTF8Output
        {
            get { return UTF8Output_Field; }
            set { UTF8Output_Field = value; }
        }

        /// <summary>
        /// Takes effect only when Compile has exactly one item; the name is used as given, with no
        /// OutputDir added.
        /// </summary>
        public string OutputFilename
        {
            get { return OutputFilename_Field; }
            set { OutputFilename_Field = value; }
        }

        public bool AutoDependencyOutput
        {
            get { return AutoDependencyOutput_Field; }
            set { AutoDependencyOutput_Field = value; }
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

        public bool ParallelDependencies
        {
            get { return ParallelDependencies_Field; }
            set { ParallelDependencies_Field = value; }
        }

        /// <summary>
        /// Passed unchanged after --jobs=, with no check that it is a number.
        /// </summary>
        public string SubProcessesNumber
        {
            get { return SubProcessesNumber_Field; }
            set { SubProcessesNumber_Field = value; }
        }

        public bool DependencyIncDepHeaders
        {
            get { return DependencyIncDepHeaders_Field; }
            set { DependencyIncDepHeaders_Field = value; }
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

        #endregion settable properties
    }
}
