/*
 * Decides which model entities an export should include by combining per-visibility switches with
 * a containment scope rooted at the entity given to the constructor. isSatisfy ANDs the visibility
 * test with the scope test. The scope test records each entity it accepts in a list, so a later
 * query for the same entity returns true at once, and callers can read that list. All switches
 * start true, so a fresh instance filters only by scope until setters turn visibilities off. The
 * cached check runs before the subpackage rule, so turning subpackage export off does not reject
 * entities already accepted.
 */
namespace Elrevia.Together.XMLExport
{



    using System;
    using System.Collections;

    using Elrevia.Together.OpenAPI3.Model.Elements;
    using Elrevia.Together.OpenAPI3.Model.Utils;



    public class ModelExportOptions
    {



        #region ->. Fields

        /// <summary>
        /// Entities already accepted by isSatisfyScope, kept free of duplicates by
        /// addInScopeElement and checked before any ancestry walk.
        /// </summary>
        private ArrayList inScopeElements;

        /// <summary>
        /// Root of the export scope; when it is a diagram, isSatisfyScope casts it to
        /// ReferenceCollection and looks up references in it.
        /// </summary>
        private Entity    modelScope;

        private bool      exportPrivateMembers;

        private bool      exportProtectedMembers;

        private bool      exportPublicMembers;

        private bool      exportInternalMembers;

        private bool      exportPckgLocalMembers;

        private bool      exportProtectedInternalMembers;

        /// <summary>
        /// Affects only packages strictly below modelScope; the scope entity itself is exempt.
        /// </summary>
        private bool      exportSubpackages;

        #endregion



        #region ->. Constructor

        /// <summary>
        /// Every visibility switch and subpackage export start enabled; the scope entity is stored
        /// as given and is not checked here.
        /// </summary>
        public ModelExportOptions (Entity scopeEntity)
        {
            this.modelScope = scopeEntity;
            this.exportPrivateMembers           = true;
            this.exportPckgLocalMembers         = true;
            this.exportProtectedInternalMembers = true;
            this.exportProtectedMembers         = true;
            this.exportPublicMembers            = true;
            this.exportInternalMembers          = true;
            this.exportSubpackages              = true;

            this.inScopeElements = new ArrayList ();
        }

        #endregion



        #region ->. Getters and setters

        public bool getExportPrivateMembers ()
        {
            return exportPrivateMembers;
        }

        public void setExportPrivateMembers (bool export)
        {
            this.exportPrivateMembers = export;
        }

        public bool getExportProtectedMembers ()
        {
            return exportProtectedMembers;
        }

        public void setExportProtectedMembers (bool export)
        {
            this.exportProtectedMembers = export;
        }

        public bool getExportPublicMembers ()
        {
            return exportPublicMembers;
        }

        public void setExportPublicMembers (bool export)
        {
            this.exportPublicMembers = export;
        }

        public bool getExportInternalMembers()
        {
            return exportInternalMembers;
        }

        public void setExportInternalMembers(bool export)
        {
            this.exportInternalMembers = export;
        }

        public bool getExportProtectedInternalMembers()
        {
            return exportProtectedInternalMembers;
        }

        public void setExportProtectedInternalMembers(bool export)
        {
            this.exportProtectedInternalMembers = export;
        }

        public bool getExportPackageLocalMembers()
        {
            return exportPckgLocalMembers;
        }

        public void setExportPackageLocalMembers(bool export)
        {
            this.exportPckgLocalMembers = export;
        }

        public bool getExportSubpackages ()
        {
            return this.exportSubpackages;
        }

        public void setExportSubpackages (bool export)
        {
            this.exportSubpackages = export;
        }

        #endregion



        #region ->. Evaluators

        /// <summary>
        /// Uses the non-short-circuit &amp;, so isSatisfyScope runs and may cache the entity even
        /// when its visibility is switched off: a private class under the scope with private export
        /// disabled returns false here but still ends up in the in-scope list.
        /// </summary>
        public bool isSatisfy (Entity entity)
        {
            return (isSatisfyOptions (entity) & isSatisfyScope (entity));
        }

        /// <summary>
        /// Returns false for null; otherwise reads the entity's visibility, reduces it to a base
        /// value and returns the switch for the matching kind. An entity whose visibility matches
        /// none of the six kinds, including one with no visibility value, passes.
        /// </summary>
        public bool isSatisfyOptions (Entity entity)
        {
            if (entity == null)
                return false;

            string visibility = Schema.Types.Visibility.getBaseValue (entity.getPropertyValue (Elrevia.Together.XMLExport.XMLPropertySet.VISIBILTY));

            if (Schema.Types.Visibility.PRIVATE.Equals (visibility))
                return getExportPrivateMembers ();
            else if (Schema.Types.Visibility.PROTECTED.Equals (visibility))
                return getExportProtectedMembers ();
            else if (Schema.Types.Visibility.INTERNAL.Equals (visibility))
                return getExportInternalMembers ();
            else if (Schema.Types.Visibility.PUBLIC.Equals (visibility))
                return getExportPublicMembers ();
            else if (Schema.Types.Visibility.PROTECTED_INTERNAL.Equals (visibility))
                return getExportProtectedInternalMembers ();
            else if (Schema.Types.Visibility.PACKAGE.Equals(visibility))
                return getExportPackageLocalMembers ();
            else                 
                return true;
        }

        /// <summary>
        /// Tests run in a fixed order: cache hit, subpackage exclusion, entity under the scope,
        /// entity above the scope, then the diagram-reference rules; the first test that decides
        /// returns, and each accepting branch caches the entity.
        /// </summary>
        public bool isSatisfyScope (Entity modelEntity)
        {        
            if (modelEntity == null)
                return false;

            string metaclass = ModelUtil.metaclass (modelEntity);

            // A cached entity is accepted without repeating the ancestry and diagram checks.
            if (inScopeElements.Contains (modelEntity))
                return true;

            // If modelEntity is a subpackage of the scopeEntity and export of subpackages is off, it's clearly out of scope.
            // The scope entity itself is not affected, only its children (classifiers and/or other packages)
            if ("Package".Equals (ModelUtil.metaclass (modelEntity))
                    && ModelUtil.isAncestor (this.modelScope, modelEntity)
                    && (this.modelScope != modelEntity)
                    && (getExportSubpackages () == false))
                return false;

            // If modelEntity is a child of the scope entity, IT IS IN SCOPE
            if (ModelUtil.isAncestor (this.modelScope, modelEntity))
            {
                // ModelUtil.isAncestor counts an entity as its own ancestor, so the scope entity
                // itself is accepted here.
                addInScopeElement (modelEntity);
                return true;
            }
            
            // If scopeEntity is a child of the modelEntity, IT IS IN SCOPE                
            if (ModelUtil.isAncestor (modelEntity, this.modelScope))
            {
                // Enclosing containers of the scope, such as the package holding a scoped class,
                // count as in scope.
                addInScopeElement (modelEntity);                    
                return true;                        
            }

            // If scopeEntity is a diagram, i.e. export was applied on a particular diagram
            if (ModelUtil.isDiagram (this.modelScope) && !ModelUtil.isDiagram (modelEntity))
            {                    
                // The cast assumes a diagram entity is a ReferenceCollection; any other type
                // throws InvalidCastException here.
                ReferenceCollection refCollection = (ReferenceCollection) modelScope;    
                
                // If a reference to the entity is present in the search scope, the entity is within scope
                if (refCollection.FindReferenceForOrigin (modelEntity) != null)
                {                         
                    addInScopeElement (modelEntity);                        
                    return true;
                }

                // If we are looking for any of the following two diagram design elements
                // We need to test whether or not their parents are in scope, since they do not have a direct refeence in the diagram.
                if ("Activation".Equals (metaclass)
                        && isSatisfy (ModelSearchHelper.FindParentByMetaclass (modelEntity, "Object"))
                    || (("SD20_ExecutionSpecification".Equals (metaclass) || "SD20_Int_InvocationSpecification".Equals (metaclass))
                            && isSatisfy (ModelSearchHelper.FindParentByMetaclass (modelEntity, "SD20_Lifeline"))))
                {
                    // Reached when && binds before ||: an Activation passes if its nearest Object
                    // parent satisfies isSatisfy, and either sequence specification passes if its
                    // SD20_Lifeline parent does. The recursive call also applies the parent's
                    // visibility and caches the parent.
                    addInScopeElement (modelEntity);
                    return true;
                }                        
            }

            // Outside the scope subtree, above it, and not on a scoped diagram.
            return false;
        }

        /// <summary>
        /// Ignores null and entities already present, so the list holds each accepted entity once.
        /// </summary>
        protected void addInScopeElement (Entity modelEntity)
        {
            if (modelEntity != null && !inScopeElements.Contains (modelEntity))
                inScopeElements.Add (modelEntity);
        }

        /// <summary>
        /// Returns the live list, so changes a caller makes affect later isSatisfyScope results.
        /// </summary>
        public ArrayList getInScopeElements ()
        {
            return inScopeElements;
        }

        #endregion



    }

}
