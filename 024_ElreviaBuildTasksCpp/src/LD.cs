/*
 * Wraps an external linker as an MSBuild tool task and picks the executable from PlatformTarget.
 * Android and Android64 resolve it from the AndroidNDKLinkerFile environment variable, which
 * Execute sets from the property of the same name for Android before running the base task. The
 * other listed targets expand paths under the QUAVABEX variable. When a host object is present,
 * progress, command-line display and tool execution go through it, and tool output is decoded as
 * UTF-8; otherwise the base ToolTask launches the process. GetInputs gathers the object, library,
 * resource, form-resource and definition files once and caches them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Text;

using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Elrevia.Build.Tasks.Common;

namespace Elrevia.Build.Tasks.Cpp
{
	public class LD : BaseTask
	{
        /// <summary>
        /// Returned as ToolName, and used as the DisplayName fallback when platformDisplayMap has
        /// no entry for platformEnum.
        /// </summary>
        public static string TaskName = "ld";
        public static string MetadataLocation = "ldtask.xml";

        private ITaskItem[] ObjFiles_Field;
        private ITaskItem[] LibFiles_Field;
        private ITaskItem[] ResFiles_Field;
        private ITaskItem[] FormResources_Field;
        private ITaskItem[] DefFile_Field;
        private ITaskItem[] OutputFile_Field;
        private ITaskItem[] MapFile_Field;
        private string SysLibRoot_Field;
        private string SysRoot_Field;
        private bool ExceptionFrameHeader_Field;
        private string LinkerEmulation_Field;
        private string DynamicLinker_Field;
        private string RuntimeSearchPath_Field;
        private bool GenerateBuildID_Field;
        private bool GCSections_Field;
        private string VersionScriptFile_Field;
        private bool SharedLibrary_Field;
        private bool UndefinedSymbols_Field;
        private string ReportUnresolvedSymRef_Field;
        private bool RemoveUnreachableSymbols_Field;
        private string TargetArhitecture_Field;
        private string iOSMinimumVersion_Field;
        private string macOSMinimumVersion_Field;
        private string macOSArmMinimumVersion_Field;
        private bool DebugInfoOptimization_Field;
        private bool LinkDynamically_Field;
        private string LibraryPath_Field;
        private string FrameworkRoot_Field;
        private string SymbolsToExport_Field;
        private bool StartLibraryGroup_Field;
        private string StartLnk_Linux_Android_Field;
        private string StartLnk_IOS_Field;
        private bool ForceLoad_RtlHelper_Field;
        private string UsePackagesToLink_Field;
        private string Android_ObjectLinkerFile_Field;
        private string SetStartupCodeToUse_Field;
        /// <summary>
        /// Starts true, while every other bool setting here starts false until the project assigns
        /// it.
        /// </summary>
        private bool RemoveTmpLnkFile_Field = true;
        private string ObjectLinkerFile_Field;
        private bool ForceLoad_Rtl_Field;
        private string ForceLoadStaticLibraries_Field;
        private string UseLibrariesToLink_Field;
        private bool EndLibraryGroup_Field;
        private string SetEndCodeToUse_Field;
        private string FrameworkReferences_Field;
        private string OutputFileName_Field;
        private string SharedLibraryName_Field;
        private bool GenerateMapFile_Field;
        private string iOSOutputMapFile_Field;
        private string AndroidOutputMapFile_Field;
        private string AdditionalOptions_Field;
        private bool ExecutableStack_Field;
        private bool NoExecutableStack_Field;

        /// <summary>
        /// Copied into the AndroidNDKLinkerFile environment variable by Execute when PlatformTarget
        /// is Android, so that GenerateFullPathToTool can expand it later in the same run.
        /// </summary>
        public string AndroidNDKLinkerFile { get; set; }

        /// <summary>
        /// Need to set up the tasks before we do compiling
        /// </summary>
        /// <returns>true indicates success, false indicates failure</returns>
        public override bool Execute()
        {
            // The progress update needs the IBCBuildHostObject interface; without it the update is
            // skipped and the link still runs.
            IBCBuildHostObject hobj = this.HostObject as IBCBuildHostObject;
            if (hobj != null)
            {
                // Passes the output file name to the host's progress dialog before any linking
                // starts.
                hobj.UpdateProgressDialog(2, this.OutputFileName, 0, 0);
            }
            bool result = false;
            try
            {
                // Must come before base.Execute, because the Android tool path is expanded from
                // this variable during the base run. The change is process-wide, so the value
                // stays set for later tasks in the same process.
                this.CheckAndSetEnvironmentVariable("Android", "AndroidNDKLinkerFile", this.AndroidNDKLinkerFile);
                result = base.Execute();
            }
            finally
            {
            }
            return result;
        }

        /// <summary>
        /// Reports success whenever a host object exists and failure otherwise; it does not start
        /// the linker itself.
        /// </summary>
        protected virtual bool CallHostObjectToExecute()
        {
            if (HostObject == null)
                return false;
            return true;
        }

        /// <summary>
        /// Writes only when PlatformTarget equals APlatform exactly and the current value differs.
        /// PlatformTarget Android64 therefore leaves the variable as found, so for that target it
        /// has to be in the environment already.
        /// </summary>
        private void CheckAndSetEnvironmentVariable(string APlatform, 
            string AEnvironmentVariable, string AEnvironmentVariableNewValue)
        {
            string environmentVariable = Environment.GetEnvironmentVariable(AEnvironmentVariable);
            // do nothing if it's not the platform.
            if (this.PlatformTarget.Equals(APlatform))
            {
                // A null new value against an existing variable still counts as different, and
                // SetEnvironmentVariable with null removes the variable from the process.
                if ((environmentVariable == null) || (environmentVariable != AEnvironmentVariableNewValue))
                {
                    Environment.SetEnvironmentVariable(AEnvironmentVariable, AEnvironmentVariableNewValue);
                }
            }
        }

        protected override void AddOptionString(CommandLineBuilder b)
        {
            // Base options are added first, so the raw AdditionalOptions text lands after every
            // mapped switch; a null value adds nothing.
            base.AddOptionString(b);
            // Allow the user to specify unmapped/additional switches or the user needs to update the mapping
            b.AppendSwitchUnquotedIfNotNull("", AdditionalOptions);
        }

        protected override string GetCommandLine()
        {
            return base.GetCommandLine();
        }

        /// <summary>
        /// Gives the base task an LDCommandLineBuilder instead of a plain CommandLineBuilder for
        /// this tool's command line.
        /// </summary>
        protected override CommandLineBuilder CreateCommandLineBuilder()
        {
            return new LDCommandLineBuilder();
        }

        protected override HostObjectInitializationStatus InitializeHostObject()
        {
            // Returns UseAlternateToolToExecute whether or not a host object is set; the host is
            // reached through ExecuteTool instead.
            return HostObjectInitializationStatus.UseAlternateToolToExecute;
        }

        protected override int ExecuteTool(string pathToTool, string responseFileCommands, string commandLineCommands)
        {
            // UseToolTaskExecute forces a normal process launch even when a host object is
            // present.
            if (HostObject == null || UseToolTaskExecute)
            {
                return base.ExecuteTool(pathToTool, responseFileCommands, commandLineCommands);
            }
            // Wraps this task's Log and stores it as CallbackObject before the command is handed
            // to the host.
            CallbackObject = new CallBackObject(Log);
            IBDSHostObject h = HostObject as IBDSHostObject;
            // The host's return value becomes the tool's exit code. This path expects the host
            // object to implement IBDSHostObject.
            return h.ExecTool(pathToTool, responseFileCommands, commandLineCommands);
        }

        /// <summary>
        /// With a host object, error output is read as UTF-8; without one the ToolTask default
        /// applies.
        /// </summary>
        protected override Encoding StandardErrorEncoding
        {
            get
		    {
			    if (HostObject != null)
			    {
                    return Encoding.UTF8;				
			    }
			    return base.StandardErrorEncoding;
		    }

        }

        /// <summary>
        /// Same rule as the error stream: UTF-8 under a host object, otherwise the ToolTask
        /// default.
        /// </summary>
        protected override Encoding StandardOutputEncoding
        {
            get
            {
                if (HostObject != null)
                {
                    return Encoding.UTF8;
                }
                return base.StandardOutputEncoding;
            }

        }

        protected override void BeforeGetCommandLine(CommandLineBuilder b)
        {
            base.BeforeGetCommandLine(b);
        }

        /// <summary>
        /// Left empty, so no positional arguments follow the options on the linker command line.
        /// </summary>
        protected override void AddParamString(CommandLineBuilder b)
        {
            // no code; overridden from base
        }
        
        /// <summary>
        /// Only the exact string Android maps to ldandroid; Android64 and every other target show
        /// as ld.
        /// </summary>
        protected string GetTaskDisplayName()
        {
            if (this.PlatformTarget.Equals("Android"))
                return "ldandroid";
            else
                return "ld";
        }

        /// <summary>
        /// Without an IBDSHostObject the command line is not shown at all. The third argument
        /// passed to the host is an empty string.
        /// </summary>
        protected override void ShowCommandLine(string message)
        {
            IBDSHostObject h = HostObject as IBDSHostObject;
            if (h != null)
                h.ShowCommandLine(this.GetTaskDisplayName(), message, String.Empty);
        }

        protected override string ToolName
        {
            get
            {
                return TaskName;
            }
        }

        protected override string DisplayName
        {
            get
            {
                // Looks up a platform-specific name keyed on platformEnum, and returns ld when the
                // map has no entry.
                if (platformDisplayMap.ContainsKey(platformEnum))
                    return platformDisplayMap[platformEnum];
                return TaskName;
            }
        }

        /// <summary>
        /// Platform names are compared exactly and case-sensitively. The iOS device, simulator and
        /// OSX targets share %QUAVABEX%\bin\ld.exe, except iOSSimARM64, which uses its own executable.
        /// Any unlisted platform, including Win32, throws.
        /// </summary>
        protected override string GenerateFullPathToTool()
        {
            if (this.PlatformTarget == "iOSSimulator")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\ld.exe");
            }
            else if (this.PlatformTarget == "iOSSimARM64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\bcciossimarm64.exe");
            }
            else if (this.PlatformTarget == "iOSDevice32")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\ld.exe");
            }
            else if (this.PlatformTarget == "iOSDevice64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\ld.exe");
            }
            else if (this.PlatformTarget == "Android")
            {
                // If AndroidNDKLinkerFile is unset, ExpandEnvironmentVariables leaves the text
                // unchanged, so the returned path is the literal %AndroidNDKLinkerFile%.
                return Environment.ExpandEnvironmentVariables(@"%AndroidNDKLinkerFile%");
            }
            else if (this.PlatformTarget == "Android64")
            {
                return Environment.ExpandEnvironmentVariables(@"%AndroidNDKLinkerFile%");
            }
            else if (this.PlatformTarget == "Linux64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\ld-linux.exe"); 
            }
            else if (this.PlatformTarget == "OSX64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\ld.exe");
            }
            else if (this.PlatformTarget == "OSXARM64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\ld.exe");
            }
            else
                throw new Exception("Platform not supported:" + this.PlatformTarget);
        }

        /// <summary>
        /// Builds the list once and caches it in inputProperties, so later calls return the same
        /// array even if the file properties change. A non-null GetInputsOverride result takes
        /// precedence. Otherwise items are concatenated in the order object, library, resource,
        /// form-resource and definition, and null arrays are skipped. For example, 2 ObjFiles, null
        /// LibFiles and 1 DefFile give 3 inputs.
        /// </summary>
        protected override Microsoft.Build.Framework.ITaskItem[] GetInputs()
        {
            if (inputProperties == null)
            {
                inputProperties = GetInputsOverride();
                if (inputProperties == null)
                {
                    List<ITaskItem> files = new List<ITaskItem>();
                    if (this.ObjFiles != null)
                        foreach (var f in this.ObjFiles)
                            files.Add(f);
                    if (this.LibFiles != null)
                        foreach (var f in this.LibFiles)
                            files.Add(f);
                    if (this.ResFiles!= null)
                        foreach (var f in this.ResFiles)
                            files.Add(f);
                    if (this.FormResources != null)
                        foreach (var f in this.FormResources)
                            files.Add(f);
                    if (this.DefFile != null)
                        foreach (var f in this.DefFile)
                            files.Add(f);
                    inputProperties = files.ToArray();
                }
            }
            return inputProperties;
        }

        /// <summary>
        /// This and the next four arrays feed GetInputs; any of them may be null.
        /// </summary>
        public ITaskItem[] ObjFiles
        {
            get { return ObjFiles_Field; }
            set { ObjFiles_Field = value; }
        }

        public ITaskItem[] LibFiles
        {
            get { return LibFiles_Field; }
            set { LibFiles_Field = value; }
        }

        public ITaskItem[] ResFiles
        {
            get { return ResFiles_Field; }
            set { ResFiles_Field = value; }
        }

        public ITaskItem[] FormResources
        {
            get { return FormResources_Field; }
            set { FormResources_Field = value; }
        }

        public ITaskItem[] DefFile
        {
            get { return DefFile_Field; }
            set { DefFile_Field = value; }
        }

        /// <summary>
        /// Marked Output so that MSBuild hands the value back to the project after the task runs.
        /// </summary>
        [Output]
        public ITaskItem[] OutputFile
        {
            get { return OutputFile_Field; }
            set { OutputFile_Field = value; }
        }

        /// <summary>
        /// Also an output parameter that the project can read after the task runs.
        /// </summary>
        [Output]
        public ITaskItem[] MapFile
        {
            get { return MapFile_Field; }
            set { MapFile_Field = value; }
        }

        public string SysLibRoot
        {
            get { return SysLibRoot_Field; }
            set { SysLibRoot_Field = value; }
        }

        public string SysRoot
        {
            get { return SysRoot_Field; }
            set { SysRoot_Field = value; }
        }

        public bool ExceptionFrameHeader
        {
            get { return ExceptionFrameHeader_Field; }
            set { ExceptionFrameHeader_Field = value; }
        }

        public string LinkerEmulation
        {
            get { return LinkerEmulation_Field; }
            set { LinkerEmulation_Field = value; }
        }

        public string DynamicLinker
        {
            get { return DynamicLinker_Field; }
            set { DynamicLinker_Field = value; }
        }

        public string RuntimeSearchPath
        {
            get { return RuntimeSearchPath_Field; }
            set { RuntimeSearchPath_Field = value; }
        }

        public bool GenerateBuildID
        {
            get { return GenerateBuildID_Field; }
            set { GenerateBuildID_Field = value; }
        }

        public bool GCSections
        {
            get { return GCSections_Field; }
            set { GCSections_Field = value; }
        }

        public string VersionScriptFile
        {
            get { return VersionScriptFile_Field; }
            set { VersionScriptFile_Field = value; }
        }

        public bool SharedLibrary
        {
            get { return SharedLibrary_Field; }
            set { SharedLibrary_Field = value; }
        }

        public bool UndefinedSymbols
        {
            get { return UndefinedSymbols_Field; }
            set { UndefinedSymbols_Field = value; }
        }

        public string ReportUnresolvedSymRef
        {
            get { return ReportUnresolvedSymRef_Field; }
            set { ReportUnresolvedSymRef_Field = value; }
        }

        public bool RemoveUnreachableSymbols
        {
            get { return RemoveUnreachableSymbols_Field; }
            set { RemoveUnreachableSymbols_Field = value; }
        }

        public string TargetArhitecture
        {
            get { return TargetArhitecture_Field; }
            set { TargetArhitecture_Field = value; }
        }

        public string iOSMinimumVersion
        {
            get { return iOSMinimumVersion_Field; }
            set { iOSMinimumVersion_Field = value; }
        }

        public string macOSMinimumVersion
        {
            get { return macOSMinimumVersion_Field; }
            set { macOSMinimumVersion_Field = value; }
        }

        public string macOSArmMinimumVersion
        {
            get { return macOSArmMinimumVersion_Field; }
            set { macOSArmMinimumVersion_Field = value; }
        }

        public bool DebugInfoOptimization
        {
            get { return DebugInfoOptimization_Field; }
            set { DebugInfoOptimization_Field = value; }
        }

        public bool LinkDynamically
        {
            get { return LinkDynamically_Field; }
            set { LinkDynamically_Field = value; }
        }

        public string LibraryPath
        {
            get { return LibraryPath_Field; }
            set { LibraryPath_Field = value; }
        }

        public string FrameworkRoot
        {
            get { return FrameworkRoot_Field; }
            set { FrameworkRoot_Field = value; }
        }

        public string SymbolsToExport
        {
            get { return SymbolsToExport_Field; }
            set { SymbolsToExport_Field = value; }
        }

        public bool StartLibraryGroup
        {
            get { return StartLibraryGroup_Field; }
            set { StartLibraryGroup_Field = value; }
        }

        public string StartLnk_Linux_Android
        {
            get { return StartLnk_Linux_Android_Field; }
            set { StartLnk_Linux_Android_Field = value; }
        }

        public string StartLnk_IOS
        {
            get { return StartLnk_IOS_Field; }
            set { StartLnk_IOS_Field = value; }
        }

        public bool ForceLoad_RtlHelper
        {
            get { return ForceLoad_RtlHelper_Field; }
            set { ForceLoad_RtlHelper_Field = value; }
        }

        public string UsePackagesToLink
        {
            get { return UsePackagesToLink_Field; }
            set { UsePackagesToLink_Field = value; }
        }

        public string Android_ObjectLinkerFile
        {
            get { return Android_ObjectLinkerFile_Field; }
            set { Android_ObjectLinkerFile_Field = value; }
        }

        public string SetStartupCodeToUse
        {
            get { return SetStartupCodeToUse_Field; }
            set { SetStartupCodeToUse_Field = value; }
        }

        public bool RemoveTmpLnkFile
        {
            get { return RemoveTmpLnkFile_Field; }
            set { RemoveTmpLnkFile_Field = value; }
        }

        public string ObjectLinkerFile
        {
            get { return ObjectLinkerFile_Field; }
            set { ObjectLinkerFile_Field = value; }
        }

        public bool ForceLoad_Rtl
        {
            get { return ForceLoad_Rtl_Field; }
            set { ForceLoad_Rtl_Field = value; }
        }

        public string ForceLoadStaticLibraries
        {
            get { return ForceLoadStaticLibraries_Field; }
            set { ForceLoadStaticLibraries_Field = value; }
        }

        public string UseLibrariesToLink
        {
            get { return UseLibrariesToLink_Field; }
            set { UseLibrariesToLink_Field = value; }
        }

        public bool EndLibraryGroup
        {
            get { return EndLibraryGroup_Field; }
            set { EndLibraryGroup_Field = value; }
        }

        public string SetEndCodeToUse
        {
            get { return SetEndCodeToUse_Field; }
            set { SetEndCodeToUse_Field = value; }
        }

        public string FrameworkReferences
        {
            get { return FrameworkReferences_Field; }
            set { FrameworkReferences_Field = value; }
        }

        /// <summary>
        /// Besides its use in option mapping, it is the name shown in the host's progress dialog by
        /// Execute.
        /// </summary>
        public string OutputFileName
        {
            get { return OutputFileName_Field; }
            set { OutputFileName_Field = value; }
        }

        public string SharedLibraryName
        {
            get { return SharedLibraryName_Field; }
            set { SharedLibraryName_Field = value; }
        }

        public bool GenerateMapFile
        {
            get { return GenerateMapFile_Field; }
            set { GenerateMapFile_Field = value; }
        }

        public string iOSOutputMapFile
        {
            get { return iOSOutputMapFile_Field; }
            set { iOSOutputMapFile_Field = value; }
        }

        public string AndroidOutputMapFile
        {
            get { return AndroidOutputMapFile_Field; }
            set { AndroidOutputMapFile_Field = value; }
        }

        /// <summary>
        /// Appended verbatim by AddOptionString, unquoted and after all mapped options.
        /// </summary>
        public string AdditionalOptions
        {
            get { return AdditionalOptions_Field; }
            set { AdditionalOptions_Field = value; }
        }

        public bool ExecutableStack
        {
            get { return ExecutableStack_Field; }
            set { ExecutableStack_Field = value; }
        }

        /// <summary>
        /// ExecutableStack and NoExecutableStack are independent flags, and nothing here stops both
        /// from being set together.
        /// </summary>
        public bool NoExecutableStack
        {
            get { return NoExecutableStack_Field; }
            set { NoExecutableStack_Field = value; }
        }
    }
}
