/*
 * Resolves the folder path for each PluginConfigDirectory kind from three roots that the IDE's
 * OTAService reports: the binary directory, the template directory and the application data
 * directory. Config and Modules are built on the Install path, GenDoc, Patterns and QA on the
 * template path, and Model on the ApplicationUser path, each by appending a backslash-joined
 * subfolder. The final result loses one trailing backslash, and kinds not listed in the switch
 * yield null.
 */
using System;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Together.Impl.Config {
    public class QUAVABEXPluginConfig : IPluginConfig {

        public QUAVABEXPluginConfig() {
        }

        /// <summary>
        /// Config, Modules and Model call back into this method for their root. Those roots are
        /// Install and ApplicationUser, which do not recurse further, and they come back already
        /// trimmed, so appending "\Config" to "C:\IDE\bin" gives "C:\IDE\bin\Config" with a single
        /// separator.
        /// </summary>
        public string getDirectory(PluginConfigDirectory enKind) {
            string strRes = null;
            switch (enKind) {
                case PluginConfigDirectory.Config:
                    strRes = getDirectory(PluginConfigDirectory.Install) + @"\Config";
                    break;

                case PluginConfigDirectory.Install:
                    strRes = GetInstallationDirectory();
                    break;

                case PluginConfigDirectory.Model:
                    // The model folder lies in the user's data directory.
                    string strApplicationUserDirectory = getDirectory(PluginConfigDirectory.ApplicationUser);
                    // C# treats a null operand as empty in string concatenation. Without this
                    // check a null user data root would therefore produce the bare "\TgModel".
                    // With the check, Model stays null.
                    if (strApplicationUserDirectory != null) {
                        strRes = strApplicationUserDirectory + @"\TgModel";
                    }
                    break;

                case PluginConfigDirectory.Modules:
                    strRes = getDirectory(PluginConfigDirectory.Install) + @"\Modules";
                    break;

                case PluginConfigDirectory.GenDoc:
                    strRes = getTemplateDirectory() + @"\GenDoc";
                    break;

                case PluginConfigDirectory.Patterns:
                    strRes = getTemplateDirectory() + @"\Patterns";
                    break;

                case PluginConfigDirectory.QA:
                    strRes = getTemplateDirectory() + @"\QA";
                    break;

                case PluginConfigDirectory.ApplicationUser:
                    strRes = getUserDataDirectory();
                    break;
                    // otherwise do not handle it
            }

            // Only one trailing backslash is removed, e.g. "C:\IDE\bin\" becomes "C:\IDE\bin". A
            // null result is returned as it is.
            if ((strRes != null) && strRes.EndsWith(@"\")) {
                strRes = strRes.Substring(0, strRes.Length - 1);
            }

            return strRes;
        }

        public string GetInstallationDirectory() {
            // Returns the path to the directory where the Windows binaries of the IDE installation are located.
            return ElreviaIDE.OTAService.BinDirectory;
        }

        /// <summary>
        /// Returns the same root as the ApplicationUser kind, but without the trailing-backslash
        /// trimming that getDirectory applies.
        /// </summary>
        public string GetApplicationUserDirectory() {
            return getUserDataDirectory();
        }

        private static string getTemplateDirectory() {
            // Returns the path to the directory where the templates are located.
            return ElreviaIDE.OTAService.TemplateDirectory;
        }

        public static string getUserDataDirectory() {
            // Obtains the path where application data is stored.
            return ElreviaIDE.OTAService.ApplicationDataDirectory;
        }
    }
}
