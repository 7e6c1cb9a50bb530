/*
 * Resolves an options page Guid to the configuration level it belongs to and to a UI category
 * name, then builds the matching property sheet control. GetPageControl first asks
 * Page.GetCategory and returns null when the Guid has no category. Otherwise Page.GetLevel picks
 * the control type: Solution and Default pages are bound to a config object fetched from
 * TogetherConfigManagerAccess, while Project and Diagram pages receive only the category. The Guid
 * fields in the nested classes are the only keys both lookups compare against, so a new page has
 * to be added to its level class and to both methods.
 */
using System;
using System.Security.Permissions;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.Core.Config.UI;
using System.Windows.Forms;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Studio.Together.Options
{
    #region Define IDs for option pages
    /// <summary>
    /// Groups the page Guids by configuration level in nested classes and offers two lookups over
    /// them, both done by plain equality comparison.
    /// </summary>
    class Page
    {
        /// <summary>
        /// Levels run from the widest scope, Default = 0, to Diagram = 3; Invalid = 4 is returned
        /// for a Guid found in no level list.
        /// </summary>
        public enum ConfigLevel
        {
            Default = 0,
            Solution = 1,
            Project = 2,
            Diagram = 3,
            Invalid = 4
        }

        // Default Config PageId
        public class Default
        {
            /// <summary>
            /// Each level class holds one readonly Guid per page; the same page name at two levels
            /// has a distinct Guid, which is what lets GetLevel tell the levels apart.
            /// </summary>
            public static readonly Guid General = new Guid("65415FC4-7798-466a-851F-26B2BA8862E3");
            public static readonly Guid Diagram = new Guid("9CEC5BBC-D777-4d95-BCBF-3BA5D7868836");
            public static readonly Guid GenerateDocumentation = new Guid("857AC3C6-14E4-4132-8380-E806F072E18E");
            public static readonly Guid Layout = new Guid("309F1182-76FF-4450-86A3-546A8E2FBCD4");
            public static readonly Guid ModelView = new Guid("9D9E246B-FE44-4630-9B51-E1961F21B1C5");
            public static readonly Guid Print = new Guid("029DFAF2-6D9E-49ec-8C7B-37C7E1E41EC2");
            public static readonly Guid SourceCode = new Guid("2A8CACC8-4D0F-4536-B272-ACFAEFBB5DF0");
            public static readonly Guid UMLSpecific = new Guid("CC91B8A7-391C-4b40-B738-0817EB3DC17E");
            public static readonly Guid ViewManagement = new Guid("DC51E1BD-7692-4ef2-B70B-992683E6909A");
        }

        // Solution Config PageId
        public class Solution
        {
            public static readonly Guid General = new Guid("F5874769-7F79-4251-AC07-956E586C01C0");
            public static readonly Guid Diagram = new Guid("4F432994-5219-469c-8FDC-83E3911D16F9");
            public static readonly Guid GenerateDocumentation = new Guid("9D4DFAF3-9479-42bf-A7E0-CC2F6FA0D7DD");
            public static readonly Guid Layout = new Guid("06341EAD-DAE5-4a23-AD5B-A0E53B010E0C");
            public static readonly Guid ModelView = new Guid("53B69627-E2DD-4e33-B81A-7DA491133536");
            public static readonly Guid Print = new Guid("AF6D913F-4ECB-4d44-881A-4A55AC6786CC");
            public static readonly Guid SourceCode = new Guid("734BB138-B29B-46e8-8DDA-202B1DD64790");
            public static readonly Guid UMLSpecific = new Guid("5FEBD39E-048A-4ca7-BBC3-28627D4303A1");
            public static readonly Guid ViewManagement = new Guid("70358C36-B431-4829-BB7C-6C7E171CF0FD");
        }

        // Project Config PageId
        public class Project
        {
            /// <summary>
            /// Project level defines no ModelView page, so GetCategory's Model View case covers
            /// only Default and Solution.
            /// </summary>
            public static readonly Guid General = new Guid("40049F13-0DEF-4e6b-9730-008A1F54CD43");
            public static readonly Guid Diagram = new Guid("23E382C6-F598-4789-9ECC-634EB7B9268E");
            public static readonly Guid GenerateDocumentation = new Guid("8141FC9E-D1BF-41ec-B11F-BE355E432C59");
            public static readonly Guid Layout = new Guid("0A84D0E3-633F-4d22-9DA0-9D6CE485C4C0");
            public static readonly Guid Print = new Guid("0DCF5213-22E2-43be-9195-AB67EA572DB5");
            public static readonly Guid SourceCode = new Guid("F6EE1A46-047F-4d97-A3BA-7554AC14E407");
            public static readonly Guid UMLSpecific = new Guid("6286B8A4-3EBF-4734-8951-65FF876F0050");
            public static readonly Guid ViewManagement = new Guid("B425E7E1-47A4-4bcb-8718-DE36834DCF6C");
        }

        // Diagram Config PageId
        public class Diagram
        {
            /// <summary>
            /// Diagram level has five pages; its General page is reported by GetCategory under the
            /// Diagram category, not under General.
            /// </summary>
            public static readonly Guid General = new Guid("EEDAE153-2704-429c-B0BC-3B46883C7637");
            public static readonly Guid Layout = new Guid("2FC6D200-0FD2-454b-90A2-27CF26C0A806");
            public static readonly Guid Print = new Guid("4F7A7251-C005-409e-8CF3-B01B7BAB28FA");
            public static readonly Guid UMLSpecific = new Guid("02DAEB19-DAC6-4318-BC8C-6546DBF5B289");
            public static readonly Guid ViewManagement = new Guid("2B440871-7AFF-463E-BEB8-21F9A6346AAA");
        }

        /// <summary>
        /// Tests the Guid against each level's list in turn, Default, Solution, Project, then
        /// Diagram, and returns the first level that contains it. Example: Page.Solution.Layout
        /// fails every Default comparison, matches in the Solution list and gives
        /// ConfigLevel.Solution.
        /// </summary>
        public static ConfigLevel GetLevel(Guid PageId)
        {
            if ((PageId == Page.Default.General)
                || (PageId == Page.Default.Diagram)
                || (PageId == Page.Default.GenerateDocumentation)
                || (PageId == Page.Default.Layout)
                || (PageId == Page.Default.ModelView)
                || (PageId == Page.Default.Print)
                || (PageId == Page.Default.SourceCode)
                || (PageId == Page.Default.UMLSpecific)
                || (PageId == Page.Default.ViewManagement))
                return ConfigLevel.Default;
            else if ((PageId == Page.Solution.General)
                || (PageId == Page.Solution.Diagram)
                || (PageId == Page.Solution.GenerateDocumentation)
                || (PageId == Page.Solution.Layout)
                || (PageId == Page.Solution.ModelView)
                || (PageId == Page.Solution.Print)
                || (PageId == Page.Solution.SourceCode)
                || (PageId == Page.Solution.UMLSpecific)
                || (PageId == Page.Solution.ViewManagement))
                return ConfigLevel.Solution;
            else if ((PageId == Page.Project.General)
                || (PageId == Page.Project.Diagram)
                || (PageId == Page.Project.Layout)
                || (PageId == Page.Project.Print)
                || (PageId == Page.Project.ViewManagement)
                || (PageId == Page.Project.GenerateDocumentation)
                || (PageId == Page.Project.SourceCode))
                return ConfigLevel.Project;
            else if ((PageId == Page.Diagram.General)
                || (PageId == Page.Diagram.Layout)
                || (PageId == Page.Diagram.Print)
                || (PageId == Page.Diagram.UMLSpecific)
                || (PageId == Page.Diagram.ViewManagement))
                return ConfigLevel.Diagram;
            // Reached for Guid.Empty or any Guid not listed in the branches above.
            return ConfigLevel.Invalid;
        }

        #region static Category of Pages for UI
        /// <summary>
        /// Maps a page Guid to the category name handed to the property sheet controls, ignoring
        /// its level. For example, Page.Default.Print, Page.Solution.Print, Page.Diagram.Print and
        /// Page.Project.Print all give "Print". Returns null for a Guid in no list, which
        /// GetPageControl treats as no page.
        /// </summary>
        public static String GetCategory(Guid PageId)
        {
            // general
            if (PageId == Page.Default.General
                || PageId == Page.Solution.General
                || PageId == Page.Project.General)
                return "General";
            // diagram
            else if (PageId == Page.Default.Diagram
                || PageId == Page.Solution.Diagram
                || PageId == Page.Project.Diagram
                || PageId == Page.Diagram.General)
                return "Diagram";
            // generate doc
            else if (PageId == Page.Default.GenerateDocumentation
                || PageId == Page.Solution.GenerateDocumentation
                || PageId == Page.Project.GenerateDocumentation)
                return "Generate Documentation";
            // layout
            else if (PageId == Page.Default.Layout
                || PageId == Page.Solution.Layout
                || PageId == Page.Diagram.Layout
                || PageId == Page.Project.Layout)
                return "Layout";
            // model view
            else if (PageId == Page.Default.ModelView
                || PageId == Page.Solution.ModelView)
                return "Model View";
            // print
            else if (PageId == Page.Default.Print
                || PageId == Page.Solution.Print
                || PageId == Page.Diagram.Print
                || PageId == Page.Project.Print)
                return "Print";
            // source code checks
            else if (PageId == Page.Default.SourceCode
                || PageId == Page.Solution.SourceCode
                || PageId == Page.Project.SourceCode)
                return "Source Code";
            // specific
            else if (PageId == Page.Default.UMLSpecific
                || PageId == Page.Solution.UMLSpecific
                || PageId == Page.Diagram.UMLSpecific)
                return "UML Specific";
            // view management
            else if (PageId == Page.Default.ViewManagement
                || PageId == Page.Solution.ViewManagement
                || PageId == Page.Diagram.ViewManagement
                || PageId == Page.Project.ViewManagement)
                return "View Management";
            else
                return null;
        }
        #endregion
    }
    #endregion

    #region define custom option pages, to be extendet in the future
    /// <summary>
    /// Turns a page Guid into a WinForms control through one static method; it holds no state.
    /// </summary>
    public class OptionsPagesProvider
    {

        #region static Control by ID
        /// <summary>
        /// Creates new instance of configuration pages, based on the Guid argument
        /// </summary>
        public static System.Windows.Forms.Control GetPageControl(Guid PageId)
        {
            // Both start null; config is filled only in the Solution and Default branches.
            IDesignerConfig config = null;
            Control propertyPage = null;
            // Category is resolved first; a null category skips the switch entirely and the method
            // returns null, so callers must handle a null control.
            string category = Page.GetCategory(PageId);
            if (category != null)
            {
                // Every Guid that has a category also has a level other than Invalid, so in
                // practice the default branch serves only Default pages.
                switch (Page.GetLevel(PageId))
                {
                    case Page.ConfigLevel.Solution:
                        // Solution pages edit the solution-wide config, and the level name
                        // "Solution", taken from the enum's ToString, is passed along with it.
                        config = TogetherConfigManagerAccess.Instance.GetConfigForSolution();
                        propertyPage = new DesignerConfigPropetySheetControl(
                            config, category, Page.ConfigLevel.Solution.ToString());
                        break;
                    case Page.ConfigLevel.Project:
                        // Project and Diagram controls receive only the category string, with no
                        // config object from this method.
                        propertyPage = new ProjectDesignerConfigPropetySheetControl(category);
                        break;
                    case Page.ConfigLevel.Diagram:
                        propertyPage = new DiagramDesignerConfigPropertySheetControl(category);
                        break;
                    default:
                        // Default pages edit the default config and are labelled with the level
                        // name "Default" from the enum's ToString.
                        config = TogetherConfigManagerAccess.Instance.GetDefaultConfig();
                        propertyPage = new DesignerConfigPropetySheetControl(
                            config, category, Page.ConfigLevel.Default.ToString());
                        break;
                }
            }

            return propertyPage;
        }
        #endregion
    }
    #endregion
}
