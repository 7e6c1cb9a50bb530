/*
 * Supplies the IDE's options dialog with Together option pages through COM, using 1-based page
 * indices. On first use it reads an embedded Options.xml resource, keeps one GUID per Options row
 * and, from the Resource table's parent chain, builds a dotted, localized category path for each.
 * Page controls are created on request, and those implementing ISavable are remembered so that
 * Save can write them back.
 */
using System;
using System.Collections;
using System.Data;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Studio.Interop;
using Elrevia.Studio.Together.Options;
using Elrevia.SCI2.OSolutionManager;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.Util;
using Elrevia.Together.OpenAPI3.Resources;
using System.Windows.Forms;

namespace Elrevia.Studio.Together.Interop
{
	/// <summary>
	/// This class provides an interface between the QUAVABEX code and the Together code.
	/// </summary>
	/// 
	[Guid("C674BC36-7DDF-44fb-9876-0C6ABC056A0E")]
    [ComVisible(true)]
    [ClassInterface(ClassInterfaceType.None)]
    public class TogetherOptionInterop : ITogetherOptionInterop
    {
        /// <summary>
        /// Page GUIDs in the order of the Options rows; index n of the public API maps to element n
        /// - 1.
        /// </summary>
        private Guid[] _oids;
        /// <summary>
        /// Maps each page GUID to the dotted display path built by GetResource.
        /// </summary>
        private Hashtable _pathTable = new Hashtable();
        private object[] _pages = new object[]{new Page.Default(), 
                                      new Page.Diagram(),
                                      new Page.Project(),
                                      new Page.Solution()};
        /// <summary>
        /// -1 means the XML has not been read yet; EnsurePages treats any value above zero as
        /// loaded.
        /// </summary>
        private int _count = -1;
        /// <summary>
        /// Filled by the indexer when a page control is created; slots stay null for pages never
        /// shown or not implementing ISavable.
        /// </summary>
        private ISavable[] _savables;

        #region Constructor

        public TogetherOptionInterop()
        {
            // Do nothing
        }

        #endregion Constructor



        #region ITogetherOptionInterop implementation

        public IInteropWindow GetInteropWindow(int index)
        {
            EnsurePages();
            IInteropWindow window = new InteropWindow(this[index], true);
            return window;
        }

        public void Save()
        {
            EnsurePages();
            // Null slots are skipped, so pages that were never opened are not saved.
            foreach (ISavable page in _savables) {
                if (page != null) page.Save();
            }
            // The fresh array forgets every page, so a page must be created again before a later
            // Save reaches it.
            _savables = new ISavable[_count];
        }

        public int GetCount()
        {
            EnsurePages();
            return _count;
        }

        public string GetCaption(int index)
         {
             // The caption is the localized string stored under "Category" followed by the page's
             // category.
             string category = Page.GetCategory(GetGuid(index));
            string res = Resources.GetString("Category" + category);       

            return res;
         }

        public string GetArea(int index)
        {
            string area = _pathTable[GetGuid(index)] as string;
            return area;
        }

        #endregion ITogetherOptionInterop implementation

        private DataRow Find(DataTable table, string key) {
            string session;
            // Linear search; the first row whose Id equals the key wins, and null is returned when
            // none does.
            foreach (DataRow row in table.Rows) {
                session = row["Id"] as string;
                if (session == key)
                    return row;
            }
            return null;
        }

        /// <summary>
        /// Walks from a row up through its ParentID links and puts each ancestor's localized text
        /// in front. For example, a row with ResKey "B" whose parent has ResKey "A" yields the
        /// "OptionsA" text, a dot, then the "OptionsB" text.
        /// </summary>
        private string GetResource(DataTable table, string key) {
            DataRow row = Find(table, key);

            string parentKey = row["ParentID"] as string;
            string ResKey = row["ResKey"] as string;

            string ThisKeyRes =  Resources.GetString("Options" + ResKey);
            
            if( parentKey == null )
                return ThisKeyRes;
            else
                return GetResource(table, parentKey) + '.' + ThisKeyRes;
        }

        #region Helper methods

        private void EnsurePages()
        {
            // If the XML has no Options rows, _count stays zero and the resource is read again on
            // every call.
            if (_count > 0) return;

            DataSet ds = new DataSet();

            ds.ReadXml(Assembly.GetAssembly(GetType()).GetManifestResourceStream("Elrevia.Studio.Together.Options.Options.xml"));

            DataTable resource = ds.Tables["Resource"];
            DataTable options = ds.Tables["Options"];

            _count = options.Rows.Count;
            _oids = new Guid[_count];
            _savables = new ISavable[_count];
            int i = 0;
            foreach (DataRow option in options.Rows) {
                string guid = option["Guid"] as string;
                string resKey = option["ResourceID"] as string;

                Guid oid = new Guid(guid);
                _oids[i++] = oid;
                _pathTable[oid] = GetResource(resource, resKey);
            }

        }

        private IResProvider Resources
        {
            get { return ResourcesAccess.ResManager.AssemblyResourceProvider(Assembly.GetExecutingAssembly()); }
        }

        /// <summary>
        /// Create the control requested by index.
        /// </summary>
        /// <param name="index">requested control</param>
        /// <returns>control created</returns>
        private Control this[int index] {
            get {
                Guid oid = GetGuid(index);
                Control page = OptionsPagesProvider.GetPageControl(oid);
                page.HelpRequested += new HelpEventHandler(new HelperListener("Help.Topic.Options.TogetherVS").HelpRequested);
                // Stores the page for Save; a page that is not ISavable leaves its slot null.
                _savables[index - 1] = page as ISavable;
                return page;
            }
        }

        private Guid GetGuid(int index)
        {
            EnsurePages();
            // The index is 1-based.
            return _oids[index - 1];
        }

        #endregion Helper methods
    }
}
