using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using System;
namespace Elrevia.Together.ModelPerformers.Properties {

    /// <summary>
    /// Maintains synchronization of folder structure and namespace structure:
    /// Moving a namespace through renaming of one element in the qualified name
    /// changes the UIN and therefore the path in the namespace-folder cache.
    /// Here, we react on these modifications of UINs.
    /// Note that not only namespaces are affected by namespace renaming - their
    /// elements are as well.
    /// </summary>
    public class NamespaceFolderPostUinChangePerformer : BasicPostUniqueNameChangePerformer
    {
        #region methods
        protected override void PostUniqueNameChanged(Entity ns, String newPuin, String oldPuin)
        {
            // Only namespaces are handled. Renaming a namespace changes its qualified name, and
            // the cached folders are keyed by it.
            String mf        = ((PropertyMap)ns).getPropertyValue("$registrationClass");
            switch(mf)
            {
                case "rc:Namespace":
                {
                    String oldQualifiedName;
                    String oldUin = UniqueNameUtil.convertUin2Qualified(oldPuin, out oldQualifiedName);

                    String newQualifiedName;
                    String newUin = UniqueNameUtil.convertUin2Qualified(newPuin, out newQualifiedName);

                    // The flag is set if any child entity is not "design". It is compared by
                    // reference, which works for interned literals.
                    Boolean isJavaCode = false;
                    EntityEnumeration ees= ns.childEntities();
                    while(ees.hasMoreElements())
                    {
                        Entity ce = ees.next();
                        if (ce.getPropertyValue("$language") != "design")
                        {
                            isJavaCode = true;
                        }
                    }

                    NamespaceFolderCache.GetInstance().renameNamespace(newQualifiedName, oldUin, newUin, isJavaCode);
                    ((PropertyCache)ns).ClearPropertyCache("$namespaceFolder", false);
                }   break;
            }
        }

        protected override void PostOriginUniqueNameChanged(Reference reference, String newOriginEntityUin)
        {
        }
        #endregion
    }
}
