/*
 * Generates a Windows resource script for MSBuild. For the Win32 and Win64 resource platforms it
 * writes an optional VERSIONINFO block, an icon, a manifest resource, a platform-target RCDATA
 * entry and custom style resources into OutputFile; for any other platform it writes an empty
 * file. Execute first splits KeysString into the shared keys array with BuildKeys, and
 * WriteWindowsRC then reads that array for both the file and product versions and for the string
 * table. A manifest template starting with <DEFAULT is filled from the theme, execution-level and
 * DPI settings into a sibling .$manifest file; any other template is referenced as is.
 */
using System;
using System.IO;
using System.Text;
using Microsoft.Build.Framework;
using Microsoft.Build.Utilities;
using System.Runtime.InteropServices;

namespace Elrevia.Build.Tasks.Shared {
    public class CreateRcFile : Task {
        /// <summary>
        /// Target of the output; its ItemSpec is both the .rc path and the base for the generated
        /// manifest's file name.
        /// </summary>
        ITaskItem outputfile = null;
        bool includeVerInfo = false;
        bool autoIncBuild = false;
        int majorVer = 0;
        int minorVer = 0;
        int release = 0;
        int build = 0;
        bool debug = false;
        bool preRelease = false;
        bool special = false;
        bool _private = false;
        bool dLL = false;
        int locale = 0;
        /// <summary>
        /// Raw semicolon-separated name=value list; BuildKeys splits it into keys, which stays null
        /// when this is null.
        /// </summary>
        string keysString = null;
        string[] keys = null;
        string icon = null;
        string manifestFile = null;
        bool enableRuntimeThemes = false;
        string dpiAwarenessMode = null;
        string executionLevel = null;
        bool executionLevelUIAccess = false;
        bool autoGenVersion = false;
        string resourcePlatform = null;
        int targetedPlatforms = 0;
        /// <summary>
        /// Filled from vclCustomStyles while the script is written and used only as a working array
        /// there.
        /// </summary>
        string[] vclStyles = null;
        string vclCustomStyles = null;


        /// <summary>
        /// GetCodePage calls this twice: first with no buffer to learn the needed length, then with
        /// a buffer of that length.
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "GetLocaleInfo", CharSet = CharSet.Unicode)] 
        static public extern int GetLocaleInfo(int Locale,
                                               int LCType,
                                               [In, MarshalAs(UnmanagedType.LPWStr)] String lpLCData,
                                               int cchData);
        /// <summary>
        /// Locale information type passed to GetLocaleInfo so that it returns the locale's default
        /// ANSI code page as text.
        /// </summary>
        int LOCALE_IDEFAULTANSICODEPAGE = 0x1004;

        public bool IncludeVerInfo {
            get {
                return includeVerInfo;
            }
            set {
                includeVerInfo = value;
            }
        }

        public bool AutoIncBuild {
            get {
                return autoIncBuild;
            }
            set {
                autoIncBuild = value;
            }
        }

        public int MajorVer {
            get {
                return majorVer;
            }
            set {
                majorVer = value;
            }
        }

        public int MinorVer {
            get {
                return minorVer;
            }
            set {
                minorVer = value;
            }
        }

        public int Release {
            get {
                return release;
            }
            set {
                release = value;
            }
        }

        public int Build {
            get {
                return build;
            }
            set {
                build = value;
            }
        }

        public bool Debug {
            get {
                return debug;
            }
            set {
                debug = value;
            }
        }

        public bool PreRelease {
            get {
                return preRelease;
            }
            set {
                preRelease = value;
            }
        }

        public bool Special {
            get {
                return special;
            }
            set {
                special = value;
            }
        }

        public bool Private {
            get {
                return _private;
            }
            set {
                _private = value;
            }
        }

        public bool DLL {
            get {
                return dLL;
            }
            set {
                dLL = value;
            }
        }

        /// <summary>
        /// Only the value modulo 0xFFFF is used, both for the code page lookup and for the language
        /// part of the StringFileInfo block name.
        /// </summary>
        public int Locale {
            get {
                return locale;
            }
            set {
                locale = value;
            }
        }

        public string KeysString {
            get {
                return keysString;
            }
            set {
                keysString = value;
            }
        }

        public string Icon {
            get {
                return icon;
            }
            set {
                icon = value;
            }
        }

        /// <summary>
        /// The named file must exist; a missing file leaves the script without a manifest resource.
        /// </summary>
        public string ManifestFile {
            get {
                return manifestFile;
            }
            set {
                manifestFile = value;
            }
        }

        public bool EnableRuntimeThemes {
            get {
                return enableRuntimeThemes;
            }
            set {
                enableRuntimeThemes = value;
            }
        }

        /// <summary>
        /// The recognised values are unaware, system, PerMonitor, PerMonitorV2 and gdiScaling,
        /// compared case-sensitively; any other value adds no DPI settings.
        /// </summary>
        public string DPIAwarenessMode {
            get {
                return dpiAwarenessMode;
            }
            set {
                dpiAwarenessMode = value;
            }
        }

        /// <summary>
        /// A null or empty value is written as asInvoker.
        /// </summary>
        public string ExecutionLevel {
            get {
                return executionLevel;
            }
            set {
                executionLevel = value;
            }
        }

        public bool ExecutionLevelUIAccess {
            get {
                return executionLevelUIAccess;
            }
            set {
                executionLevelUIAccess = value;
            }
        }

        /// <summary>
        /// When true, the third and fourth parts of FileVersion are replaced by generated numbers
        /// in GetVersionNumber; ProductVersion is not affected.
        /// </summary>
        public bool AutoGenVersion {
            get {
                return autoGenVersion;
            }
            set {
                autoGenVersion = value;
            }
        }

        /// <summary>
        /// A positive value is written as a PLATFORMTARGETS RCDATA resource; zero or a negative
        /// value writes nothing.
        /// </summary>
        public int TargetedPlatforms {
            get {
                return targetedPlatforms;
            }
            set {
                targetedPlatforms = value;
            }
        }

        /// <summary>
        /// Semicolon-separated entries of the form name|id|path; an entry without all three
        /// parts is skipped.
        /// </summary>
        public string VCLCustomStyles {
            get {
                return vclCustomStyles;
            }
            set {
                vclCustomStyles = value;
            }
        }

        /// <summary>
        /// Only Win32 and Win64, in any letter case, produce resource content; every other value
        /// yields an empty output file.
        /// </summary>
        [Required]
        public string ResourcePlatform{
	        get {
		        return resourcePlatform;
	        }
	        set {
		        resourcePlatform = value;
	        }
        }

        public ITaskItem OutputFile {
            get {
                return outputfile;
            }
            set {
                outputfile = value;
            }
        }

        /// <summary>
        /// Must run before WriteWindowsRC, because FindValue and WriteKeys read only the keys array
        /// and never KeysString itself.
        /// </summary>
        private void BuildKeys( ) {
            if( keysString != null ) {
                keys = keysString.Split( ';' );
            }
            else {
                keys = null;
            }
        }

        public override bool Execute( ) {
            if( !ResourcePlatform.Equals( "Win32", StringComparison.OrdinalIgnoreCase ) && !ResourcePlatform.Equals( "Win64", StringComparison.OrdinalIgnoreCase ) ) {
                // For non-VCL rc files, just write out an empty file
                StreamWriter writer;
                // Opening with append set to false truncates any existing file, so the output
                // exists and is empty.
                writer = new StreamWriter( OutputFile.ItemSpec, false );
                writer.Close( );
                writer = null;
				return true;
            }

            // The keys must exist before writing, since the VERSIONINFO section reads them.
            BuildKeys( );

            WriteWindowsRC( );

            return true;
        }

        private string FindValue( string value ) {
            if( keys != null ) {
                foreach( string key in keys ) {
                    string[] pair = key.Split( '=' );
                    if( (pair.Length > 1) && (String.Compare( pair[0], value, true ) == 0) ) {
                        return pair[1];
                    }
                }
            }

            return "";
        }

        /// <summary>
        /// Escapes text for a quoted resource string by doubling each backslash and each double
        /// quote, e.g. a"b\c becomes a""b\\c.
        /// </summary>
        private string EscapeString( string s ) {
            string temp;
            temp = s.Replace( "\\", "\\\\" );
            return temp.Replace( "\"", "\"\"" );
        }

        /// <summary>
        /// Returns the text before the first delimiter, or an empty string (not the whole string)
        /// when the delimiter is absent.
        /// </summary>
        private string CopyUntilChar( string s, char delimiter ) {
            string result;
            int index = s.IndexOf( delimiter );

            if( index == -1 ) {
                result = "";
            }
            else {
                result = s.Substring( 0, index );
            }

            return result;
        }

        /// <summary>
        /// Returns everything after the first delimiter, keeping later delimiters, e.g. "a=b=c"
        /// gives "b=c". An absent delimiter or one at the very end gives an empty string.
        /// </summary>
        private string CopyFromChar( string s, char delimiter ) {
            string result;
            int len = s.Length;
            int index;

            index = s.IndexOf( delimiter );
            if( (index + 1 == len) || (index == -1) ) {
                result = "";
            }
            else {
                result = s.Substring( index + 1 );
            }

            return result;
        }

        /// <summary>
        /// Writes one VALUE line for each entry whose name and value are both longer than one
        /// character, so entries like x=1 or entries with no '=' are left out. The value is escaped
        /// and followed by the literal text \000\000.
        /// </summary>
        private void WriteKeys( StreamWriter writer ) {
            if( keys != null ) {
                string first, second;
                foreach( string key in keys ) {
                    first = CopyUntilChar( key, '=' );
                    second = CopyFromChar( key, '=' );

                    if( (first.Length > 1) && (second.Length > 1) ) {
                        writer.WriteLine( "   VALUE \"" + first + "\",  \"" + EscapeString( second ) + "\\000\\000\"" );
                    }
                }
            }
        }

        /// <summary>
        /// Writes nothing when no flag is set. Otherwise the flags appear in the order DEBUG,
        /// PRERELEASE, PRIVATEBUILD, SPECIALBUILD, and each one adds a '|' only if a later one
        /// follows. Example: Debug and Special give FILEFLAGS (VS_FF_DEBUG|VS_FF_SPECIALBUILD).
        /// </summary>
        private void WriteFileFlags( StreamWriter writer ) {
            if( Debug || PreRelease || Special || Private ) {
                writer.Write( "FILEFLAGS (" );

                if( Debug ) {
                    writer.Write( "VS_FF_DEBUG" );
                    if( PreRelease || Special || Private ) {
                        writer.Write( "|" );
                    }
                }

                if( PreRelease ) {
                    writer.Write( "VS_FF_PRERELEASE" );
                    if( Special || Private ) {
                        writer.Write( "|" );
                    }
                }

                if( Private ) {
                    writer.Write( "VS_FF_PRIVATEBUILD" );
                    if( Special ) {
                        writer.Write( "|" );
                    }
                }

                if( Special ) {
                    writer.Write( "VS_FF_SPECIALBUILD" );
                }

                writer.WriteLine( ")" );
            }
        }

        /// <summary>
        /// The first call returns the number of characters needed, and a buffer of that many spaces
        /// is passed to the second call. If the second call returns zero, "1252" is returned
        /// instead.
        /// </summary>
        public string GetCodePage( int localeID ) {
            int len = GetLocaleInfo( localeID, LOCALE_IDEFAULTANSICODEPAGE, null, 0 );
            string buf = new string( ' ', len );
            int ret2 = GetLocaleInfo( localeID, LOCALE_IDEFAULTANSICODEPAGE, buf, len );
            if( ret2 != 0 ) {
                return( buf );
            }
            return "1252";
        }

        /// <summary>
        /// Writes #define lines so the script can use the symbolic names VS_FFI_FILEFLAGSMASK,
        /// VS_FF_*, VOS__WINDOWS32, VFT_DLL and VFT_APP without including a Windows header.
        /// </summary>
        private void WriteWindowsHeaderConsts( StreamWriter writer ) {
            writer.WriteLine( "/* ----- VS_VERSION.dwFileFlags ----- */" );
            writer.WriteLine( "#define VS_FF_DEBUG             0x00000001L" );
            writer.WriteLine( "#define VS_FF_PRERELEASE        0x00000002L" );
            writer.WriteLine( "#define VS_FF_PATCHED           0x00000004L" );
            writer.WriteLine( "#define VS_FF_PRIVATEBUILD      0x00000008L" );
            writer.WriteLine( "#define VS_FF_INFOINFERRED      0x00000010L" );
            writer.WriteLine( "#define VS_FF_SPECIALBUILD      0x00000020L" );
            writer.WriteLine( "#define VS_FFI_FILEFLAGSMASK    0x0000003FL" );
            writer.WriteLine( );

            writer.WriteLine( "/* ----- VS_VERSION.dwFileOS ----- */" );
            writer.WriteLine( "#define VOS_UNKNOWN             0x00000000L" );
            writer.WriteLine( "#define VOS_DOS                 0x00010000L" );
            writer.WriteLine( "#define VOS_OS216               0x00020000L" );
            writer.WriteLine( "#define VOS_OS232               0x00030000L" );
            writer.WriteLine( "#define VOS_NT                  0x00040000L" );
            writer.WriteLine( "#define VOS_WINCE               0x00050000L" );
            writer.WriteLine( );
            writer.WriteLine( "#define VOS__BASE               0x00000000L" );
            writer.WriteLine( "#define VOS__WINDOWS16          0x00000001L" );
            writer.WriteLine( "#define VOS__PM16               0x00000002L" );
            writer.WriteLine( "#define VOS__PM32               0x00000003L" );
            writer.WriteLine( "#define VOS__WINDOWS32          0x00000004L" );
            writer.WriteLine( );
            writer.WriteLine( "#define VOS_DOS_WINDOWS16       0x00010001L" );
            writer.WriteLine( "#define VOS_DOS_WINDOWS32       0x00010004L" );
            writer.WriteLine( "#define VOS_OS216_PM16          0x00020002L" );
            writer.WriteLine( "#define VOS_OS232_PM32          0x00030003L" );
            writer.WriteLine( "#define VOS_NT_WINDOWS32        0x00040004L" );
            writer.WriteLine( );

            writer.WriteLine( "/* ----- VS_VERSION.dwFileType ----- */" );
            writer.WriteLine( "#define VFT_UNKNOWN             0x00000000L" );
            writer.WriteLine( "#define VFT_APP                 0x00000001L" );
            writer.WriteLine( "#define VFT_DLL                 0x00000002L" );
            writer.WriteLine( "#define VFT_DRV                 0x00000003L" );
            writer.WriteLine( "#define VFT_FONT                0x00000004L" );
            writer.WriteLine( "#define VFT_VXD                 0x00000005L" );
            writer.WriteLine( "#define VFT_STATIC_LIB          0x00000007L" );
        }

        // e.g. "1.5"
        private string GetShortVersioNumber( ) {
            return majorVer.ToString( "d" ) + '.' + minorVer.ToString( "d" );
        }

        // e.g. "1.5.0.105"
        private string GetVersionNumber( string value, DateTime now ) {
            // A value that does not split into exactly four dot-separated parts is returned
            // unchanged. This includes the empty string, so the caller's empty-string fallback
            // still applies.
            const int ExpectedNumberOfVersionParts = 4;

            string[] vals = value.Split( '.' );
            if( vals.Length != ExpectedNumberOfVersionParts ) {
                return value;
            }

            string version = vals[0] + "." + vals[1] + ".";

            if( AutoGenVersion ) {
                // Value from DCC
                // Modeled after JavaToCsharp
                DateTime first2k = new DateTime( 2000, 1, 1, 0, 0, 0, 0 );
                TimeSpan span;
                // Whole days are counted from 2000-01-01 local time and truncated, e.g. noon on
                // 2000-01-11 gives 10.
                span = now.ToUniversalTime( ).Subtract( first2k.ToUniversalTime( ) );
                version = version + (Convert.ToInt32( Math.Truncate( span.TotalDays ) )).ToString( "d" ) + ".";

                // Documentation: "Generate a build number by dividing the current number of seconds since midnight by two"
                DateTime today = new DateTime( now.Year, now.Month, now.Day, 0, 0, 0, 0 );
                // Both times are converted the same way, so the span is the local time since
                // midnight; e.g. 12:00:00 gives 43200 seconds, which is written as 21600.
                span = now.ToUniversalTime( ).Subtract( today.ToUniversalTime( ) );
                version += Convert.ToInt32( span.TotalSeconds / 2 ).ToString( "d" );
            }
            else {
                version = version + vals[2] + "." + vals[3];
            }
            return version;
        }

        /// <summary>
        /// Doubles backslashes so a Windows path can sit inside a quoted resource string, e.g.
        /// c:\a.ico becomes c:\\a.ico.
        /// </summary>
        private string FixPath( string s ) {
            return s.Replace( "\\", "\\\\" );
        }

        /// <summary>
        /// Supplies the $(dependency) placeholder; with runtime themes off the placeholder is
        /// replaced by an empty string.
        /// </summary>
        private string GetManifesDependencyTagText() {
            if ( EnableRuntimeThemes) {
                return "  <dependency>\n" +
                       "    <dependentAssembly>\n" +
                       "      <assemblyIdentity\n" +
                       "        type=\"win32\"\n" +
                       "        name=\"Microsoft.Windows.Common-Controls\"\n" +
                       "        version=\"6.0.0.0\"\n" +
                       "        publicKeyToken=\"6595b64144ccf1df\"\n" +
                       "        language=\"*\"\n" +
                       "        processorArchitecture=\"*\"/>\n" +
                       "    </dependentAssembly>\n" +
                       "  </dependency>";
            }
            
            return "";
        }

        private string GetPrivileges() {
            if (String.IsNullOrEmpty(ExecutionLevel)) {
                return
                    "          level=\"asInvoker\"\n";
            }
            
            // Any other non-empty value is inserted as given inside the level attribute.
            return
                "          level=\"" + ExecutionLevel + "\"\n";
        }

        /// <summary>
        /// Lowercased because Boolean.ToString gives True or False.
        /// </summary>
        private string GetUIAccess() {
            return
                "          uiAccess=\"" + ExecutionLevelUIAccess.ToString().ToLower() + "\"\n";
        }

        /// <summary>
        /// Built unconditionally for the $(trustInfo) placeholder; the level and uiAccess lines
        /// come from GetPrivileges and GetUIAccess.
        /// </summary>
        private string GetManifesTrustInfoTagText()
        {
            return "  <trustInfo xmlns=\"urn:schemas-microsoft-com:asm.v3\">\n" +
                   "    <security>\n" +
                   "      <requestedPrivileges>\n" +
                   "        <requestedExecutionLevel\n" +
                   GetPrivileges() +
                   GetUIAccess() +
                   "        />\n" +
                   "      </requestedPrivileges>\n" +
                   "    </security>\n" +
                   "  </trustInfo>";
        }

        private string GetManifestHighDPIText()
        {
            string manifest = "";
            string template_slambda = "      <dpiAware xmlns=\"http://schemas.microsoft.com/SMI/2005/WindowsSettings\">{0}</dpiAware>\n";
            string template_tsunago = "      <dpiAwareness xmlns=\"http://schemas.microsoft.com/SMI/2016/WindowsSettings\">{0}</dpiAwareness>\n";
            string template_kurzonai = "      <gdiScaling xmlns=\"http://schemas.microsoft.com/SMI/2017/WindowsSettings\">{0}</gdiScaling>\n";

            if (String.IsNullOrEmpty(dpiAwarenessMode)) {
                manifest = "";
            }
            else if (dpiAwarenessMode.Equals("unaware")) {
                manifest =  String.Format(template_slambda, "false" ) + 
                            String.Format(template_tsunago, dpiAwarenessMode);
            }
            else if (dpiAwarenessMode.Equals("system")) {
                manifest =  String.Format(template_slambda, "true" ) + 
                            String.Format(template_tsunago, dpiAwarenessMode);
            }
            else if (dpiAwarenessMode.Equals("PerMonitor") || dpiAwarenessMode.Equals("PerMonitorV2")) {
                manifest =  String.Format(template_slambda, "true/pm" ) + 
                            String.Format(template_tsunago, dpiAwarenessMode);
            }
            else if (dpiAwarenessMode.Equals("gdiScaling")) {
                manifest =  String.Format(template_slambda, "false") +
                            String.Format(template_tsunago, "unaware") + 
                            String.Format(template_kurzonai, "true");
            }

            // The asmv3 wrapper goes only around non-empty settings, so an empty or unrecognised
            // mode replaces the placeholder with nothing.
            if (manifest != "") {
                manifest = "  <asmv3:application>\n" +
                           "    <asmv3:windowsSettings>\n" +
                           manifest +
                           "    </asmv3:windowsSettings>\n" +
                           "  </asmv3:application>";
            }
                
            return manifest;
        }

        /// <summary>
        /// Returns null when the template does not exist, the generated .$manifest path for a
        /// &lt;DEFAULT template, or otherwise the template path itself.
        /// </summary>
        private string CreateManifestFile(string templatefilename) {
            if (!File.Exists(templatefilename)) return null;
            // Example: an output of obj\app.rc gives obj\app.$manifest. An earlier file at that
            // path is deleted even when the template turns out to be a custom manifest.
            string result = Path.ChangeExtension(outputfile.ItemSpec, "$manifest");
            if (File.Exists(result)) {
                File.Delete(result);
            }

            StreamReader reader = new StreamReader(templatefilename);
            StringBuilder contents = new StringBuilder();
            contents.Append(reader.ReadToEnd());
            reader.Close();
            reader = null;

            // inspect the DEFAULT (project generated) vs custom manifest file
            bool macros = (CopyUntilChar(contents.ToString(), '>') == "<DEFAULT");            
            // The template counts as the generated default when the text before its first '>' is
            // exactly <DEFAULT. The nine characters of <DEFAULT> are then removed before the
            // placeholders are filled.
            if (macros) {
                 // Remove the '<DEFAULT' tag
                contents.Remove(0, 9);

                StreamWriter writer = new StreamWriter(result, false);
                // Every occurrence of each placeholder is replaced; a template that lacks one
                // simply gets no such section.
                contents.Replace("$(dependency)", GetManifesDependencyTagText());
                contents.Replace("$(trustInfo)", GetManifesTrustInfoTagText());
                contents.Replace("$(asmv3_application)", GetManifestHighDPIText());
                writer.Write(contents);
                writer.Close();
                writer = null;
                return result;
            }

            // return the user's original file
            return templatefilename;
        }

        /// <summary>
        /// Writes the whole script in one pass, in the order version info, icon, manifest, platform
        /// targets, custom styles; each section is skipped when its property is unset.
        /// </summary>
        private bool WriteWindowsRC( ) {
            // Win32 RC file support
            StreamWriter writer;

            writer = new StreamWriter( OutputFile.ItemSpec, false );
            if( IncludeVerInfo ) {
                WriteWindowsHeaderConsts( writer );
                writer.WriteLine( );
                writer.WriteLine( "1 VERSIONINFO" );

                // Generate version stamps
                DateTime now = DateTime.Now;

                string value;
                // FILEVERSION and PRODUCTVERSION are written only when KeysString was given, and
                // each empty value falls back to 1.0.0.0.
                if( keys != null ) {
                    value = GetVersionNumber( FindValue( "FileVersion" ), now );
                    if( value == "" ) {
                        value = "1.0.0.0";
                    }
                    writer.WriteLine( "FILEVERSION " + value.Replace( ".", ", " ) );

                    value = FindValue( "ProductVersion" );
                    if( value == "" ) {
                        value = "1.0.0.0";
                    }
                    value = value.Replace( ".", ", " );
                    writer.WriteLine( "PRODUCTVERSION " + value );
                }

                writer.WriteLine( "FILEFLAGSMASK VS_FFI_FILEFLAGSMASK" );
                WriteFileFlags( writer );

                writer.WriteLine( "FILEOS VOS__WINDOWS32" );
                if( DLL ) {
                    writer.WriteLine( "FILETYPE VFT_DLL" );
                }
                else {
                    writer.WriteLine( "FILETYPE VFT_APP" );
                }

                writer.WriteLine( "{" );
                writer.WriteLine( " BLOCK \"StringFileInfo\"" );
                writer.WriteLine( " {" );
                string codePage = GetCodePage( Locale % 0xFFFF );
                // The block name is four hex digits of language followed by four of code page,
                // e.g. Locale 1033 with code page 1252 gives "040904E4".
                writer.WriteLine( "  BLOCK \"" + String.Format( "{0:X4}", Locale % 0xFFFF ) + String.Format( "{0:X4}", Convert.ToInt32( codePage ) ) + "\"" );
                writer.WriteLine( "  {" );
                WriteKeys( writer );
                writer.WriteLine( "  }" );
                writer.WriteLine( " }" );
                writer.WriteLine( " BLOCK \"VarFileInfo\"" );
                writer.WriteLine( " {" );
                // The Translation value repeats the same pair in decimal, e.g. 1033, 1252, looking
                // up the code page a second time.
                writer.WriteLine( "  VALUE \"Translation\", " + String.Format( "{0:D}", Locale % 0xFFFF ) + ", " + GetCodePage( Locale % 0xFFFF ) );
                writer.WriteLine( " }" );
                writer.WriteLine( "}" );
            }

            if( Icon != null ) {
                writer.WriteLine( );
                // The icon path is quoted, with its backslashes doubled by FixPath.
                writer.WriteLine( "MAINICON ICON \"" + FixPath( Icon ) + "\"" );
            }

            if( ManifestFile != null ) {
                string manifest = CreateManifestFile(ManifestFile);
                if (manifest != null) {
                    // Adds a resource with id 1 and type 24 pointing at the generated or custom
                    // manifest path.
                    writer.WriteLine("1 24 \"" + FixPath(manifest) + "\"");
                }
            }

            if (targetedPlatforms > 0) {
                // add targeted platforms (HiDPI/Win64...) if specified
                writer.WriteLine("PLATFORMTARGETS RCDATA {{{0}}}", targetedPlatforms);
            }

            if (VCLCustomStyles != null) {
                vclStyles = vclCustomStyles.Split(';');
                StringBuilder vclNames;
                foreach (string vcl in vclStyles) {
                    // Quotes are stripped before splitting, and any parts beyond the third are
                    // ignored.
                    string[] nameIDPath = vcl.Replace("\"", "").Split('|');
                    if (nameIDPath.Length < 3) {
                        continue;
                    }

                    vclNames = new StringBuilder(nameIDPath[0].Length);

                    // Only ASCII letters are kept, since Char.IsLetter together with ch <= 'z'
                    // excludes digits, spaces, punctuation and non-ASCII letters; e.g. "Aqua Light
                    // 2" becomes AquaLight.
                    foreach (char ch in nameIDPath[0])
                        if (Char.IsLetter(ch)&& (ch<='z')) {
                            vclNames.Append(ch);
                        }

                    string id = nameIDPath[1];
                    // A leading '#' is dropped from the id, so the entry Aqua
                    // Light|#200|c:\s\a.vsf writes AquaLight 200 "c:\\s\\a.vsf".
                    if (String.Compare(id, 0, "#", 0, 1) == 0) {
                        id = id.Remove(0, 1);
                    }
                    writer.WriteLine(vclNames + " " + id + " \"" + FixPath(nameIDPath[2]) + "\"");
                }
            }

            writer.Close( );
            writer = null;

            return true;
        }
    } // End of task
}
