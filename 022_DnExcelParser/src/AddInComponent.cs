using System;
using PassLib;
using Pass.AddIn.Core;
using Pass.AddIn.Framework;
using System.Drawing;

namespace DnExcelParser
{
    /// <summary>
    /// Add-in component
    /// </summary>
    public class AddInComponent : AddIn
    {
        /// <summary>
        /// Set in Initialize so that code without a reference to the add-in instance can reach the
        /// application tools. It stays null until the host has called Initialize.
        /// </summary>
        public static CPAIApplicationTools StaticApplicationTools { get; set; }

        /// <summary>
        /// Initializes the add-in
        /// </summary>
        /// <param name="init">Init</param>
        /// <param name="apptools">The Application Tools interface</param>
        /// <param name="addin">The AddIn interface</param>
        /// <returns>One of the error codes or 0 (success)</returns>
        public override int Initialize(CPAIInit init, CPAIApplicationTools apptools, CPAIAddIn addin)
        {
            StaticApplicationTools = apptools;

            init.Ident = "Excel Parser";
            init.Name = DnExcelParser.Properties.Resources.ExcelParserName;
            init.InfoText = DnExcelParser.Properties.Resources.ExcelParserDesc;
            init.Type = AddinType.AT_PARSER;

            // The host reports through AT_CUST1 whether this parser may be loaded. A value of zero
            // makes initialisation return a user abort.
            int nExcelParserLoaded = (int)apptools.GetProperty(ATProperties.AT_CUST1);
            if (nExcelParserLoaded == 0)
                return (int)AddInErrorCodes.PAI_E_USER_ABORT;

            return 0; // success
        }

        /// <summary>
        /// Icon handle for images to display in the resource tree
        /// </summary>
        /// <param name="id">Group icon id</param>
        /// <param name="bLarge">If true, we must supply the bitmap for a large image
        /// otherwise for a small bitmap resource tree image</param>
        /// <returns>The icon handle for the given language group</returns>
        public override IntPtr GetIconHandle(string id, bool bLarge)
        {
            System.Drawing.Icon currIconSmall = null;

            switch (id)
            {
                case "sheet":
                    currIconSmall = DnExcelParser.Properties.Resources.Sheet;
                    break;
                default:
                    break;
            }

            // Any id other than "sheet" has no icon, so a zero handle is returned.
            if (currIconSmall == null)
                return IntPtr.Zero;

            Size icoSize;

            if (bLarge)
                icoSize = new Size(32, 32);
            else
                icoSize = new Size(16, 16);

            // The resource icon is rebuilt at the requested size: 32x32 for large tree images,
            // 16x16 for small ones.
            currIconSmall = new Icon(currIconSmall, icoSize);

            return currIconSmall.Handle;
        }
    }
}
