/*
 * Adds object files to a library file by running an external librarian tool. The base command-line
 * task calls AddOptionString and AddParamString to build the arguments, and GenerateFullPathToTool
 * to choose the executable for PlatformTarget. GetInputs supplies the object files as the task
 * inputs and caches them in the inherited inputProperties field.
 */
using System;
using System.Collections.Generic;
using Microsoft.Build.Utilities;
using Microsoft.Build.Framework;
using System.IO;

namespace Elrevia.Build.Tasks.Cpp
{
    public class TLIB : Elrevia.Build.Tasks.Common.CommandLineTask
    {
        /// <summary>
        /// ToolName returns this, and DisplayName falls back to it; as a public static field,
        /// assigning it changes it for every instance.
        /// </summary>
        public static String TaskName = "tlib";
        public static String MetadataLocation = "tlibtask.xml";

        private ITaskItem[] ObjFiles_Field;
        private ITaskItem[] OutputFile_Field;
        private string ListingFileName_Field;
        private bool CaseSensitive_Field;
        /// <summary>
        /// Held as text, with a default of "16".
        /// </summary>
        private string PageSize_Field = "16";
        private bool PurgeCommentRecords_Field;
        /// <summary>
        /// Tells MSBuild not to use a host object, so the task launches the tool from
        /// GenerateFullPathToTool itself.
        /// </summary>
        protected override HostObjectInitializationStatus InitializeHostObject()
        {
            return HostObjectInitializationStatus.UseAlternateToolToExecute;
        }
        protected override void AddOptionString(CommandLineBuilder b)
        {
            // /N is always written first; /A is added only for the four targets below, compared
            // ignoring case, and the base options follow.
            b.AppendSwitch("/N");
            if (this.PlatformTarget.Equals("OSX32", StringComparison.OrdinalIgnoreCase)
               || this.PlatformTarget.Equals("Android", StringComparison.OrdinalIgnoreCase)
               || this.PlatformTarget.Equals("Android64", StringComparison.OrdinalIgnoreCase)
               || this.PlatformTarget.Equals("Linux64", StringComparison.OrdinalIgnoreCase)
                )
            {
                b.AppendSwitch("/A");
            }


            base.AddOptionString(b);
        }
        protected override void AddParamString(CommandLineBuilder b)
        {
            // An existing library gets each object with /u and a new one with /a, so an existing
            // out.lib with a.obj and b.obj gives "out.lib /u a.obj /u b.obj". OutputFile needs at
            // least one item, because its first item is read here.
            string act = File.Exists(OutputFile[0].ItemSpec) ? "/u " : "/a ";
            b.AppendFileNamesIfNotNull(OutputFile, "");
            foreach (ITaskItem itemFile in ObjFiles)
                b.AppendSwitchIfNotNull(act, itemFile);

            if (ListingFileName != null && ListingFileName.Length > 0)
            {
                // The listing file name goes after a comma and is written only when it is
                // non-empty.
                b.AppendSwitch(",");
                b.AppendFileNameIfNotNull(ListingFileName);
            }
            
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
                // Looks up the platform in the inherited map and falls back to the tool name when
                // the platform has no entry.
                if (platformDisplayMap.ContainsKey(platformEnum))
                    return platformDisplayMap[platformEnum];
                return TaskName;
            }
        }

        protected override string GenerateFullPathToTool()
        {
            // These comparisons are exact and case-sensitive, unlike those in AddOptionString.
            // Win32, OSX32 and Android use tlib.exe, the iOS device targets have their own tools,
            // and the other listed targets use tlib64.exe.
            if (this.PlatformTarget == "Win32")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\tlib.exe");
            }
            if (this.PlatformTarget == "OSX32")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\tlib.exe");
            }
            if (this.PlatformTarget == "OSX64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\tlib64.exe");
            }
            if (this.PlatformTarget == "OSXARM64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\tlib64.exe");
            }
            if (this.PlatformTarget == "Win64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\tlib64.exe");
            }

            if (this.PlatformTarget == "iOSDevice32")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\tlibios.exe");
            }
            if (this.PlatformTarget == "iOSDevice64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\tlibios64.exe");
            }
            if (this.PlatformTarget == "Android")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\tlib.exe");
            }
            if (this.PlatformTarget == "Android64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\tlib64.exe");
            }
            if (this.PlatformTarget == "Linux64")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\tlib64.exe");
            }
            // Any other target stops the task with an exception, including a name that differs
            // only in case.
            throw new Exception("Platform not supported:" + this.PlatformTarget);

        }


        protected override ITaskItem[] GetInputs()
        {
            // The inputs are computed once and then cached, so later changes to ObjFiles are not
            // seen.
            if (inputProperties == null)
            {
                inputProperties = GetInputsOverride();
                // When the override supplies no inputs, the object files are copied into a new
                // array, and a null ObjFiles gives an empty array.
                if (inputProperties == null)
                {
                    List<ITaskItem> inList = new List<ITaskItem>();
                    if (this.ObjFiles != null)
                    {
                        foreach (ITaskItem item in this.ObjFiles)
                        {
                            inList.Add(item);
                        }
                    }
                    inputProperties = inList.ToArray();
                }
            }

            return inputProperties;
        }
        #region TLIB Task Declared members

        [Required]
        public ITaskItem[] ObjFiles
        {
            get
            {
                return ObjFiles_Field;
            }
            set
            {
                ObjFiles_Field = value;
            }
        }

        /// <summary>
        /// The first item decides between add and update, and every item is written at the start of
        /// the parameters.
        /// </summary>
        [Output]
        public ITaskItem[] OutputFile
        {
            get
            {
                return OutputFile_Field;
            }
            set
            {
                OutputFile_Field = value;
            }
        }
        public string ListingFileName
        {
            get
            {
                return ListingFileName_Field;
            }
            set
            {
                ListingFileName_Field = value;
            }
        }
        public bool CaseSensitive
        {
            get
            {
                return CaseSensitive_Field;
            }
            set
            {
                CaseSensitive_Field = value;
            }
        }
        public string PageSize
        {
            get
            {
                return PageSize_Field;
            }
            set
            {
                PageSize_Field = value;
            }
        }
        public bool PurgeCommentRecords
        {
            get
            {
                return PurgeCommentRecords_Field;
            }
            set
            {
                PurgeCommentRecords_Field = value;
            }
        }
        #endregion


    }
}
