/*
 * Runs an assembler executable, and resolves it only for the Win32 target. Without a host object,
 * the Compile items joined by plus signs are passed positionally, followed by comma-separated
 * object, listing and cross-reference file names. With an IBCBuildHostObject,
 * CallHostObjectToExecute obtains a temporary file from the host for the first Compile item, runs
 * the tool on it and then deletes it. LogEventsFromTextOutput maps the temporary name back to the
 * real path in output lines. Negative exit codes count as success, and AdditionalSwitches is
 * appended verbatim after the mapped options.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using Elrevia.Build.Tasks.Common;

namespace Elrevia.Build.Tasks.Cpp
{
	public class TASM32 : BaseTask
	{
        /// <summary>
        /// Non-empty only while CallHostObjectToExecute is running. AddParamString and
        /// LogEventsFromTextOutput check it to choose between the temporary name and the real
        /// names.
        /// </summary>
        private string tempFilename = "";
        /// <summary>
        /// Full path of the first Compile item; it replaces tempFilename in output lines.
        /// </summary>
        private string realFilename = "";
        public static string TaskName = "tasm32";
        public static string MetadataLocation = "tasm32task.xml";
        private ITaskItem[] Compile_Field;
        private ITaskItem[] ObjFiles_Field;
        private ITaskItem[] ListingFile_Field;
        private ITaskItem[] CrossRefFile_Field;
        private string Defines_Field;
        private string IncludePath_Field;
        private string Directives_Field;
        private string OutputDir_Field;
        private bool GenerateCrossReferences_Field;
        private bool GenerateCrossRefFile_Field;
        private bool GenerateExpandedListingFile_Field;
        private bool GenerateListingFile_Field;
        private bool SuppressSymbolsInListing_Field;
        private bool FalseCondsInListing_Field;
        private bool ImpureCodeCheck_Field;
        private bool SuppressObjRecords_Field;
        private bool SuppressMessages_Field;
        private bool DisplaySourceLines_Field;
        private string AdditionalSwitches_Field;
        private bool AllWarnings_Field;
        private bool DisableWarnings_Field;
        private bool wicg_Field;
        private bool wpro_Field;
        private string CommandString_Field;
        /// <summary>
        /// The string defaults below apply when the project leaves a setting unset; this class
        /// passes them on as text without parsing them.
        /// </summary>
        private string Overlay_Field = "Standard";
        private string SegmentOrdering_Field = "Sequential";
        private string FloatingPoint_Field = "Emulator";
        private string CaseSensitivity_Field = "CaseInsensitive";
        private string Debugging_Field = "LineNumbersOnly";
        private string HashTableCapacity_Field = "8192";
        private string MaxSymbolLength_Field = "12";
        private string Passes_Field = "1";
        private string VersionId_Field = "0";
        /// <summary>
        /// SelectedWarnings and most of the w-flags start enabled. wicg and wpro start false, like
        /// the other plain bool settings.
        /// </summary>
        private bool SelectedWarnings_Field = true;
        private bool waln_Field = true;
        private bool wass_Field = true;
        private bool wbrk_Field = true;
        private bool wgtp_Field = true;
        private bool wint_Field = true;
        private bool wlco_Field = true;
        private bool wmcp_Field = true;
        private bool wopi_Field = true;
        private bool wopp_Field = true;
        private bool wops_Field = true;
        private bool wovf_Field = true;
        private bool wpdc_Field = true;
        private bool wpqk_Field = true;
        private bool wres_Field = true;
        private bool wtpi_Field = true;
        private bool wuni_Field = true;

        /// <summary>
        /// Takes over only with an IBCBuildHostObject and at least one Compile item; otherwise it
        /// returns false without running anything.
        /// </summary>
        protected override bool CallHostObjectToExecute()
        {
            IBCBuildHostObject h = this.HostObject as IBCBuildHostObject;
            
            if (h == null || this.Compile == null || this.Compile.Length == 0)
                return false;
            
            bool result = false;

            this.CallbackObject = new CallBackObject(Log);

            // Resolves the first Compile item against the project file's directory. Project
            // C:\p\app.cbproj with item src\boot.asm gives C:\p\src\boot.asm. Only this one item
            // is assembled on the host path.
            realFilename = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(this.ProjectFileName), this.Compile[0].ItemSpec));
            // The host returns tempFilename, which AddParamString then uses in place of the
            // Compile list.
            h.CreateTemporaryFile(realFilename, out tempFilename);
            try
            {
                // No response file is used; GetCommandLine builds the whole line. Success means
                // exit code 0 after ExecuteTool has turned any negative code into 0.
                result = this.ExecuteTool(this.GenerateFullPathToTool(), "", this.GetCommandLine()) == 0;
            }
            finally
            {
                // Runs even when the tool call throws, so the host's temporary file is deleted on
                // every exit from the try block.
                h.DeleteTemporaryFile(tempFilename);
            }
            // Clearing the name makes later command lines and output handling fall back to the
            // real Compile items.
            tempFilename = "";
            return result;
        }

        protected override void AddOptionString(CommandLineBuilder b)
        {
            base.AddOptionString(b);
            // Allow the user to specify unmapped/additional switches or the user needs to update the mapping
            b.AppendSwitchUnquotedIfNotNull("", this.AdditionalSwitches);
        }

        protected override void LogEventsFromTextOutput(string singleLine, MessageImportance messageImportance)
        {
            // Only lines that contain the temporary name are rewritten. A message reported against
            // the temporary path is then logged against realFilename, so it points at the
            // project's source file.
            if ((this.HostObject != null) && (this.tempFilename != null) && (tempFilename.Length > 0) && singleLine.Contains(this.tempFilename))
            {
                singleLine = singleLine.Replace(this.tempFilename, this.realFilename);
            }
            base.LogEventsFromTextOutput(singleLine, messageImportance);
        }

        /// <summary>
        /// Uses OutputDir when it is non-empty, otherwise the input's own directory, then appends
        /// the input's base name and the Win32 object extension from CommonStrings. Input
        /// C:\s\boot.asm with OutputDir C:\o yields C:\o\boot plus that extension.
        /// </summary>
        private string GetObjOutputName(string inputName)
        {
            string outputDir = Path.GetDirectoryName(inputName);
            if ((this.OutputDir != null) && (this.OutputDir.Length > 0))
                outputDir = this.OutputDir;
            string retVal = Path.GetFullPath(Path.Combine(
                outputDir, 
                Path.GetFileNameWithoutExtension(inputName)) + CommonStrings.EXT_OBJs["Win32"]);
            return retVal;
        }

        /// <summary>
        /// Builds the positional part of the command line: sources, a comma, the object file, then
        /// optional listing and cross-reference slots. The listing comma appears when any listing
        /// or cross-reference flag is set. A cross-reference file requested without a listing name
        /// therefore still lands in the third slot, after an empty second one.
        /// </summary>
        protected override void AddParamString(CommandLineBuilder b)
        {
            if ((this.tempFilename == null) || (this.tempFilename.Length == 0))
                b.AppendFileNamesIfNotNull(this.Compile, " + ");
            else
                b.AppendFileNameIfNotNull(this.tempFilename);
            b.AppendSwitch(",");
            if ((this.ObjFiles != null) && (this.ObjFiles.Length > 0))
                b.AppendFileNameIfNotNull(this.ObjFiles[0]);
            if (this.GenerateListingFile || this.GenerateExpandedListingFile || this.GenerateCrossRefFile)
            {
                b.AppendSwitch(",");
                if ((this.ListingFile != null) && (this.ListingFile.Length > 0))
                    b.AppendFileNameIfNotNull(this.ListingFile[0]);
                if (this.GenerateCrossRefFile)
                {
                    b.AppendSwitch(",");
                    if ((this.CrossRefFile != null) && (this.CrossRefFile.Length > 0))
                        b.AppendFileNameIfNotNull(this.CrossRefFile[0]);
                }
            }
        }

        protected override int ExecuteTool(string pathToTool, string responseFileCommands, string commandLineCommands)
        {
            // A negative result is turned into 0, so -1 is reported as success. Positive codes
            // pass through unchanged and still count as failure in CallHostObjectToExecute.
            int result = base.ExecuteTool(pathToTool, responseFileCommands, commandLineCommands);
            // tasm32 doesn't seem to return success values properly.
            if (result < 0)
                result = 0;
            return result;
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
                if (platformDisplayMap.ContainsKey(platformEnum))
                    return platformDisplayMap[platformEnum];
                return TaskName;
            }
        }

        /// <summary>
        /// Only Win32 resolves, to tasm32.exe under the path held in QUAVABEX; every other target
        /// throws.
        /// </summary>
        protected override string GenerateFullPathToTool()
        {
            if (this.PlatformTarget == "Win32")
            {
                return Environment.ExpandEnvironmentVariables(@"%QUAVABEX%\bin\tasm32.exe");
            }
            else
                throw new Exception("Platform not supported:" + this.PlatformTarget);
        }

        /// <summary>
        /// Caches on the first call in the same way as the linker task. Without an override, the
        /// inputs are exactly the Compile items in their given order.
        /// </summary>
        protected override Microsoft.Build.Framework.ITaskItem[] GetInputs()
        {
            if (inputProperties == null)
            {
                inputProperties = GetInputsOverride();
                if (inputProperties == null)
                {
                    List<ITaskItem> files = new List<ITaskItem>();
                    if (this.Compile != null)
                        foreach (var f in this.Compile)
                            files.Add(f);
                    inputProperties = files.ToArray();
                }
            }
            return inputProperties;
        }

        public ITaskItem[] Compile
        {
            get { return Compile_Field; }
            set { Compile_Field = value; }
        }

        /// <summary>
        /// ObjFiles, ListingFile and CrossRefFile are output parameters, and AddParamString reads
        /// only the first item of each.
        /// </summary>
        [Output]
        public ITaskItem[] ObjFiles
        {
            get { return ObjFiles_Field; }
            set { ObjFiles_Field = value; }
        }

        [Output]
        public ITaskItem[] ListingFile
        {
            get { return ListingFile_Field; }
            set { ListingFile_Field = value; }
        }

        [Output]
        public ITaskItem[] CrossRefFile
        {
            get { return CrossRefFile_Field; }
            set { CrossRefFile_Field = value; }
        }

        public string Defines
        {
            get { return Defines_Field; }
            set { Defines_Field = value; }
        }

        public string IncludePath
        {
            get { return IncludePath_Field; }
            set { IncludePath_Field = value; }
        }

        public string Directives
        {
            get { return Directives_Field; }
            set { Directives_Field = value; }
        }

        /// <summary>
        /// Read by GetObjOutputName, where an empty string is treated the same as null.
        /// </summary>
        public string OutputDir
        {
            get { return OutputDir_Field; }
            set { OutputDir_Field = value; }
        }

        public string Overlay
        {
            get { return Overlay_Field; }
            set { Overlay_Field = value; }
        }

        public string SegmentOrdering
        {
            get { return SegmentOrdering_Field; }
            set { SegmentOrdering_Field = value; }
        }

        public string FloatingPoint
        {
            get { return FloatingPoint_Field; }
            set { FloatingPoint_Field = value; }
        }

        public string CaseSensitivity
        {
            get { return CaseSensitivity_Field; }
            set { CaseSensitivity_Field = value; }
        }

        public bool GenerateCrossReferences
        {
            get { return GenerateCrossReferences_Field; }
            set { GenerateCrossReferences_Field = value; }
        }

        public bool GenerateCrossRefFile
        {
            get { return GenerateCrossRefFile_Field; }
            set { GenerateCrossRefFile_Field = value; }
        }

        public bool GenerateExpandedListingFile
        {
            get { return GenerateExpandedListingFile_Field; }
            set { GenerateExpandedListingFile_Field = value; }
        }

        public bool GenerateListingFile
        {
            get { return GenerateListingFile_Field; }
            set { GenerateListingFile_Field = value; }
        }

        public bool SuppressSymbolsInListing
        {
            get { return SuppressSymbolsInListing_Field; }
            set { SuppressSymbolsInListing_Field = value; }
        }

        public bool FalseCondsInListing
        {
            get { return FalseCondsInListing_Field; }
            set { FalseCondsInListing_Field = value; }
        }

        public string Debugging
        {
            get { return Debugging_Field; }
            set { Debugging_Field = value; }
        }

        public string HashTableCapacity
        {
            get { return HashTableCapacity_Field; }
            set { HashTableCapacity_Field = value; }
        }

        public string MaxSymbolLength
        {
            get { return MaxSymbolLength_Field; }
            set { MaxSymbolLength_Field = value; }
        }

        public string Passes
        {
            get { return Passes_Field; }
            set { Passes_Field = value; }
        }

        public bool ImpureCodeCheck
        {
            get { return ImpureCodeCheck_Field; }
            set { ImpureCodeCheck_Field = value; }
        }

        public bool SuppressObjRecords
        {
            get { return SuppressObjRecords_Field; }
            set { SuppressObjRecords_Field = value; }
        }

        public bool SuppressMessages
        {
            get { return SuppressMessages_Field; }
            set { SuppressMessages_Field = value; }
        }

        public string VersionId
        {
            get { return VersionId_Field; }
            set { VersionId_Field = value; }
        }

        public bool DisplaySourceLines
        {
            get { return DisplaySourceLines_Field; }
            set { DisplaySourceLines_Field = value; }
        }

        /// <summary>
        /// Appended raw after the mapped options by AddOptionString; a null value adds nothing.
        /// </summary>
        public string AdditionalSwitches
        {
            get { return AdditionalSwitches_Field; }
            set { AdditionalSwitches_Field = value; }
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

        public bool waln
        {
            get { return waln_Field; }
            set { waln_Field = value; }
        }

        public bool wass
        {
            get { return wass_Field; }
            set { wass_Field = value; }
        }

        public bool wbrk
        {
            get { return wbrk_Field; }
            set { wbrk_Field = value; }
        }

        public bool wgtp
        {
            get { return wgtp_Field; }
            set { wgtp_Field = value; }
        }

        public bool wicg
        {
            get { return wicg_Field; }
            set { wicg_Field = value; }
        }

        public bool wint
        {
            get { return wint_Field; }
            set { wint_Field = value; }
        }

        public bool wlco
        {
            get { return wlco_Field; }
            set { wlco_Field = value; }
        }

        public bool wmcp
        {
            get { return wmcp_Field; }
            set { wmcp_Field = value; }
        }

        public bool wopi
        {
            get { return wopi_Field; }
            set { wopi_Field = value; }
        }

        public bool wopp
        {
            get { return wopp_Field; }
            set { wopp_Field = value; }
        }

        public bool wops
        {
            get { return wops_Field; }
            set { wops_Field = value; }
        }

        public bool wovf
        {
            get { return wovf_Field; }
            set { wovf_Field = value; }
        }

        public bool wpdc
        {
            get { return wpdc_Field; }
            set { wpdc_Field = value; }
        }

        public bool wpqk
        {
            get { return wpqk_Field; }
            set { wpqk_Field = value; }
        }

        public bool wpro
        {
            get { return wpro_Field; }
            set { wpro_Field = value; }
        }

        public bool wres
        {
            get { return wres_Field; }
            set { wres_Field = value; }
        }

        public bool wtpi
        {
            get { return wtpi_Field; }
            set { wtpi_Field = value; }
        }

        public bool wuni
        {
            get { return wuni_Field; }
            set { wuni_Field = value; }
        }

        public string CommandString
        {
            get { return CommandString_Field; }
            set { CommandString_Field = value; }
        }
    }
}
