/*
 * Runs an external linker as an MSBuild tool task and reports progress and completion to an IDE
 * host object when one is attached. Execute notifies the host, runs the base task, and always
 * signals post-link afterwards. While the command line is built, GetCommandLine first lets the
 * host swap some input paths for aliases, then the base class builds the line through
 * ILinkCommandLineBuilder, calling BeforeGetCommandLine, AddOptionString and AddParamString.
 * AddParamString moves the project's own object file just after sysinit.obj and writes the
 * positional file groups. GetInputs gathers and caches every input item, and LDCommandLineBuilder
 * quotes any argument containing a hyphen, plus or slash.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Microsoft.Build.Tasks;
using Elrevia.Build.Tasks.Common;

namespace Elrevia.Build.Tasks.Cpp
{
    public class ILINK32 : BaseTask
    {

        /// <summary>
        /// Must be non-null by the time AddParamString runs, since it is enumerated there without a
        /// check; AddParamString may also replace it with a reordered array.
        /// </summary>
        public ITaskItem[] ObjFiles {get; set;}
        public ITaskItem[] LibFiles {get; set;}
        public ITaskItem[] ResFiles {get; set;}
        /// <summary>
        /// Counted as inputs and given aliases, but never written to the positional part of the
        /// command line, and their item specs are left unchanged.
        /// </summary>
        public ITaskItem[] FormResources {get; set;}
        public ITaskItem[] DefFile { get; set; }
        [Output]
        public ITaskItem[] OutputFile {get; set;}
        [Output]
        public ITaskItem[] StateFiles { get; set; }
        [Output]
        public ITaskItem[] MapFile { get; set; }
        [Output]
        public ITaskItem[] SymbolFile { get; set; }
        [Output]
        public ITaskItem[] ImportLibrary { get; set; }
        [Output]
        public ITaskItem[] PackageStaticLibrary { get; set; }

        public string LibraryPath { get; set; }
        public string SysLibraryPath { get; set; }
        /// <summary>
        /// Written as -Fr by BeforeGetCommandLine only when it is not null.
        /// </summary>
        public string SysRoot { get; set; }
        public string Frameworks { get; set; }
        /// <summary>
        /// Passed to the host progress dialog at the start of Execute.
        /// </summary>
        public string OutputFileName { get; set; }
        public string MapFileName { get; set; }

        public string ObjectSearchPath { get; set; }
        public string IntermediateOutputPath { get; set; }
        public string BpiLibOutputDir { get; set; }

        public bool ImageChecksum { get; set; }

        /// <summary>
        /// Appended verbatim and unquoted after every other option, so it can carry several
        /// switches at once.
        /// </summary>
        public string AdditionalOptions { get; set; }

        public string iOSMinimumVersion { get; set; } = @"11.0";

        public string macOSMinimumVersion { get; set; } = @"10.9";

        public string macOSArmMinimumVersion { get; set; } = @"11.0";

        public bool LinkwithSQL { get; set; } = true;

        public bool LinkwithIntebaseTogo { get; set; } = true;

        public bool LinkwithMidas { get; set; } = true;

        public bool LinkwithSSLandCrypto { get; set; }

        public bool LinkwithZLib { get; set; } = true;

        public bool LinkwithSQLite { get; set; } = true;

        public bool LinkwithIndy { get; set; } = true;

        public bool LinkwithRegEx { get; set; } = true;

        public bool LinkwithDUnitXRuntime { get; set; }
        public bool LinkwithPThread { get; set; } = true;

        public string AdditionalLinkerFiles { get; set; }

        public bool FastTLS { get; set; }

        public string FileAlignment { get; set; } = "0x00000200";

        public string ObjectAlignment { get; set; } = "0x00001000";

        public bool TSAware { get; set; }

        public bool NXCompat { get; set; } = true;

        public bool HighEntropyVa { get; set; } = true;

        public bool DynamicBase { get; set; } = true;

        public bool LargeAddressAware { get; set; }

        public string HeapInfo { get; set; } = "0";

        public string HeapCode { get; set; } = "0";

        public string HeapROData { get; set; } = "0";

        public string HeapData { get; set; } = "0";

        public string HeapTDS { get; set; } = "0";

        public string HeapDwarf_aranges { get; set; } = "0";
        public string HeapDwarf_macinfo { get; set; } = "0";
        public string HeapDwarf_pubtypes { get; set; } = "0";
        public string HeapDwarf_info { get; set; } = "0";
        public string HeapDwarf_abbrev { get; set; } = "0";
        public string HeapDwarf_line { get; set; } = "0";
        public string HeapDwarf_str { get; set; } = "0";
        public string HeapDwarf_loc { get; set; } = "0";
        public string HeapDwarf_ranges { get; set; } = "0";

        public bool FullDebugInfo { get; set; }

        public bool RemoveTmpLnkFile { get; set; } = true;

        public bool ReplaceResources { get; set; }

        public bool ClearState { get; set; }

        public bool GenerateImportLibrary { get; set; }

        public bool GenerateLibFile { get; set; }

        public bool GenerateDRC { get; set; }

        public bool DisableIncrementalLinking { get; set; }

        public bool CaseSensitive { get; set; }

        public string MaxErrors { get; set; } = "0";

        public bool Verbose { get; set; }

        public bool SuppressBanner { get; set; }

        public bool KeepOutputFiles { get; set; }

        public bool DisplayTime { get; set; }

        public string DelayLoadDll { get; set; }

        /// <summary>
        /// GetCommandLine adds semicolon-separated "alias"="fullpath" entries to this value,
        /// keeping whatever the caller set first.
        /// </summary>
        public string FilenameAlias { get; set; }

        public string AppType { get; set; } = "Console";

        public string WinAppType { get; set; } = "Executable";

        public string SymbolsToExport { get; set; }

        public bool GenerateMapFile { get; set; }
        public bool MapWithMangledNames { get; set; }

        public string MapFileType { get; set; } = "Segments";
        public string BaseAddress { get; set; } = "0x00400000";
        public string HeapReserveSize { get; set; } = "0x00100000";
        public string HeapCommitSize { get; set; } = "0x00001000";
        public string StackReserveSize { get; set; } = "0x00100000";
        public string StackCommitSize { get; set; } = "0x00002000";

        public string Description { get; set; }
        public string ImageComment { get; set; }

        public string SectionFlags { get; set; }

        public string ImageFlags { get; set; }

        public string OSVersion { get; set; } = "6.0";
        public string SubSysVersion { get; set; } = "6.0";
        public string UserVersion { get; set; } = "0.0";

        public string PackageType { get; set; } = "Both";

        public string PackageBaseName { get; set; }

        public bool AllWarnings { get; set; }
        public bool DisableWarnings { get; set; }
        public bool SelectedWarnings { get; set; } = true;
        public bool wexp { get; set; } = true;
        public bool wrty { get; set; } = true;
        public bool wdup { get; set; } = true;
        public bool wdpl { get; set; }
        public bool wnou { get; set; } = true;
        public bool wuld { get; set; } = true;
        public bool wsrd { get; set; } = true;
        public bool wdee { get; set; } = true;
        public bool wsnf { get; set; } = true;

        public ILINK32()
        {
        }

        /// <summary>
        /// Supplies ToolName and is the DisplayName fallback when the platform has no display
        /// entry.
        /// </summary>
        public static string TaskName = "ilink32";
        public static string MetadataLocation = "ilink32task.xml";

        public override bool Execute()
        {
            // Without a host object of this type, the task runs with no progress update and no
            // post-link notification.
            IBCBuildHostObject hostObject = this.HostObject as IBCBuildHostObject;
            if (hostObject != null)
            {
                hostObject.UpdateProgressDialog(2, this.OutputFileName, 0, 0);
            }

            bool rc = false;
            try
            {
                // The finally block makes ILinkPostLink run even when base.Execute throws; the
                // exception still propagates and nothing is returned.
                rc = base.Execute();
            }
            finally
            {
                if (hostObject != null)
                {
                    hostObject.ILinkPostLink();
                }
            }

            return rc;

        }

        protected override HostObjectInitializationStatus InitializeHostObject()
        {
            // Tells ToolTask to run the linker executable rather than let the host object perform
            // the work.
            return HostObjectInitializationStatus.UseAlternateToolToExecute;
        }

        protected override System.Text.Encoding StandardErrorEncoding
        {
            get
            {
                // The linker's standard error and standard output are both decoded as UTF-8.
                return Encoding.UTF8;
            }
        }

        protected override System.Text.Encoding StandardOutputEncoding
        {
            get
            {
                return Encoding.UTF8;
            }
        }
        protected override void BeforeGetCommandLine(CommandLineBuilder b)
        {
            base.BeforeGetCommandLine(b);
            // Added after the base switches, and only when SysRoot is set.
            b.AppendSwitchIfNotNull("-Fr", SysRoot);
        }

        protected override string GetCommandLine()
        {
            var hostObject = this.HostObject as IBCBuildHostObject;
            if(hostObject != null)
            {
                string alias = "";
                if (FilenameAlias == null)
                {
                    // Normalising null to an empty string lets the Length checks and += below
                    // work.
                    FilenameAlias = "";
                }
                if(DefFile != null)
                {
                    foreach (ITaskItem file in DefFile)
                    {
                        // Each path is resolved against the project file's directory. When the
                        // host returns an alias, the item spec is replaced so the command line
                        // names the alias. The mapping is also recorded; for example, alias a1 for
                        // C:\proj\app.def adds "a1"="C:\proj\app.def".
                        var filepath = System.IO.Path.GetFullPath(System.IO.Path.GetFullPath(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(ProjectFileName), file.ItemSpec)));
                        if(hostObject.ILinkAliasVFSFile(filepath, out alias))
                        {
                            file.ItemSpec = alias;
                            // Add alias.
                            if (FilenameAlias.Length > 0)
                            {
                                // The separator goes only between entries, so the list never
                                // starts with a semicolon.
                                FilenameAlias += ';';
                            }
                            FilenameAlias += String.Format("\"{0}\"=\"{1}\"", alias, filepath);
                        }
                    }
                }
                if (ResFiles != null)
                {
                    foreach (ITaskItem file in ResFiles)
                    {
                        var filepath = System.IO.Path.GetFullPath(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(ProjectFileName), file.ItemSpec));
                        if(hostObject.ILinkAliasVFSFile(filepath, out alias))
                        {
                            file.ItemSpec = alias;
                            // Add alias.
                            if (FilenameAlias.Length > 0)
                            {
                                FilenameAlias += ';';
                            }
                            FilenameAlias += String.Format("\"{0}\"=\"{1}\"", alias, filepath);
                        }
                    }
                }
                if (FormResources != null)
                {
                    foreach(ITaskItem file in FormResources)
                    {
                        var filepath = System.IO.Path.GetFullPath(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(ProjectFileName), file.ItemSpec));
                        // Only the mapping is recorded here; the item spec keeps its original
                        // path.
                        if(hostObject.ILinkAliasVFSFile(filepath, out alias))
                        {
                            // Add alias.
                            if (FilenameAlias.Length > 0)
                            {
                                FilenameAlias += ';';
                            }
                            FilenameAlias += String.Format("\"{0}\"=\"{1}\"", alias, filepath);
                        }
                    }
                }
            }
            
            // Must come after the aliasing above, because the base builds the line from the
            // rewritten item specs and FilenameAlias.
            return base.GetCommandLine();
        }

        override protected CommandLineBuilder CreateCommandLineBuilder()
        {
            // Selecting the builder here controls how arguments are quoted on the linker command
            // line.
            return new ILinkCommandLineBuilder();
        }

        protected override void AddParamString(CommandLineBuilder b)
        {
            // The project's own object file is the project file name with a .obj extension, e.g.
            // App.cbproj gives App.obj.
            string OFile = System.IO.Path.GetFileNameWithoutExtension(ProjectFileName) + ".obj";
            List<ITaskItem> _ObjFiles = new List<ITaskItem>();
            ITaskItem projectFirstObj = null;
            bool OFileFound = false;
            foreach (ITaskItem OFile2 in this.ObjFiles)
            {
                // The match is on the file name only and ignores case; every other object file
                // keeps its relative order.
                if (String.Compare(System.IO.Path.GetFileName(OFile2.ItemSpec), OFile, true) != 0)
                {
                    _ObjFiles.Add(OFile2);
                }
                else
                {
                    projectFirstObj = OFile2;
                    OFileFound = true;
                }
            }
            if(OFileFound)
            {
                bool sysInitFound = false;
                if (_ObjFiles.Count > 0)
                {
                    for (int i = 0; i < _ObjFiles.Count; i++)
                    {
                        // This match is case-sensitive. Example: [c0w32.obj, App.obj, sysinit.obj,
                        // unit1.obj] becomes [c0w32.obj, sysinit.obj, unit1.obj]; sysinit.obj is
                        // at index 1, so App.obj is inserted at 2, giving [c0w32.obj, sysinit.obj,
                        // App.obj, unit1.obj].
                        if (String.Compare(System.IO.Path.GetFileName(_ObjFiles[i].ItemSpec), "sysinit.obj") == 0)
                        {
                            _ObjFiles.Insert(i + 1, projectFirstObj);
                            sysInitFound = true;
                        }
                    }
                }
                if(!sysInitFound)
                {
                    // With no sysinit.obj present, the project object goes last.
                    _ObjFiles.Add(projectFirstObj);
                }
                this.ObjFiles = _ObjFiles.ToArray();
            }
            // The linker reads the files as positional groups in this order: objects, output, map,
            // libraries, definition file, resources. The separator is appended even when a group
            // is null, so each later group keeps its position.
            b.AppendFileNamesIfNotNull(ObjFiles, " ");
            b.AppendSwitch(base.Metadata.InputSeparator);
            b.AppendFileNamesIfNotNull(OutputFile, "");
            b.AppendSwitch(base.Metadata.InputSeparator);
            b.AppendFileNamesIfNotNull(MapFile, "");
            b.AppendSwitch(base.Metadata.InputSeparator);
            b.AppendFileNamesIfNotNull(LibFiles, " ");
            b.AppendSwitch(base.Metadata.InputSeparator);
            b.AppendFileNamesIfNotNull(DefFile, "");
            b.AppendSwitch(base.Metadata.InputSeparator);
            b.AppendFileNamesIfNotNull(ResFiles, " ");
        }
        protected override void AddOptionString(CommandLineBuilder b)
        {
            // -G8 precedes all options added by the base class.
            b.AppendSwitch("-G8");
            base.AddOptionString(b);
            b.AppendSwitchUnquotedIfNotNull("", AdditionalOptions);
        }

        protected override void ShowCommandLine(string message)
        {
            // The command line is shown only through an IBDSHostObject; otherwise nothing is
            // shown, because the base method is not called.
            var hostObject = this.HostObject as IBDSHostObject;
            if (hostObject != null)
            {
                hostObject.ShowCommandLine(DisplayName, message, String.Empty);
            }
        }

        protected override string ToolName { get{ return TaskName; } }
        protected override string DisplayName
        {
            get
            {
                // A platform with an entry in platformDisplayMap gets its mapped display name; any
                // other platform falls back to TaskName.
                if (platformDisplayMap.ContainsKey(platformEnum))
                {
                    return platformDisplayMap[platformEnum];
                }
                else
                {
                    return TaskName;
                }
            }
        }
        /// <summary>
        /// Chooses the linker executable under %QUAVABEX%\bin by PlatformTarget. OSX32 and Linux32 share
        /// xlink.exe, and any other platform throws, which stops the build.
        /// </summary>
        protected override String GenerateFullPathToTool()
        {
            if (PlatformTarget == "Win32")
            {
                return Environment.ExpandEnvironmentVariables("%QUAVABEX%\\bin\\ilink32.exe");
            }
            else if (PlatformTarget == "Win64")
            {
                return Environment.ExpandEnvironmentVariables("%QUAVABEX%\\bin\\ilink64.exe");
            }
            else if (PlatformTarget == "OSX32")
            {
                return Environment.ExpandEnvironmentVariables("%QUAVABEX%\\bin\\xlink.exe");
            }
            else if (PlatformTarget == "Linux32")
            {
                return Environment.ExpandEnvironmentVariables("%QUAVABEX%\\bin\\xlink.exe");
            }
            throw new Exception("Platform not supported:" + PlatformTarget);
        }
        protected override ITaskItem[] GetInputs()
        {
            // The result is computed once and cached; an empty array is not null, so later calls
            // reuse it too. Items are gathered as objects, libraries, resources, form resources,
            // then definition files.
            if (this.inputProperties == null)
            {
                // A non-null result from GetInputsOverride takes precedence over the collected
                // lists.
                this.inputProperties = GetInputsOverride();
                if (this.inputProperties == null)
                {
                    List<ITaskItem> _inputs = new List<ITaskItem>();
                    if (this.ObjFiles != null)
                    {
                        foreach (ITaskItem item in ObjFiles)
                        {
                            _inputs.Add(item);
                        }
                    }
                    if (this.LibFiles != null)
                    {
                        foreach (ITaskItem item in LibFiles)
                        {
                            _inputs.Add(item);
                        }
                    }
                    if (this.ResFiles != null)
                    {
                        foreach (ITaskItem item in ResFiles)
                        {
                            _inputs.Add(item);
                        }
                    }
                    if (this.FormResources != null)
                    {
                        foreach (ITaskItem item in FormResources)
                        {
                            _inputs.Add(item);
                        }
                    }
                    if (this.DefFile != null)
                    {
                        foreach (ITaskItem item in DefFile)
                        {
                            _inputs.Add(item);
                        }
                    }
                    this.inputProperties = _inputs.ToArray();
                }
            }
            return this.inputProperties;
        }
    }

    public class LDCommandLineBuilder : CommandLineBuilder
    {
        /// <summary>
        /// Any hyphen, plus or slash forces quoting, so -L/usr/lib is quoted even though the base
        /// rule alone might leave it bare.
        /// </summary>
        private Regex needQuotes = new Regex(@"[-+/]");
        protected override bool IsQuotingRequired(string parameter)
        {
            return base.IsQuotingRequired(parameter) || needQuotes.IsMatch(parameter);
        }
    }

}
