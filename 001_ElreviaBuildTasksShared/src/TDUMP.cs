/*
 * Wraps the tdump executable as an MSBuild command-line task. The many properties only store
 * values; this class adds just "-ns" to the command line itself. GenerateFullPathToTool picks the
 * executable from PlatformTarget. GetInputs gathers the Filename and ListFile items once and
 * caches them in the inherited inputProperties.
 */
namespace Elrevia.Build.Tasks.Shared
{
    /// <summary>
    /// Overrides the command-line hooks, the tool path, the encodings and the input list of the
    /// inherited CommandLineTask.
    /// </summary>
    public class TDUMP : Elrevia.Build.Tasks.Common.CommandLineTask
    {
        // Holds the properties
        private Microsoft.Build.Framework.ITaskItem[] Filename_Field;

        private Microsoft.Build.Framework.ITaskItem[] ListFile_Field;

        private Microsoft.Build.Framework.ITaskItem[] Output_Field;

        private bool _8BitASCII_Field;

        private bool _7BitASCII_Field;

        private bool Verbose_Field;

        private bool Raw_Field;

        private bool NoDemangling_Field;

        private bool Executable_Field;

        private bool DisableExeDebugInfo_Field;

        private bool DisableExeLineNumbers_Field;

        private bool DisableExeHeader_Field;

        private string ListExportsOnly_Field;

        private bool IncludeOnlyExeTableId_Field;

        private bool HDR_Field;

        private bool OBJ_Field;

        private bool FIX_Field;

        private bool NAM_Field;

        private bool ENT_Field;

        private bool DisableExeRelocationRecords_Field;

        private string ListImportsOnly_Field;

        private string ListImportedModulesOnly_Field;

        private bool DisplayRelocationTable_Field;

        private bool Object_Field;

        private bool DisplayDebugInfoInObj_Field;

        private string IncludeRecord_Field;

        private string ExcludeRecord_Field;

        private bool Library_Field;

        private bool DisplayDebugInfoInLib_Field;

        private string DisplayIMPDEF_Field;

        private string DisplayEXPDEF_Field;

        private bool Unassemble_Field;


        #region Command-Line Tool Overrides.
        protected override void BeforeGetCommandLine(Microsoft.Build.Utilities.CommandLineBuilder pCommandLineBuilder)
        {
            // Every run gets -ns, whatever the other properties hold.
            pCommandLineBuilder.AppendSwitch("-ns");
        }

        /// <summary>
        /// Tells MSBuild to run the external tool rather than hand the work to a host object.
        /// </summary>
        protected override Microsoft.Build.Utilities.HostObjectInitializationStatus InitializeHostObject()
        {
            return Microsoft.Build.Utilities.HostObjectInitializationStatus.UseAlternateToolToExecute;
        }

        /// <summary>
        /// Both stream encodings are left to the base task, unlike OBJCOPY, which forces UTF-8.
        /// </summary>
        protected override System.Text.Encoding StandardErrorEncoding
        {
            get
            {
                return base.StandardErrorEncoding;
            }
        }

        protected override System.Text.Encoding StandardOutputEncoding
        {
            get
            {
                return base.StandardOutputEncoding;
            }
        }


        /// <summary>
        /// Serves as both ToolName and the DisplayName fallback, so both read "tdump".
        /// </summary>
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
                // A platform that has an entry in the inherited platformDisplayMap shows that
                // entry instead of the task name.
                if (platformDisplayMap.ContainsKey(platformEnum))
                    return platformDisplayMap[platformEnum];

                return TaskName;
            }
        }

        protected override string GenerateFullPathToTool()
        {
            // Win64 selects tdump64.exe, while Win32, OSX32 and Linux32 all use tdump.exe from the
            // bin folder under QUAVABEX. The comparisons are exact and case-sensitive, so a value
            // such as "win32" matches none of them.
            if (this.PlatformTarget == "Win32")
                return System.Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\tdump.exe");
            else if (this.PlatformTarget == "Win64")
                return System.Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\tdump64.exe");
            else if (this.PlatformTarget == "OSX32")
            {
                return System.Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\tdump.exe");
            }
            else if (this.PlatformTarget == "Linux32")
            {
                return System.Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\tdump.exe");
            }
            // Any other PlatformTarget, including null, ends in an exception instead of a path.
            throw new System.Exception("Platform not supported:" + this.PlatformTarget);
        }
        #endregion


        protected override Microsoft.Build.Framework.ITaskItem[] GetInputs()
        {
            // Built once and cached, so later calls return the same array even if Filename or
            // ListFile change.
            if (inputProperties == null)
            {
                // A non-null result from GetInputsOverride is used as it is; the list is built
                // here only when that returns null.
                inputProperties = GetInputsOverride();
                if (inputProperties == null)
                {
                    // Filename items come first, then ListFile items; for example, two Filename
                    // items and one ListFile item give a three-item array, and a null ListFile
                    // adds nothing.
                    System.Collections.Generic.List<Microsoft.Build.Framework.ITaskItem> list = new System.Collections.Generic.List<Microsoft.Build.Framework.ITaskItem>();
                    if (Filename != null)
                        foreach (Microsoft.Build.Framework.ITaskItem i in Filename)
                            list.Add(i);

                    if (ListFile != null)
                        foreach (Microsoft.Build.Framework.ITaskItem i in ListFile)
                            list.Add(i);

                    inputProperties = list.ToArray();
                }
            }
            return inputProperties;

        }

        #region Task Properties

        /// <summary>
        /// Marked required, so MSBuild reports an error and does not run the task when no Filename
        /// is supplied.
        /// </summary>
        [Microsoft.Build.Framework.RequiredAttribute()]
        public Microsoft.Build.Framework.ITaskItem[] Filename
        {
            get
            {
                return Filename_Field;
            }
            set
            {
                Filename_Field = value;
            }
        }

        public Microsoft.Build.Framework.ITaskItem[] ListFile
        {
            get
            {
                return ListFile_Field;
            }
            set
            {
                ListFile_Field = value;
            }
        }

        /// <summary>
        /// Marked as output, so the project can read its value after the task runs.
        /// </summary>
        [Microsoft.Build.Framework.OutputAttribute()]
        public Microsoft.Build.Framework.ITaskItem[] Output
        {
            get
            {
                return Output_Field;
            }
            set
            {
                Output_Field = value;
            }
        }

        /// <summary>
        /// Bool options such as this one stay false unless the project sets them to true.
        /// </summary>
        public bool _8BitASCII
        {
            get
            {
                return _8BitASCII_Field;
            }
            set
            {
                _8BitASCII_Field = value;
            }
        }

        public bool _7BitASCII
        {
            get
            {
                return _7BitASCII_Field;
            }
            set
            {
                _7BitASCII_Field = value;
            }
        }

        public bool Verbose
        {
            get
            {
                return Verbose_Field;
            }
            set
            {
                Verbose_Field = value;
            }
        }

        public bool Raw
        {
            get
            {
                return Raw_Field;
            }
            set
            {
                Raw_Field = value;
            }
        }

        public bool NoDemangling
        {
            get
            {
                return NoDemangling_Field;
            }
            set
            {
                NoDemangling_Field = value;
            }
        }

        public bool Executable
        {
            get
            {
                return Executable_Field;
            }
            set
            {
                Executable_Field = value;
            }
        }

        public bool DisableExeDebugInfo
        {
            get
            {
                return DisableExeDebugInfo_Field;
            }
            set
            {
                DisableExeDebugInfo_Field = value;
            }
        }

        public bool DisableExeLineNumbers
        {
            get
            {
                return DisableExeLineNumbers_Field;
            }
            set
            {
                DisableExeLineNumbers_Field = value;
            }
        }

        public bool DisableExeHeader
        {
            get
            {
                return DisableExeHeader_Field;
            }
            set
            {
                DisableExeHeader_Field = value;
            }
        }

        /// <summary>
        /// String options such as this one stay null when the project leaves them out, which is
        /// distinct from an empty string.
        /// </summary>
        public string ListExportsOnly
        {
            get
            {
                return ListExportsOnly_Field;
            }
            set
            {
                ListExportsOnly_Field = value;
            }
        }

        public bool IncludeOnlyExeTableId
        {
            get
            {
                return IncludeOnlyExeTableId_Field;
            }
            set
            {
                IncludeOnlyExeTableId_Field = value;
            }
        }

        public bool HDR
        {
            get
            {
                return HDR_Field;
            }
            set
            {
                HDR_Field = value;
            }
        }

        public bool OBJ
        {
            get
            {
                return OBJ_Field;
            }
            set
            {
                OBJ_Field = value;
            }
        }

        public bool FIX
        {
            get
            {
                return FIX_Field;
            }
            set
            {
                FIX_Field = value;
            }
        }

        public bool NAM
        {
            get
            {
                return NAM_Field;
            }
            set
            {
                NAM_Field = value;
            }
        }

        public bool ENT
        {
            get
            {
                return ENT_Field;
            }
            set
            {
                ENT_Field = value;
            }
        }

        public bool DisableExeRelocationRecords
        {
            get
            {
                return DisableExeRelocationRecords_Field;
            }
            set
            {
                DisableExeRelocationRecords_Field = value;
            }
        }

        /// <summary>
        /// Holds a string in the same way as ListExportsOnly.
        /// </summary>
        public string ListImportsOnly
        {
            get
            {
                return ListImportsOnly_Field;
            }
            set
            {
                ListImportsOnly_Field = value;
            }
        }

        public string ListImportedModulesOnly
        {
            get
            {
                return ListImportedModulesOnly_Field;
            }
            set
            {
                ListImportedModulesOnly_Field = value;
            }
        }

        public bool DisplayRelocationTable
        {
            get
            {
                return DisplayRelocationTable_Field;
            }
            set
            {
                DisplayRelocationTable_Field = value;
            }
        }

        public bool Object
        {
            get
            {
                return Object_Field;
            }
            set
            {
                Object_Field = value;
            }
        }

        public bool DisplayDebugInfoInObj
        {
            get
            {
                return DisplayDebugInfoInObj_Field;
            }
            set
            {
                DisplayDebugInfoInObj_Field = value;
            }
        }

        /// <summary>
        /// IncludeRecord and ExcludeRecord are independent strings; this class does not check them
        /// against each other.
        /// </summary>
        public string IncludeRecord
        {
            get
            {
                return IncludeRecord_Field;
            }
            set
            {
                IncludeRecord_Field = value;
            }
        }

        public string ExcludeRecord
        {
            get
            {
                return ExcludeRecord_Field;
            }
            set
            {
                ExcludeRecord_Field = value;
            }
        }

        public bool Library
        {
            get
            {
                return Library_Field;
            }
            set
            {
                Library_Field = value;
            }
        }

        public bool DisplayDebugInfoInLib
        {
            get
            {
                return DisplayDebugInfoInLib_Field;
            }
            set
            {
                DisplayDebugInfoInLib_Field = value;
            }
        }

        /// <summary>
        /// DisplayIMPDEF and DisplayEXPDEF are stored as strings, not bools, so a value can come
        /// with them.
        /// </summary>
        public string DisplayIMPDEF
        {
            get
            {
                return DisplayIMPDEF_Field;
            }
            set
            {
                DisplayIMPDEF_Field = value;
            }
        }

        public string DisplayEXPDEF
        {
            get
            {
                return DisplayEXPDEF_Field;
            }
            set
            {
                DisplayEXPDEF_Field = value;
            }
        }

        /// <summary>
        /// The last of the stored options; like the others, it is read back only through its own
        /// property.
        /// </summary>
        public bool Unassemble
        {
            get
            {
                return Unassemble_Field;
            }
            set
            {
                Unassemble_Field = value;
            }
        }

        #endregion

        #region Task Metadata
        /// <summary>
        /// Public static and not readonly, so assigning it changes ToolName and DisplayName for
        /// every instance.
        /// </summary>
        public static string TaskName = "tdump";

        /// <summary>
        /// Static like TaskName and shared by every instance.
        /// </summary>
        public static string MetadataLocation = "tdumptask.xml";
        #endregion
    }
}
