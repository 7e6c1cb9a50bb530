/*
 * Runs the genplist executable as an MSBuild command-line task over the Projects items, leaving
 * the running and reporting of the tool to the CommandLineTask base. GetInputs supplies those
 * items once and caches them, and the tool path is built from the QUAVABEX environment variable.
 */
using System;
using Microsoft.Build.Framework;
using Elrevia.Build.Tasks.Common;

namespace Elrevia.Build.Tasks.Shared {
    public class GENPLIST : CommandLineTask {

        /*
        Required
        List of Projects
        */
        private ITaskItem[] Projects_Field;

        /*
        Will not cause failure for evaluation
        List of PList files
        */
        private ITaskItem[] PListFiles_Field;

        public static String TaskName = "genplist";

        public static String MetadataLocation = "genplisttask.xml";
        protected override string ToolName {
            get {
                return TaskName;
            }
        }
        /// <summary>
        /// Uses the base class's per-platform display name when platformEnum has an entry there,
        /// otherwise the task name.
        /// </summary>
        protected override string DisplayName {
            get {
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

            // Every platform resolves to the same path; the QUAVABEX environment variable must be set
            // or the path keeps the literal %QUAVABEX%.
            switch ( PlatformTarget ) {
                default:
                    returnString = System.Environment.ExpandEnvironmentVariables( "%QUAVABEX%\\bin\\genplist.exe" );
                    break;
            }


            return returnString;
        }
        /// <summary>
        /// The result is cached in inputProperties, so only the first call consults
        /// GetInputsOverride or Projects. A non-null override takes precedence, and null Projects
        /// give an empty array rather than null.
        /// </summary>
        protected override ITaskItem[] GetInputs() {
            if( inputProperties == null ) {

                inputProperties = GetInputsOverride();
                if( inputProperties == null ) {
                    System.Collections.Generic.List<ITaskItem> foundItems;
                    foundItems = new System.Collections.Generic.List<ITaskItem>( );

                    if( Projects != null ) {
                        foreach( ITaskItem item in Projects ) {
                            foundItems.Add( item );
                        }
                    }

                    inputProperties = foundItems.ToArray( );
                }
            }

            return inputProperties;
        }


        [Required]
        public ITaskItem[] Projects {
            get {
                return Projects_Field;
            }
            set {
                Projects_Field = value;
            }
        }

        /// <summary>
        /// Exposed to the build as an output property so later targets can read the plist file
        /// items.
        /// </summary>
        [Output]
        public ITaskItem[] PListFiles {
            get {
                return PListFiles_Field;
            }
            set {
                PListFiles_Field = value;
            }
        }

    } // End of task
}
