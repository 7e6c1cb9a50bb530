/*
 * Generates an Apple entitlements plist during an MSBuild build by filling `<%...%>` placeholders
 * in an XML template. Execute acts only for three macOS and three iOS platform names. For those,
 * genEntitlementFile copies the platform's template from AppDataDir into ProjectDir if it is not
 * already there, reads it, and substitutes the macros. The macOS branch emits one true-valued key
 * for each enabled capability flag. The iOS branch turns the semicolon-separated AssociatedDomains
 * and KeyChainAccess lists into plist arrays, appends them to EntitlementExtraKeyValues, and
 * injects that text along with the application identifier. The result is written with LF line
 * endings to OutputFile, overwriting any earlier file.
 */
using System;
using System.Text;
using System.IO;
using Elrevia.Build.Tasks.Common.Metadata;

namespace Elrevia.Build.Tasks.Shared
{
    /// <summary>
    /// MSBuild sets the public properties from task parameters before calling Execute. Only
    /// TargetPlatform is marked Required, but OutputFile is dereferenced whenever a file is
    /// written, so it must also be supplied for the six handled platforms.
    /// </summary>
    public class CreateEntitlementFile : Microsoft.Build.Utilities.Task
    {
		/// <summary>
		/// Target of the final write; its ItemSpec is the path of the generated entitlements file.
		/// </summary>
		private Microsoft.Build.Framework.ITaskItem outputfile = null;
        private string targetPlatform = null;
        private string projectName = null;
        /// <summary>
        /// Each macOS capability flag defaults to false, and a false flag produces no key at all
        /// rather than a `&lt;false/&gt;` entry.
        /// </summary>
        private bool readWritePictures = false;
        private bool readWriteMovies = false;
        private bool childProcessInheritance = false;
        private bool location = false;
        private bool readOnlyFileDialog = false;
        private bool readWriteDownloads = false;
        private bool outgoingNetwork = false;
        private bool usbDevices = false;
        private bool bluetoothDevices = false;
        private bool printing = false;
        private bool readWriteCalendars = false;
        private bool readWriteAddressBook = false;
        private bool incomingNetwork = false;
        private bool recordingMicrophone = false;
        private bool readWriteMusic = false;
        private bool readWriteFileDialog = false;
        private bool readOnlyPictures = false;
        private bool readOnlyMovies = false;
        private bool readOnlyMusic = false;
        private bool captureCamera = false;
        /// <summary>
        /// One of the three flags that switch on the iOS macro values; when all three are false,
        /// those macros are replaced with empty text.
        /// </summary>
        private bool debug = false;
        private bool sandBox = false;
        private bool iosAppStore = false;
        private bool apsEnvironment = false;
        private bool allowJit = false;
        private bool allowUnsignedExecutableMemory = false;
        private bool allowDYLDEnvironmentVariables = false;
        private bool disableLibraryValidation = false;
        private bool disableExecutablePageProtection = false;
        private bool debuggingTool = false;
        private bool audioInput = false;
        private bool photosLibrary = false;
        private bool appleEvents = false;
        private bool taskAllow = false;
        private String fullBundleId = null;
        private String teamID = null;
        private bool iosAdHoc = false;
        private String mobileProvision = null;
        private String mobileProvisionPath = null;
        private String appIdentifier = null;
        private String keyChainAccess = null;
        private String associatedDomains = null;
        private String cfBundleIdentifier = null;
        private String entitlementExtraKeyValues = null;
        private String projectDir = null;
        /// <summary>
        /// Concatenated directly with the template file name, with no separator inserted, so it
        /// must end in a directory separator to point inside the directory.
        /// </summary>
        public String appDataDir = null;
        /// <summary>
        /// Filled by GetKeyChainAccess; null means no keychain-access-groups array is emitted.
        /// </summary>
        private String[] KeyChainAccessArray = null;
        /// <summary>
        /// Filled by GetAssociatedDomains only in the wildcard case; null means no
        /// associated-domains array is emitted.
        /// </summary>
        private String[] AssociatedDomainArray = null;

        public string ProjectDir
         {
            get { return projectDir; }
            set { projectDir = value; }
         }

        public bool ReadWritePictures
        {
            get { return readWritePictures; }
            set { readWritePictures = value; }
        }

        public bool ReadWriteMovies
        {
            get { return readWriteMovies; }
            set { readWriteMovies = value; }
        }

        public bool ChildProcessInheritance
        {
            get { return childProcessInheritance; }
            set { childProcessInheritance = value; }
        }

        public bool Location
        {
            get { return location; }
            set { location = value; }
        }

        public bool ReadOnlyFileDialog
        {
            get { return readOnlyFileDialog; }
            set { readOnlyFileDialog = value; }
        }

        public bool ReadWriteDownloads
        {
            get { return readWriteDownloads; }
            set { readWriteDownloads = value; }
        }

        public bool OutgoingNetwork
        {
            get { return outgoingNetwork; }
            set { outgoingNetwork = value; }
        }

        public bool USBDevices
        {
            get { return usbDevices; }
            set { usbDevices = value; }
        }

        public bool BluetoothDevices
        {
            get { return bluetoothDevices; }
            set { bluetoothDevices = value; }
        }

        public bool Printing
        {
            get { return printing; }
            set { printing = value; }
        }

        public bool ReadWriteCalendars
        {
            get { return readWriteCalendars; }
            set { readWriteCalendars = value; }
        }

        public bool ReadWriteAddressBook
        {
            get { return readWriteAddressBook; }
            set { readWriteAddressBook = value; }
        }

        public bool IncomingNetwork
        {
            get { return incomingNetwork; }
            set { incomingNetwork = value; }
        }

        public bool RecordingMicrophone
        {
            get { return recordingMicrophone; }
            set { recordingMicrophone = value; }
        }

        public bool ReadWriteMusic
        {
            get { return readWriteMusic; }
            set { readWriteMusic = value; }
        }

        public bool ReadWriteFileDialog
        {
            get { return readWriteFileDialog; }
            set { readWriteFileDialog = value; }
        }

        public bool ReadOnlyPictures
        {
            get { return readOnlyPictures; }
            set { readOnlyPictures = value; }
        }

        public bool ReadOnlyMovies
        {
            get { return readOnlyMovies; }
            set { readOnlyMovies = value; }
        }

        public bool ReadOnlyMusic
        {
            get { return readOnlyMusic; }
            set { readOnlyMusic = value; }
        }

        public bool CaptureCamera
        {
            get { return captureCamera; }
            set { captureCamera = value; }
        }

        public bool SandBox
        {
            get { return sandBox; }
            set { sandBox = value; }
        }

        public bool iOSAppStore
        {
            get { return iosAppStore; }
            set { iosAppStore = value; }
        }

        public bool ApsEnvironment
        {
            get { return apsEnvironment; }
            set { apsEnvironment = value; }
        }

        public bool AllowJit
        {
            get { return allowJit; }
            set { allowJit = value; }
        }
        public bool AllowUnsignedExecutableMemory
        {
            get { return allowUnsignedExecutableMemory; }
            set { allowUnsignedExecutableMemory = value; }
        }
        public bool AllowDYLDEnvironmentVariables
        {
            get { return allowDYLDEnvironmentVariables; }
            set { allowDYLDEnvironmentVariables = value; }
        }
        public bool DisableLibraryValidation
        {
            get { return disableLibraryValidation; }
            set { disableLibraryValidation = value; }
        }

        public bool DisableExecutablePageProtection
        {
            get { return disableExecutablePageProtection; }
            set { disableExecutablePageProtection = value; }
        }

        public bool DebuggingTool
        {
            get { return debuggingTool; }
            set { debuggingTool = value; }
        }

        public bool AudioInput
        {
            get { return audioInput; }
            set { audioInput = value; }
        }

        public bool PhotosLibrary
        {
            get { return photosLibrary; }
            set { photosLibrary = value; }
        }

        public bool AppleEvents
        {
            get { return appleEvents; }
            set { appleEvents = value; }
        }

        public bool TaskAllow
        {
            get { return taskAllow; }
            set { taskAllow = value; }
        }

        public String FullBundleId
        {
            get { return fullBundleId; }
            set { fullBundleId = value; }
        }

        public String TeamID
        {
            get { return teamID; }
            set { teamID = value; }
        }

        public bool iOSAdHoc
        {
            get { return iosAdHoc; }
            set { iosAdHoc = value; }
        }

        public String MobileProvision
        {
            get { return mobileProvision; }
            set { mobileProvision = value; }
        }

        public String MobileProvisionPath
        {
            get { return mobileProvisionPath; }
            set { mobileProvisionPath = value; }
        }

        public String AppIdentifier
        {
            get { return appIdentifier; }
            set { appIdentifier = value; }
        }

        /// <summary>
        /// Semicolon-separated list; each non-empty segment becomes one `&lt;string&gt;` in the
        /// keychain-access-groups array on iOS targets.
        /// </summary>
        public String KeyChainAccess
        {
            get { return keyChainAccess; }
            set { keyChainAccess = value; }
        }

        /// <summary>
        /// Semicolon-separated domain list, used only when EntitlementExtraKeyValues contains an
        /// associated-domains key whose value is the `*` string.
        /// </summary>
        public String AssociatedDomains
        {
            get { return associatedDomains; }
            set { associatedDomains = value; }
        }

        public String CFBundleIdentifier
        {
            get { return cfBundleIdentifier; }
            set { cfBundleIdentifier = value; }
        }

        /// <summary>
        /// Raw plist fragment placed at `&lt;%keychainAccessGroups%&gt;`. genEntitlementFile
        /// rewrites this property during the run, removing the wildcard entry and appending the
        /// generated arrays, so reading it afterwards returns the modified text.
        /// </summary>
        public String EntitlementExtraKeyValues
        {
            get { return entitlementExtraKeyValues; }
            set { entitlementExtraKeyValues = value; }
        }

        public String AppDataDir
        {
            get { return appDataDir; }
            set { appDataDir = value; }
        }

        /// <summary>
        /// Compared case-insensitively against fixed platform names; any name outside the six
        /// handled ones makes the task a no-op.
        /// </summary>
        [Microsoft.Build.Framework.Required]
        public string TargetPlatform
        {
            get { return targetPlatform; }
            set { targetPlatform = value; }
        }

        public Microsoft.Build.Framework.ITaskItem OutputFile
        {
            get { return outputfile; }
            set { outputfile = value; }
        }

        public string ProjectName
        {
            get { return projectName; }
            set { projectName = value; }
        }

        public bool Debug
        {
            get { return debug; }
            set { debug = value; }
        }

		
        /// <summary>
        /// Returns true in every case, including unhandled platforms. It has no failure result, so
        /// exceptions from file access inside genEntitlementFile propagate out of the task instead.
        /// </summary>
        public override bool Execute()
        {
            if (targetPlatform.Equals("OSX32", StringComparison.OrdinalIgnoreCase) ||
                targetPlatform.Equals("OSX64", StringComparison.OrdinalIgnoreCase) ||
                targetPlatform.Equals("OSXARM64", StringComparison.OrdinalIgnoreCase)  ||
                targetPlatform.Equals("iOSSimARM64", StringComparison.OrdinalIgnoreCase)  ||
                targetPlatform.Equals("iOSDevice32", StringComparison.OrdinalIgnoreCase) ||
                 targetPlatform.Equals("iOSDevice64", StringComparison.OrdinalIgnoreCase)
                )
                genEntitlementFile();

            return true;
        }

        /// <summary>
        /// Emits nothing when disabled. For example, Enabled true with name
        /// `com.apple.security.print` appends
        /// "\t&lt;key&gt;com.apple.security.print&lt;/key&gt;\n\t&lt;true/&gt;\n".
        /// </summary>
        private void writeKeyStr(StringBuilder Str, bool Enabled, string name)
        {
            if (Enabled)
            {
                Str.Append("\t<key>" + name + "</key>\n");
                Str.Append("\t<true/>\n");
            }
        }

        /// <summary>
        /// Builds the macOS keys in the fixed order below, one entry per enabled flag; it returns
        /// an empty builder when no flag is set, so the placeholder simply disappears.
        /// </summary>
        private StringBuilder WriteKeysStr()
        {
            StringBuilder sb = new StringBuilder("");
            writeKeyStr(sb, sandBox, "com.apple.security.app-sandbox");
            writeKeyStr(sb, readWritePictures, "com.apple.security.assets.pictures.read-write");
            writeKeyStr(sb, readWriteMovies, "com.apple.security.assets.movies.read-write");
            writeKeyStr(sb, childProcessInheritance, "com.apple.security.inherit");
            writeKeyStr(sb, location, "com.apple.security.personal-information.location");
            writeKeyStr(sb, readOnlyFileDialog, "com.apple.security.files.user-selected.read-only");
            writeKeyStr(sb, readWriteDownloads, "com.apple.security.files.downloads.read-write");
            writeKeyStr(sb, outgoingNetwork, "com.apple.security.network.client");
            writeKeyStr(sb, usbDevices, "com.apple.security.device.usb");
            writeKeyStr(sb, bluetoothDevices, "com.apple.security.device.bluetooth");
            writeKeyStr(sb, printing, "com.apple.security.print");
            writeKeyStr(sb, readWriteCalendars, "com.apple.security.personal-information.calendars");
            writeKeyStr(sb, readWriteAddressBook, "com.apple.security.personal-information.addressbook");
            writeKeyStr(sb, incomingNetwork, "com.apple.security.network.server");
            writeKeyStr(sb, recordingMicrophone, "com.apple.security.device.microphone");
            writeKeyStr(sb, readWriteMusic, "com.apple.security.assets.music.read-write");
            writeKeyStr(sb, readWriteFileDialog, "com.apple.security.files.user-selected.read-write");
            writeKeyStr(sb, readOnlyPictures, "com.apple.security.assets.pictures.read-only");
            writeKeyStr(sb, readOnlyMovies, "com.apple.security.assets.movies.read-only");
            writeKeyStr(sb, readOnlyMusic, "com.apple.security.assets.music.read-only");
            writeKeyStr(sb, captureCamera, "com.apple.security.device.camera");

            // Hardened-runtime and remaining capability keys, appended after the sandbox and
            // resource keys.
            writeKeyStr(sb, allowJit, "com.apple.security.cs.allow-jit");
            writeKeyStr(sb, allowUnsignedExecutableMemory, "com.apple.security.cs.allow-unsigned-executable-memory");
            writeKeyStr(sb, allowDYLDEnvironmentVariables, "com.apple.security.cs.allow-dyld-environment-variables");
            writeKeyStr(sb, disableLibraryValidation, "com.apple.security.cs.disable-library-validation");
            writeKeyStr(sb, disableExecutablePageProtection, "com.apple.security.cs.disable-executable-page-protection");
            writeKeyStr(sb, debuggingTool, "com.apple.security.cs.debugger");
            writeKeyStr(sb, audioInput, "com.apple.security.device.audio-input");
            writeKeyStr(sb, photosLibrary, "com.apple.security.personal-information.photos-library");
            writeKeyStr(sb, appleEvents, "com.apple.security.automation.apple-events");
            writeKeyStr(sb, taskAllow, "com.apple.security.get-task-allow");

            return sb;
     }

        /// <summary>
        /// Rebuilds the array from scratch on each call. Split keeps empty segments, e.g. "a;;b;"
        /// gives ["a", "", "b", ""], and the caller skips the empty ones.
        /// </summary>
        private void GetKeyChainAccess()
        {
            if (KeyChainAccess != null)
                this.KeyChainAccessArray = this.KeyChainAccess.Split(new char[] { ';' });
            else
                KeyChainAccessArray = null;
        }

        /// <summary>
        /// Converts AssociatedDomains into an array only when the extra key values request a
        /// wildcard. As a side effect it strips that wildcard entry from EntitlementExtraKeyValues,
        /// so the generated array replaces it.
        /// </summary>
        private void GetAssociatedDomains()
        {
            // Reset first so an earlier result never leaks into this run when the conditions below
            // fail.
            AssociatedDomainArray = null;
            if (AssociatedDomains != null && EntitlementExtraKeyValues != null)
            {
                // if <string>*</string>, remove "com.apple.developer.associated-domains" *** from extrakeyvalues ***
                bool isWildCard = false;
                // First accepted spelling: key and wildcard string adjacent with no whitespace
                // between them.
                String wildCardString = "<key>com.apple.developer.associated-domains</key><string>*</string>";
                if (EntitlementExtraKeyValues.Contains(wildCardString))
                {
                    isWildCard = true;
                }
                else
                {
                    // Second accepted spelling: a newline and a tab between key and string; any
                    // other whitespace layout is not recognized, and no array is produced.
                    wildCardString = "<key>com.apple.developer.associated-domains</key>\n\t<string>*</string>";
                    if (EntitlementExtraKeyValues.Contains(wildCardString))
                    {
                        isWildCard = true;
                    }
                }

                if (isWildCard)
                {
                    // Removes every occurrence of the matched spelling, leaving the rest of the
                    // fragment intact, so the same key is not present twice after the array is
                    // appended.
                    EntitlementExtraKeyValues = EntitlementExtraKeyValues.Replace(wildCardString, "");
                    this.AssociatedDomainArray = this.AssociatedDomains.Split(new char[] { ';' });
                }
            }
        }

        /// <summary>
        /// Always removes the placeholder. Every occurrence of key becomes value when condition is
        /// true, or an empty string otherwise, so no `&lt;%...%&gt;` text survives for the macros
        /// passed here.
        /// </summary>
        private void ReplaceMacroIfNeeded(bool condition, StringBuilder content, string key, string value)
        {
            string string_ = String.Empty;
            if (condition)
                string_ = value;
            content.Replace(key, string_);
        }

        /// <summary>
        /// The template name depends only on whether the platform is one of the three macOS names;
        /// every other handled platform uses the iOS template.
        /// </summary>
        private void genEntitlementFile()
        {
            String keyValuesSB = String.Empty;
            String originalPath = String.Empty;
            if (targetPlatform.Equals("OSX32", StringComparison.OrdinalIgnoreCase) ||
                targetPlatform.Equals("OSX64", StringComparison.OrdinalIgnoreCase) ||
                targetPlatform.Equals("OSXARM64", StringComparison.OrdinalIgnoreCase)
              )
                originalPath = "Entitlement.TemplateOSX.xml";
            else
                originalPath = "Entitlement.TemplateiOS.xml";

            String appPath = AppDataDir + originalPath;
            // The working copy lives in the project directory, joined with a backslash, and is
            // what later runs read.
            String outputpath = ProjectDir + "\\" + originalPath;
            // The template is copied only when the project has no copy yet; an existing project
            // copy is used as is and is never refreshed from AppDataDir.
            if (!File.Exists(outputpath))
            {
                try
                {
                    File.Copy(appPath, outputpath);
                }
                catch (IOException addrIOErr)
                {
                    // Only IOException is handled here: the task logs a warning with the exception
                    // type and message, then retries through Utils.StreamFileCopy. Other exception
                    // types propagate.
                    Log.LogWarning(string.Format(GlobalResources.GetString("strFileCopyFailer"), addrIOErr.GetType().Name, addrIOErr.Message));
                    Utils.StreamFileCopy(appPath, outputpath, false);
                }
            }

            // The whole template is loaded into a StringBuilder so the macro replacements can be
            // done in place.
            StreamReader sr1 = new StreamReader(outputpath);
            StringBuilder entitlementFileContents = new StringBuilder();
            entitlementFileContents.Append(sr1.ReadToEnd());
            sr1.Close();
            sr1 = null;

            // An empty template skips all processing, and no output file is written or created.
            if (entitlementFileContents.Length > 0)
            {
                // iOS branch, taken for the simulator and device platform names.
                if (!targetPlatform.Equals("OSX32", StringComparison.OrdinalIgnoreCase) && !targetPlatform.Equals("OSX64", StringComparison.OrdinalIgnoreCase) && !targetPlatform.Equals("OSXARM64", StringComparison.OrdinalIgnoreCase))
                {
                    String cstAssociatedDomains = "";
                    GetAssociatedDomains();
                    if (AssociatedDomainArray != null)
                    {
                        // Example: AssociatedDomains "applinks:a.com;;webcredentials:b.com" yields
                        // an array holding two `<string>` entries, with the empty middle segment
                        // dropped. Domains are inserted without escaping.
                        cstAssociatedDomains = "<key>com.apple.developer.associated-domains</key>\n\t<array>";
                        foreach (String associatedDomain in this.AssociatedDomainArray)
                        {
                            if (associatedDomain.Length > 0)
                            {
                                cstAssociatedDomains += "\n\t\t<string>" + associatedDomain + "</string>";
                            }
                        }
                        cstAssociatedDomains += "\n\t</array>";
                        // The array is appended after the stripped extra key values, so it ends up
                        // inside the `<%keychainAccessGroups%>` substitution.
                        EntitlementExtraKeyValues += "\n\t" + cstAssociatedDomains;
                    }

                    {

                        String cstKeyChainAccess = "";
                        GetKeyChainAccess();
                        if (KeyChainAccessArray != null)
                        {
                            cstKeyChainAccess = "<key>keychain-access-groups</key>\n\t<array>";
                            foreach (String keyChainAccess in this.KeyChainAccessArray)
                            {
                                if (keyChainAccess.Length > 0)
                                {
                                    cstKeyChainAccess += "\n\t\t<string>" + keyChainAccess + "</string>";
                                }
                            }
                            cstKeyChainAccess += "\n\t</array>" ;
                            // If EntitlementExtraKeyValues is null, C# string concatenation treats
                            // it as empty, so the fragment becomes just the keychain array.
                            EntitlementExtraKeyValues += "\n\t" + cstKeyChainAccess;
                        }

                        // The application-identifier value comes from CFBundleIdentifier.
                        // AppIdentifier and FullBundleId are not used here.
                        ReplaceMacroIfNeeded(debug || iOSAppStore || iOSAdHoc, entitlementFileContents, "<%applicationIdentifier%>",
                            "<key>application-identifier</key>\n\t<string>" + CFBundleIdentifier + "</string>");

                        // Carries the extra key values plus both generated arrays; this is the
                        // only place they enter the output.
                        ReplaceMacroIfNeeded(debug || iOSAppStore || iOSAdHoc, entitlementFileContents, "<%keychainAccessGroups%>",
                            EntitlementExtraKeyValues);
                        // Both macros are removed whatever the flags, because the replacement text
                        // is empty in either case.
                        ReplaceMacroIfNeeded(debug || iOSAppStore || iOSAdHoc, entitlementFileContents, "<%pushNotificationKey%>", "");
                        ReplaceMacroIfNeeded(debug || iOSAppStore || iOSAdHoc, entitlementFileContents, "<%teamIdentifier%>", "");

                        // The ARM64 simulator always gets get-task-allow and
                        // allow-unsigned-executable-memory, ignoring the debug and distribution
                        // flags.
                        if (targetPlatform.Equals("iOSSimARM64", StringComparison.OrdinalIgnoreCase))
                        {
                            String stringValue = "<key>com.apple.security.get-task-allow</key>\n\t<true/>" +
                                                         "\n\t<key>com.apple.security.cs.allow-unsigned-executable-memory</key>\n\t<true/>";
                            ReplaceMacroIfNeeded(true, entitlementFileContents, "<%getTaskAllowKey%>", stringValue);
                        }
                        else
                        {
                            // Other iOS targets have the placeholder removed, leaving no
                            // get-task-allow key from this macro.
                            ReplaceMacroIfNeeded(debug || iOSAppStore || iOSAdHoc, entitlementFileContents, "<%getTaskAllowKey%>", "");
                        }
                    }
                }
                else
                {
                    // macOS branch: only the sandbox-keys and team-identifier macros are
                    // substituted; any other placeholder in the macOS template stays as written.
                    keyValuesSB = WriteKeysStr().ToString();
                    entitlementFileContents.Replace("<%appSandboxKeys%>", keyValuesSB);
                    entitlementFileContents.Replace("<%teamIdentifier%>", "");
                }

                // Normalize line endings to LF.
                entitlementFileContents.Replace("\r\n", "\n");
                // CRLF is handled first so that "\r\n" turns into a single "\n" rather than two;
                // any lone CR left over is then converted.
                entitlementFileContents.Replace("\r", "\n");

                // Creates the destination folder if needed so that the StreamWriter can open the
                // file.
                if (!Directory.Exists(Path.GetDirectoryName(OutputFile.ItemSpec)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(OutputFile.ItemSpec));
                }
                // The false argument means truncate-and-overwrite, so the output reflects only
                // this run.
                StreamWriter sw1 = new StreamWriter(OutputFile.ItemSpec, false /* May overwrite existing settings */);
                sw1.Write(entitlementFileContents);
                sw1.Close();
                sw1 = null;
            }
		}
	}
}
