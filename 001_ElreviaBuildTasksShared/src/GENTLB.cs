using System;
using Microsoft.Build.Framework;
using Elrevia.Build.Tasks.Common;

namespace Elrevia.Build.Tasks.Shared {
    /// <summary>
    /// Runs the gentlb tool over the Compile items; the settings below are passed on as tool
    /// options.
    /// </summary>
    public class GENTLB : CommandLineTask {

        /*
        Required
        List of 2 type library sources.
        */
        private ITaskItem[] Compile_Field;

        /*
        Will not cause failure for evaluation
        List of built tlb files.
        */
        private ITaskItem[] TlbFiles_Field;

        /*
        Will not cause failure for evaluation
        List of source files.
        */
        private ITaskItem[] SourceFiles_Field;

        public static String TaskName = "gentlb";

        public static String MetadataLocation = "gentlbtask.xml";

        private string UserSuppliedOptions_Field;
        private string OutputDir_Field;
        private string OutputName_Field;
        private bool GenCppBindings_Field;
        private bool GenPasBindings_Field;
        private bool Gen64BitTypeLib_Field;

        protected override string ToolName {
            get {
                return TaskName;
            }
        }
        protected override string DisplayName {
            get {
                // Falls back to the task name when the current platform has no display-name entry.
                if( platformDisplayMap.ContainsKey( platformEnum ) ) {
                    return platformDisplayMap[platformEnum];
                }
                else {
                    return TaskName;
                }
            }
        }
        protected override String GenerateFullPathToTool( ) {

            String returnString;

            // Every platform resolves to the same path under QUAVABEX; an unset variable leaves the
            // literal %QUAVABEX% in the path.
            switch ( PlatformTarget ) {
                default:
                    returnString = System.Environment.ExpandEnvironmentVariables( "%QUAVABEX%\\bin\\gentlb.exe" );
                    break;
            }


            return returnString;
        }
        protected override ITaskItem[] GetInputs() {
            // Computed once and cached in inputProperties; a non-null GetInputsOverride result
            // replaces the Compile items.
            if( inputProperties == null ) {

                inputProperties = GetInputsOverride();
                if( inputProperties == null ) {
                    System.Collections.Generic.List<ITaskItem> foundItems;
                    foundItems = new System.Collections.Generic.List<ITaskItem>( );

                    if( Compile != null ) {
                        foreach( ITaskItem item in Compile ) {
                            foundItems.Add( item );
                        }
                    }

                    // A null Compile gives an empty array, so later calls return the cache instead
                    // of rebuilding it.
                    inputProperties = foundItems.ToArray( );
                }
            }

            return inputProperties;
        }

        /* Tool Settings: (Compile)
        -  String "UserSuppliedOptions"
        -  String "OutputDir"
        -  String "OutputName"
        -  Boolean "GenCppBindings"
        -  Boolean "GenPasBindings"
        -  Boolean "Gen64BitTypeLib"
        */
        /*
        Required
        List of 2 type library sources.
        */
        [Required]
        public ITaskItem[] Compile {
            get {
                return Compile_Field;
            }
            set {
                Compile_Field = value;
            }
        }

        /*
        Will not cause failure for evaluation
        List of built tlb files.
        */
        [Output]
        public ITaskItem[] TlbFiles {
            get {
                return TlbFiles_Field;
            }
            set {
                TlbFiles_Field = value;
            }
        }

        /*
        Will not cause failure for evaluation
        List of source files.
        */
        [Output]
        public ITaskItem[] SourceFiles {
            get {
                return SourceFiles_Field;
            }
            set {
                SourceFiles_Field = value;
            }
        }

        /// <summary>
        /// Extra options supplied by the user, kept as one string.
        /// </summary>
        public string UserSuppliedOptions {
            get {
                return UserSuppliedOptions_Field;
            }
            set {
                UserSuppliedOptions_Field = value;
            }
        }

        public string OutputDir {
            get {
                return OutputDir_Field;
            }
            set {
                OutputDir_Field = value;
            }
        }

        public string OutputName {
            get {
                return OutputName_Field;
            }
            set {
                OutputName_Field = value;
            }
        }

        /// <summary>
        /// The three binding and 64-bit switches default to false when the build does not set them.
        /// </summary>
        public bool GenCppBindings {
            get {
                return GenCppBindings_Field;
            }
            set {
                GenCppBindings_Field = value;
            }
        }

        public bool GenPasBindings {
            get {
                return GenPasBindings_Field;
            }
            set {
                GenPasBindings_Field = value;
            }
        }

        public bool Gen64BitTypeLib {
            get {
                return Gen64BitTypeLib_Field;
            }
            set {
                Gen64BitTypeLib_Field = value;
            }
        }
    } // End of task
}
