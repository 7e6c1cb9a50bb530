/*
 * Builds an iOS asset folder for a build by copying a template folder and filling three
 * Contents.json placeholders with JSON built from the task's properties. On each run,
 * genLaunchScreenFile first copies the template from AppDataDir into ProjectDir if the project
 * copy is missing. It then replaces OutputDir with a fresh copy of the project folder and rewrites
 * the launch image, background color and app icon Contents.json files in that order. The image and
 * icon builders emit one JSON object per non-empty property and share PrettyPrint to place the
 * braces and commas between objects. Colors arrive as eight hex digits and are turned into decimal
 * component strings.
 */
using Microsoft.Build.Utilities;
using Microsoft.Build.Framework;
using System;
using System.Linq;
using System.Text;
using System.Diagnostics;
using System.IO;

namespace Elrevia.Build.Tasks.Shared
{
    /// <summary>
    /// MSBuild sets the public properties below from the task's attributes before Execute runs, so
    /// all fields are plain input storage read by the JSON builders and genLaunchScreenFile.
    /// </summary>
    public class CreateLaunchScreenFile : Task
    {
        ITaskItem outputDir;
        string targetPlatform;
        string projectDir;
        string appDataDir;
        /// <summary>
        /// For the six launch image paths, only whether the value is empty matters; the JSON uses
        /// fixed file names, not the text of these paths.
        /// </summary>
        string iPhone_Launch2x;
        string iPhone_LaunchDark2x;
        string iPhone_Launch3x;
        string iPhone_LaunchDark3x;
        string iPad_Launch2x;
        string iPad_LaunchDark2x;

        /// <summary>
        /// Both colors are expected as eight hex digits in alpha, red, green, blue order, such as
        /// "ff333333"; anything else falls back to a default color.
        /// </summary>
        string backgroundColor;
        string darkBackgroundColor;
        /// <summary>
        /// For the icon paths, only the file name part (Path.GetFileName) is written into the JSON,
        /// so the directory portion may be anything.
        /// </summary>
        string iOS_AppStore1024;
        string iPhone_AppIcon120;
        string iPhone_AppIcon180;
        string iPhone_Spotlight80;
        string iPhone_Spotlight120;
        string iPhone_Setting58;
        string iPhone_Setting87;
        string iPhone_Notification40;
        string iPhone_Notification60;
        string iPad_AppIcon152;
        string iPad_AppIcon167;
        string iPad_SpotLight80;
        string iPad_Setting58;
        string iPad_Notification40;

        /// <summary>
        /// Joined to the template folder name with a backslash, so it should not end with a
        /// separator.
        /// </summary>
        public string ProjectDir
        {
            set { projectDir = value; }
            get { return projectDir; }
        }
        /// <summary>
        /// Concatenated directly with the template folder name, with no separator added, so it must
        /// already end with a directory separator for the path to be correct.
        /// </summary>
        public string AppDataDir
        {
            set { appDataDir = value; }
            get { return appDataDir; }
        }

        /// <summary>
        /// A non-empty value adds an iPhone 2x entry with a fixed file name to the launch image
        /// JSON.
        /// </summary>
        public string IPhone_Launch2x
        {
            set { iPhone_Launch2x = value; }
            get { return iPhone_Launch2x; }
        }
        public string IPhone_LaunchDark2x
        {
            set { iPhone_LaunchDark2x = value; }
            get { return iPhone_LaunchDark2x; }
        }
        public string IPhone_Launch3x
        {
            set { iPhone_Launch3x = value; }
            get { return iPhone_Launch3x; }
        }
        public string IPhone_LaunchDark3x
        {
            set { iPhone_LaunchDark3x = value; }
            get { return iPhone_LaunchDark3x; }
        }
        public string IPad_Launch2x
        {
            set { iPad_Launch2x = value; }
            get { return iPad_Launch2x; }
        }
        public string IPad_LaunchDark2x
        {
            set { iPad_LaunchDark2x = value; }
            get { return iPad_LaunchDark2x; }
        }
        /// <summary>
        /// Parsed by ConvertToARGB for the light-appearance color entry; if it is invalid or unset,
        /// the entry is opaque white.
        /// </summary>
        public string BackgroundColor
        {
            set { backgroundColor = value; }
            get { return backgroundColor; }
        }
        /// <summary>
        /// Parsed for the dark-appearance entry; if it is invalid or unset, the entry falls back to
        /// opaque black rather than white.
        /// </summary>
        public string DarkBackgroundColor
        {
            set { darkBackgroundColor = value; }
            get { return darkBackgroundColor; }
        }
        /// <summary>
        /// A non-empty value adds the 1024x1024 "ios-marketing" icon entry, which is always the
        /// first object in the icon list.
        /// </summary>
        public string IOS_AppStore1024
        {
            set { iOS_AppStore1024 = value; }
            get { return iOS_AppStore1024; }
        }
        public string IPhone_AppIcon120
        {
            set { iPhone_AppIcon120 = value; }
            get { return iPhone_AppIcon120; }
        }
        public string IPhone_AppIcon180
        {
            set { iPhone_AppIcon180 = value; }
            get { return iPhone_AppIcon180; }
        }
        public string IPhone_Spotlight80
        {
            set { iPhone_Spotlight80 = value; }
            get { return iPhone_Spotlight80; }
        }
        public string IPhone_Spotlight120
        {
            set { iPhone_Spotlight120 = value; }
            get { return iPhone_Spotlight120; }
        }
        public string IPhone_Setting58
        {
            set { iPhone_Setting58 = value; }
            get { return iPhone_Setting58; }
        }
        public string IPhone_Setting87
        {
            set { iPhone_Setting87 = value; }
            get { return iPhone_Setting87; }
        }
        public string IPhone_Notification40
        {
            set { iPhone_Notification40 = value; }
            get { return iPhone_Notification40; }
        }
        public string IPhone_Notification60
        {
            set { iPhone_Notification60 = value; }
            get { return iPhone_Notification60; }
        }
        public string IPad_AppIcon152
        {
            set { iPad_AppIcon152 = value; }
            get { return iPad_AppIcon152; }
        }
        public string IPad_AppIcon167
        {
            set { iPad_AppIcon167 = value; }
            get { return iPad_AppIcon167; }
        }
        public string IPad_SpotLight80
        {
            set { iPad_SpotLight80 = value; }
            get { return iPad_SpotLight80; }
        }
        public string IPad_Setting58
        {
            set { iPad_Setting58 = value; }
            get { return iPad_Setting58; }
        }
        public string IPad_Notification40
        {
            set { iPad_Notification40 = value; }
            get { return iPad_Notification40; }
        }

        /// <summary>
        /// Marked [Required], so MSBuild reports an error and does not run the task if no value is
        /// supplied.
        /// </summary>
        [Required]
        public string TargetPlatform
        {
            set { targetPlatform = value; }
            get { return targetPlatform; }
        }
        /// <summary>
        /// Its ItemSpec is treated as a directory path that is deleted and recreated on every run,
        /// so nothing placed there by hand survives.
        /// </summary>
        public ITaskItem OutputDir
        {
            set { outputDir = value; }
            get { return outputDir; }
        }

        // The main process of this task
        public override bool Execute()
        {
            // Execute reports success whenever genLaunchScreenFile returns; any exception from the
            // file copies, reads or writes is not caught here and leaves the method without
            // returning true.
            genLaunchScreenFile();
            return true;
        }

        /// <summary>
        /// Writes the separator before each JSON object: the first call opens the first object with
        /// "{" and clears firstLine, and each later call closes the previous object and opens the
        /// next. The caller must append the final "    }" itself. For example, three entries
        /// produce "{", body, "    },", "    {", body, "    },", "    {", body, and then the
        /// caller's closing brace.
        /// </summary>
        private void PrettyPrint(ref bool firstLine, ref StringBuilder value)
        {
            if (firstLine)
            {
                value.AppendLine("{");
                firstLine = false;
            }
            else
            {
                value.AppendLine("    },");
                value.AppendLine("    {");
            }
        }

        /// <summary>
        /// Emits app icon objects in a fixed order and only for properties that are set. Each size
        /// is given in points, which is the pixel size divided by the scale. For example, a 120 px
        /// icon at 2x becomes "60x60", and a 180 px icon at 3x becomes the same "60x60" with scale
        /// "3x".
        /// </summary>
        private StringBuilder WriteAppIconStr()
        {
            bool firstLine = true;
            StringBuilder toJson = new StringBuilder();


            if (!String.IsNullOrEmpty(this.IOS_AppStore1024))
            {
                PrettyPrint(ref firstLine, ref toJson);

                // The marketing icon is the only entry at scale 1x, so its point size equals its
                // 1024 pixel size.
                toJson.AppendLine("      \"idiom\" : \"ios-marketing\",");
                toJson.AppendLine("      \"filename\" : \"" + Path.GetFileName(this.IOS_AppStore1024) + "\",");
                toJson.AppendLine("      \"scale\" : \"1x\",");
                toJson.AppendLine("      \"size\" : \"1024x1024\"");
            }
            if (!String.IsNullOrEmpty(this.IPhone_AppIcon120))
            {
                PrettyPrint(ref firstLine, ref toJson);

                toJson.AppendLine("      \"idiom\" : \"iphone\",");
                toJson.AppendLine("      \"filename\" : \"" + Path.GetFileName(this.IPhone_AppIcon120) + "\",");
                toJson.AppendLine("      \"scale\" : \"2x\",");
                toJson.AppendLine("      \"size\" : \"60x60\"");
            }
            if (!String.IsNullOrEmpty(this.IPhone_AppIcon180))
            {
                PrettyPrint(ref firstLine, ref toJson);

                toJson.AppendLine("      \"idiom\" : \"iphone\",");
                toJson.AppendLine("      \"filename\" : \"" + Path.GetFileName(this.IPhone_AppIcon180) + "\",");
                toJson.AppendLine("      \"scale\" : \"3x\",");
                toJson.AppendLine("      \"size\" : \"60x60\"");
            }
            if (!String.IsNullOrEmpty(this.IPhone_Spotlight80))
            {
                PrettyPrint(ref firstLine, ref toJson);

                toJson.AppendLine("      \"idiom\" : \"iphone\",");
                toJson.AppendLine("      \"filename\" : \"" + Path.GetFileName(this.IPhone_Spotlight80) + "\",");
                toJson.AppendLine("      \"scale\" : \"2x\",");
                toJson.AppendLine("      \"size\" : \"40x40\"");
            }
            if (!String.IsNullOrEmpty(this.IPhone_Spotlight120))
            {
                PrettyPrint(ref firstLine, ref toJson);

                toJson.AppendLine("      \"idiom\" : \"iphone\",");
                toJson.AppendLine("      \"filename\" : \"" + Path.GetFileName(this.IPhone_Spotlight120) + "\",");
                toJson.AppendLine("      \"scale\" : \"3x\",");
                toJson.AppendLine("      \"size\" : \"40x40\"");
            }
            if (!String.IsNullOrEmpty(this.IPhone_Setting58))
            {
                PrettyPrint(ref firstLine, ref toJson);

                toJson.AppendLine("      \"idiom\" : \"iphone\",");
                toJson.AppendLine("      \"filename\" : \"" + Path.GetFileName(this.IPhone_Setting58) + "\",");
                toJson.AppendLine("      \"scale\" : \"2x\",");
                toJson.AppendLine("      \"size\" : \"29x29\"");
            }
            if (!String.IsNullOrEmpty(this.IPhone_Setting87))
            {
                PrettyPrint(ref firstLine, ref toJson);

                toJson.AppendLine("      \"idiom\" : \"iphone\",");
                toJson.AppendLine("      \"filename\" : \"" + Path.GetFileName(this.IPhone_Setting87) + "\",");
                toJson.AppendLine("      \"scale\" : \"3x\",");
                toJson.AppendLine("      \"size\" : \"29x29\"");
            }
            if (!String.IsNullOrEmpty(this.IPhone_Notification40))
            {
                PrettyPrint(ref firstLine, ref toJson);

                toJson.AppendLine("      \"idiom\" : \"iphone\",");
                toJson.AppendLine("      \"filename\" : \"" + Path.GetFileName(this.IPhone_Notification40) + "\",");
                toJson.AppendLine("      \"scale\" : \"2x\",");
                toJson.AppendLine("      \"size\" : \"20x20\"");
            }
            if (!String.IsNullOrEmpty(this.IPhone_Notification60))
            {
                PrettyPrint(ref firstLine, ref toJson);

                toJson.AppendLine("      \"idiom\" : \"iphone\",");
                toJson.AppendLine("      \"filename\" : \"" + Path.GetFileName(this.IPhone_Notification60) + "\",");
                toJson.AppendLine("      \"scale\" : \"3x\",");
                toJson.AppendLine("      \"size\" : \"20x20\"");
            }
            if (!String.IsNullOrEmpty(this.IPad_AppIcon152))
            {
                PrettyPrint(ref firstLine, ref toJson);

                toJson.AppendLine("      \"idiom\" : \"ipad\",");
                toJson.AppendLine("      \"filename\" : \"" + Path.GetFileName(this.IPad_AppIcon152) + "\",");
                toJson.AppendLine("      \"scale\" : \"2x\",");
                toJson.AppendLine("      \"size\" : \"76x76\"");
            }
            if (!String.IsNullOrEmpty(this.IPad_AppIcon167))
            {
                PrettyPrint(ref firstLine, ref toJson);

                toJson.AppendLine("      \"idiom\" : \"ipad\",");
                toJson.AppendLine("      \"filename\" : \"" + Path.GetFileName(this.IPad_AppIcon167) + "\",");
                toJson.AppendLine("      \"scale\" : \"2x\",");
                // 167 pixels at scale 2x gives the fractional point size 83.5, which is written as
                // the string "83.5x83.5".
                toJson.AppendLine("      \"size\" : \"83.5x83.5\"");
            }
            if (!String.IsNullOrEmpty(this.IPad_SpotLight80))
            {
                PrettyPrint(ref firstLine, ref toJson);

                toJson.AppendLine("      \"idiom\" : \"ipad\",");
                toJson.AppendLine("      \"filename\" : \"" + Path.GetFileName(this.IPad_SpotLight80) + "\",");
                toJson.AppendLine("      \"scale\" : \"2x\",");
                toJson.AppendLine("      \"size\" : \"40x40\"");
            }
            if (!String.IsNullOrEmpty(this.IPad_Setting58))
            {
                PrettyPrint(ref firstLine, ref toJson);

                toJson.AppendLine("      \"idiom\" : \"ipad\",");
                toJson.AppendLine("      \"filename\" : \"" + Path.GetFileName(this.IPad_Setting58) + "\",");
                toJson.AppendLine("      \"scale\" : \"2x\",");
                toJson.AppendLine("      \"size\" : \"29x29\"");
            }
            if (!String.IsNullOrEmpty(this.IPad_Notification40))
            {
                PrettyPrint(ref firstLine, ref toJson);

                toJson.AppendLine("      \"idiom\" : \"ipad\",");
                toJson.AppendLine("      \"filename\" : \"" + Path.GetFileName(this.IPad_Notification40) + "\",");
                toJson.AppendLine("      \"scale\" : \"2x\",");
                toJson.AppendLine("      \"size\" : \"20x20\"");
            }
            // The last object is closed only if at least one entry was written. With no icon
            // properties set, the result is an empty string and the placeholder is replaced by
            // nothing.
            if (!firstLine)
                toJson.Append("    }");

            return toJson;
        }

        /// <summary>
        /// Builds the launch image objects in the order iPhone 2x light, 2x dark, 3x light, 3x
        /// dark, then iPad 2x light and dark. File names are fixed, so the build must supply images
        /// under exactly those names.
        /// </summary>
        private StringBuilder WriteLaunchScreenImageStr()
        {
            bool firstLine = true;
            StringBuilder toJson = new StringBuilder();

            //The common
            if (!String.IsNullOrEmpty(this.IPhone_Launch2x))
            {
                PrettyPrint(ref firstLine, ref toJson);

                toJson.AppendLine("      \"idiom\" : \"iphone\",");
                toJson.AppendLine("      \"filename\" : \"FM_LaunchScreenImage_iPhone@2x.png\",");
                toJson.AppendLine("      \"scale\" : \"2x\"");
            }
            if (!String.IsNullOrEmpty(this.IPhone_LaunchDark2x))
            {
                PrettyPrint(ref firstLine, ref toJson);

                toJson.AppendLine("      \"idiom\" : \"iphone\",");
                toJson.AppendLine("      \"filename\" : \"FM_LaunchScreenImage_iPhoneDark@2x.png\",");

                // Dark variants add an "appearances" array marking luminosity "dark". Its closing
                // "]" carries a trailing comma because "scale" follows as the last key of the
                // object.
                toJson.AppendLine("      \"appearances\" : [");
                toJson.AppendLine("        {");
                toJson.AppendLine("          \"appearance\" : \"luminosity\",");
                toJson.AppendLine("          \"value\" : \"dark\"");
                toJson.AppendLine("        }");
                toJson.AppendLine("      ],");

                toJson.AppendLine("      \"scale\" : \"2x\"");
            }

            if (!String.IsNullOrEmpty(this.IPhone_Launch3x))
            {
                PrettyPrint(ref firstLine, ref toJson);

                toJson.AppendLine("      \"idiom\" : \"iphone\",");
                toJson.AppendLine("      \"filename\" : \"FM_LaunchScreenImage_iPhone@3x.png\",");
                toJson.AppendLine("      \"scale\" : \"3x\"");
            }
            if (!String.IsNullOrEmpty(this.IPhone_LaunchDark3x))
            {
                PrettyPrint(ref firstLine, ref toJson);

                toJson.AppendLine("      \"idiom\" : \"iphone\",");
                toJson.AppendLine("      \"filename\" : \"FM_LaunchScreenImage_iPhoneDark@3x.png\",");

                toJson.AppendLine("      \"appearances\" : [");
                toJson.AppendLine("        {");
                toJson.AppendLine("          \"appearance\" : \"luminosity\",");
                toJson.AppendLine("          \"value\" : \"dark\"");
                toJson.AppendLine("        }");
                toJson.AppendLine("      ],");

                toJson.AppendLine("      \"scale\" : \"3x\"");
            }

            //The iPad
            if (!String.IsNullOrEmpty(this.IPad_Launch2x))
            {
                PrettyPrint(ref firstLine, ref toJson);

                toJson.AppendLine("      \"idiom\" : \"ipad\",");
                toJson.AppendLine("      \"filename\" : \"FM_LaunchScreenImage_iPad@2x.png\",");
                toJson.AppendLine("      \"scale\" : \"2x\"");
            }
            if (!String.IsNullOrEmpty(this.IPad_LaunchDark2x))
            {
                PrettyPrint(ref firstLine, ref toJson);

                toJson.AppendLine("      \"idiom\" : \"ipad\",");
                toJson.AppendLine("      \"filename\" : \"FM_LaunchScreenImage_iPadDark@2x.png\",");

                toJson.AppendLine("      \"appearances\" : [");
                toJson.AppendLine("        {");
                toJson.AppendLine("          \"appearance\" : \"luminosity\",");
                toJson.AppendLine("          \"value\" : \"dark\"");
                toJson.AppendLine("        }");
                toJson.AppendLine("      ],");

                toJson.AppendLine("      \"scale\" : \"2x\"");
            }
            // As in WriteAppIconStr, only a non-empty list gets its final closing brace, so no
            // properties set yields an empty string.
            if (!firstLine)
                toJson.Append("    }");

            return toJson;
        }

        /// <summary>
        /// Splits an eight-character AARRGGBB hex string into four two-digit pairs and writes each
        /// as a decimal string. For example, "ff333333" gives alpha "255" and red, green and blue
        /// "51".
        /// </summary>
        private void ConvertToARGB(String color, // "ffffffff" or "ff333333"
                                   bool dark,    
                                   ref String alpha,
                                   ref String red,
                                   ref String green,
                                   ref String blue)
        {
            bool DefaultColor = false;
            try
            {
                // Length is checked before parsing. A null color throws on .Length and lands in
                // the catch below, which also sets the default.
                if (color.Length != 8)
                {
                    DefaultColor = true;
                    Trace.WriteLine("Error on enter the color :: " + color + " length is illegal.");
                }
                else
                {
                    // Convert.ToInt32 with base 16 accepts upper or lower case hex digits. A
                    // non-hex pair such as "zz" throws FormatException and is handled by the
                    // default path.
                    alpha = Convert.ToString(Convert.ToInt32(color.Substring(0, 2), 16));
                    red = Convert.ToString(Convert.ToInt32(color.Substring(2, 2), 16));
                    green = Convert.ToString(Convert.ToInt32(color.Substring(4, 2), 16));
                    blue = Convert.ToString(Convert.ToInt32(color.Substring(6, 2), 16));
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error on convert the color. " + ex.Message);

                DefaultColor = true;
            }

            // The fallback is opaque white for the light entry and opaque black for the dark
            // entry. Every path assigns all four outputs, so values left over from an earlier call
            // never leak through.
            if (DefaultColor)
            {
                alpha = "255";
                red = dark ? "0" : "255";
                green = dark ? "0" : "255";
                blue = dark ? "0" : "255";
            }
        }

        /// <summary>
        /// Always emits exactly two universal color objects, the light one from BackgroundColor and
        /// then the dark one from DarkBackgroundColor. Like the other builders, it starts with a
        /// bare "{" and ends with "    }" for the template placeholder.
        /// </summary>
        private StringBuilder WriteLaunchScreenBackgroundColorStr()
        {
            StringBuilder toJson = new StringBuilder();
            String alpha="";
            String red = "";
            String green = "";
            String blue = "";

            ConvertToARGB(this.BackgroundColor, false, ref alpha, ref red, ref green, ref blue);
            toJson.AppendLine("{");
            toJson.AppendLine("      \"idiom\" : \"universal\",");
            toJson.AppendLine("      \"color\" : {");
            toJson.AppendLine("        \"color-space\" : \"srgb\",");
            toJson.AppendLine("        \"components\" : {");
            toJson.AppendLine("          \"alpha\" : \"" + alpha + "\",");
            toJson.AppendLine("          \"blue\" : \"" + blue + "\",");
            toJson.AppendLine("          \"green\" : \"" + green + "\",");
            toJson.AppendLine("          \"red\" : \"" + red + "\"");
            toJson.AppendLine("        }");
            toJson.AppendLine("      }");

            // The same four ref strings are reused. This is only correct because ConvertToARGB
            // overwrites all of them on every path.
            ConvertToARGB(this.DarkBackgroundColor, true, ref alpha, ref red, ref green, ref blue);
            toJson.AppendLine("    },");
            toJson.AppendLine("    {");
            toJson.AppendLine("      \"idiom\" : \"universal\",");
            toJson.AppendLine("      \"color\" : {");
            toJson.AppendLine("        \"color-space\" : \"srgb\",");
            toJson.AppendLine("        \"components\" : {");
            toJson.AppendLine("          \"alpha\" : \"" + alpha + "\",");
            toJson.AppendLine("          \"blue\" : \"" + blue + "\",");
            toJson.AppendLine("          \"green\" : \"" + green + "\",");
            toJson.AppendLine("          \"red\" : \"" + red + "\"");
            toJson.AppendLine("        }");
            // The comma here separates "color" from the "appearances" key that follows, which is
            // what tags this second object as the dark variant.
            toJson.AppendLine("      },");

            toJson.AppendLine("      \"appearances\" : [");
            toJson.AppendLine("        {");
            toJson.AppendLine("          \"appearance\" : \"luminosity\",");
            toJson.AppendLine("          \"value\" : \"dark\"");
            toJson.AppendLine("        }");
            toJson.AppendLine("      ]");

            toJson.Append("    }");

            return toJson;
        }

        /// <summary>
        /// Converts the same AARRGGBB hex form to fractions of 255 with nine decimal places. For
        /// example, "ff333333" gives alpha 255/255 = "1.000000000" and red, green and blue 51/255 =
        /// "0.200000000".
        /// </summary>
        private void ConvertToARGB_Float(String color, // "ffffffff" or "ff333333"
                                         ref String alpha,
                                         ref String red,
                                         ref String green,
                                         ref String blue)
        {
            bool DefaultColor = false;
            try
            {
                if (color.Length != 8)
                {
                    DefaultColor = true;
                    Trace.WriteLine("Error on enter the color :: " + color + " length is illegal.");
                }
                else
                {
                    float a = Convert.ToInt32(color.Substring(0, 2), 16) / 255f;
                    float r = Convert.ToInt32(color.Substring(2, 2), 16) / 255f;  
                    float g = Convert.ToInt32(color.Substring(4, 2), 16) / 255f; 
                    float b = Convert.ToInt32(color.Substring(6, 2), 16) / 255f; 

                    alpha = a.ToString("0.000000000");
                    red = r.ToString("0.000000000");
                    green = g.ToString("0.000000000");
                    blue = b.ToString("0.000000000");
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Error on convert the color. " + ex.Message);

                DefaultColor = true;
            }

            // Unlike ConvertToARGB, this has no dark flag, so the fallback is always opaque white.
            if (DefaultColor)
            {
                alpha = "1.000000000";
                red = "1.000000000";
                green = "1.000000000";
                blue = "1.000000000";
            }
        }


        /// <summary>
        /// Builds a single XML color element keyed "backgroundColor" with fractional sRGB
        /// components. It uses only BackgroundColor, so there is no dark variant here.
        /// </summary>
        private StringBuilder WriteSimulatorLaunchScreenBackgroundColorStr()
        {
            StringBuilder toBuf = new StringBuilder();
            String alpha = "";
            String red = "";
            String green = "";
            String blue = "";

            ConvertToARGB_Float(this.BackgroundColor, ref alpha, ref red, ref green, ref blue);
            toBuf.Append("<color key=\"backgroundColor\" ");
            toBuf.Append("red=\"" + red + "\" ");
            toBuf.Append("green=\"" + green + "\" ");
            toBuf.Append("blue=\"" + blue + "\" ");
            toBuf.Append("alpha=\"" + alpha + "\" ");
            toBuf.Append("colorSpace=\"custom\" customColorSpace=\"sRGB\"/>");

            return toBuf;
        }

        /// <summary>
        /// Prepares OutputDir and fills its three Contents.json files. The placeholder tokens must
        /// exist in the template copies, or the files are written back unchanged apart from line
        /// endings.
        /// </summary>
        private void genLaunchScreenFile()
        {
            string LaunchScreenUrl = "LaunchScreen.TemplateiOS";
            // AppDataDir is concatenated without a separator here, while ProjectDir below is
            // joined with a backslash.
            string UrlTemp = this.AppDataDir + LaunchScreenUrl;
            // The template is copied into the project only when the project copy is missing. An
            // existing project copy is kept as is, so later changes to the AppDataDir template do
            // not reach it.
            string UrlPro = this.ProjectDir + "\\" + LaunchScreenUrl;
 
            //Create .TemplateiOS folder
            if (!Directory.Exists(UrlPro))
                Utils.DirectoryCopy(UrlTemp, UrlPro);

            // Deleting OutputDir before copying ensures that files removed from the project copy
            // do not remain in the output from an earlier build.
            if (Directory.Exists(OutputDir.ItemSpec))
                Utils.DirectoryDelete(OutputDir.ItemSpec);

            Utils.DirectoryCopy(UrlPro, OutputDir.ItemSpec);

            // The relative path uses backslashes, and Path.Combine joins it to OutputDir without
            // converting them.
            string UrlOfJson = Path.Combine(OutputDir.ItemSpec, "Assets\\LaunchScreenImage.imageset\\Contents.json");

            // Opening the reader throws if the template copy does not contain this file, and that
            // exception leaves the task without reaching the later files.
            StreamReader sr = new StreamReader(UrlOfJson);

            StringBuilder sb = new StringBuilder();
            sb.Append(sr.ReadToEnd());
            sr.Close();
            sr = null;
            
            // An empty file is left untouched and not rewritten.
            if (sb.Length > 0)
            {
                sb.Replace("<%LaunchScreenImages%>", (WriteLaunchScreenImageStr().ToString()));

                // "\r\n" is replaced before lone "\r". Done the other way, a CRLF pair would
                // become two "\n" characters and double every line break.
                sb.Replace("\r\n", "\n");
                sb.Replace("\r", "\n");
                // Passing false to StreamWriter overwrites the file rather than appending to it,
                // so the output holds only the filled-in text.
                StreamWriter sw = new StreamWriter(UrlOfJson, false);
                sw.Write(sb);
                sw.Close();
                sw = null;
            }

            UrlOfJson = Path.Combine(OutputDir.ItemSpec, "Assets\\LaunchScreenBackgroundColor.colorset\\Contents.json");

            sr = new StreamReader(UrlOfJson);

            // The same StringBuilder is reused for each file, so it must be cleared before the
            // next file's text is appended.
            sb.Clear();
            sb.Append(sr.ReadToEnd());
            sr.Close();
            sr = null;

            if (sb.Length > 0)
            {
                // The color fragment always contains both entries, even when neither color
                // property was set; each one then uses its fallback color.
                sb.Replace("<%LaunchScreenBackgroundColors%>", (WriteLaunchScreenBackgroundColorStr().ToString()));

                sb.Replace("\r\n", "\n");
                sb.Replace("\r", "\n");
                StreamWriter sw = new StreamWriter(UrlOfJson, false);
                sw.Write(sb);
                sw.Close();
                sw = null;
            }

            // The app icon file is handled last with the same read, replace, normalize and write
            // steps.
            UrlOfJson = Path.Combine(OutputDir.ItemSpec, "Assets\\AppIcon.appiconset\\Contents.json");

            sr = new StreamReader(UrlOfJson);

            sb.Clear();
            sb.Append(sr.ReadToEnd());
            sr.Close();
            sr = null;

            if (sb.Length > 0)
            {
                // If no icon properties are set, WriteAppIconStr returns an empty string and the
                // token is simply removed.
                sb.Replace("<%AppIconImages%>", (WriteAppIconStr().ToString()));

                sb.Replace("\r\n", "\n");
                sb.Replace("\r", "\n");
                StreamWriter sw = new StreamWriter(UrlOfJson, false);
                sw.Write(sb);
                sw.Close();
                sw = null;
            }
        }
    }
}
