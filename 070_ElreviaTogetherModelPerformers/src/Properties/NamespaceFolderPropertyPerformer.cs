using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Notify;
using System;
using System.Collections;
using System.IO;

namespace Elrevia.Together.ModelPerformers.Properties {
    /// <summary>
    /// Exposes a proeprty "$namespaceFolder", with an estimated default value using 
    /// a project's classes and stubs structure. The folder names are relative to
    /// the project's root directory and do not include the namespace names.
    /// Change to different language would reset the value. The actual value might
    /// be stored elsewhere.
    /// </summary>
    public class NamespaceFolderPropertyPerformer : PropertyPerformer, INotificationListener {
        #region constructors
        public NamespaceFolderPropertyPerformer()
            : base("$namespaceFolder") 
        {
            // This resets the cache shared by the whole process, not just this instance.
            ClearCache();
            NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Support, this);
        }
        static NamespaceFolderPropertyPerformer()
        {
            propSet = new Hashset();
            propSet.Add("$namespaceFolder");
        }
        #endregion constructors

        #region implements INotifiactionListener

        public void Notify(NotificationEventArgs args)
        {
            EVENT_CATEGORY eventCat = args.Category;

            if (EVENT_CATEGORY.EVTCTG_Support != eventCat)
                return;

            // Only a settings change clears the cache, because cached folders depend on the loaded
            // project roots.
            SUPPORT_EVENTS theEvent = (SUPPORT_EVENTS)args.Message;
            if (SUPPORT_EVENTS.SUPPORT_EVENTS_SETTINGSCHANGED != theEvent)
                return;

            ClearCache();

        }

        public String Id
        {
            // Built from the hash code, so the Id is unique only as far as hash codes differ
            // between listeners.
            get { return GetHashCode().ToString(); }
        }
        #endregion

        #region methods
        /// <summary>
        /// retrieve the namespace-folder for the given entity.
        /// The property can change over the lifetime of many project-loads.
        /// We want to cache values as to reduce the number of time-consuming queries.
        /// If no value is cached, a default value is estimated and stored in the cache.
        /// </summary>
        /// <param name="element"></param>
        /// <param name="propName"></param>
        /// <returns></returns>
        protected override String GetValue(Element element, String propName)
        {
            String uin = element.getUniqueName().getUin();
            // is there more than one value for this ns?
            // is a default value calculated?
            String folder = NamespaceFolderCache.GetInstance().getFolder(uin);
            // Library imports get no estimated value and can return null.
            if (folder == null && !((PropertyMap)element).hasProperty("$libraryImport"))
            {
                // if no value is available, calculating a sensible default value.
                folder = NamespaceFolderThrall.estimateFolderForNamespace((Entity)element);
                // storing the new value in the cache
                SetValue(element, propName, folder, null);
            }
            return folder;
        }

        protected override Boolean CanSetValue(Element element, String propName, String propValue, Element template)
        {
            String mf   =((PropertyMap)element).getPropertyValue("$registrationClass");
            MetaInfo mif = ModelAccess.getInstance().getMetaInfo(mf);
            // Only elements of the namespace meta family can be set. getMetaInfo is assumed never
            // to return null here.
            if (mif.TheMetaFamily == "mf:Namespace")
                return true;

            return false;
        }

        protected override Property SetValue(Element element, String propName, String propValue, Element template)
        {
            String uin = element.getUniqueName().getUin();
            // attempting to find project and namespace from a UIN
            if (propValue.IndexOf(Path.VolumeSeparatorChar) != -1)
            {
                // path given - transforming into subpath
                String name;
                UniqueNameUtil.convertUin2Qualified(uin, out name);
                String projectRoot = NamespaceFolderCache.GetInstance().getProjectRoot(name);
                // looking for project root as substring from left
                if (propValue.StartsWith(projectRoot))
                {
                    // full path - transforming into subpath
                    propValue = propValue.Substring(projectRoot.Length);
                }
                else 
                {
                    // path outside the project root - not accepted
                    return null;
                }
            }

            NamespaceFolderCache.GetInstance().setFolder(uin, propValue);

            return new PropertyAdapter(propName, propValue, element);
        }

        protected override PropertyEnumeration Properties(Element element, String propName)
        {
            return EnumerationConverter.CreatePropertyEnumeration(new ArrayList() { new PropertyAdapter("$namespaceFolder", GetValue(element, "$namespaceFolder"), element) });
        }

        private void ClearCache()
        {
            NamespaceFolderCache.GetInstance().reset();
        }
        #endregion

        #region fields
        private static Hashset propSet;
        #endregion
    }
}
