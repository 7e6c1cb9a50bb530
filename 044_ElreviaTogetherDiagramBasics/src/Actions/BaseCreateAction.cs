using System;

using System.Drawing;

using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.Diagram.Basics.Util;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.InternalAPI.License;

using Elrevia.Together.OpenAPI3.Actions.Utils;

using Elrevia.Together.OpenAPI3.Commands;

using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.DesignModel;

namespace Elrevia.Together.Diagram.Basics.Actions {
    /// <summary>
    /// Base action class that can be used for creating new elements on the diagram
    ///
    /// See the descending classes for the different types of Create actions:
    ///
    /// * <see cref="Elrevia.Together.Diagram.Basics.Actions.BaseCreateDiagramAction"/> - for creating new diagrams
    /// * <see cref="Elrevia.Together.Diagram.Basics.Actions.BaseCreateLinkAction"/> - for creating new link elements
    /// </summary>
    public class BaseCreateAction : BaseDiagramAction
    {
        #region Members

        /// <summary>
        /// Resolved lazily from the registration class on first read of ElementMetaclass; null
        /// means not yet looked up.
        /// </summary>
        private String m_elementMetaclass;
        /// <summary>
        /// Set once by the constructor and used as the key for licence checks, resource lookups and
        /// child creation.
        /// </summary>
        private String m_elementRegistrationClass;
        #endregion


        #region Constructors
        /// <summary>
        /// Constructs new instance of the action following the supplied parameters
        /// </summary>
        /// <param name="initializer">Contains the <see cref="Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer"/> that can be used for initialization</param>
        /// <param name="registationClass"> the registration class of the element that is the subject of the action</param>
        public BaseCreateAction(Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer initializer, string registationClass) : base(initializer)
        {
            // Only the registration class is stored here; the metaclass is derived from it later,
            // on demand.
            m_elementRegistrationClass = registationClass;
        }
        #endregion

        /// <summary>
        /// Indicates whether diagram is allowed to have new child elements.
        /// If the element is filtered the warning message is displayed
        /// </summary>
        /// <param name="diagram">diagram current element belongs to</param>
        /// <param name="reference">element to be checked</param>
        /// <returns>true if element is filtered out, false - otherwise</returns>
        protected bool IsFilteredOnDiagram(IDiagramDrawing diagram, Reference reference)
        {
            bool isFiltered = false;
            IDiagramElement diagramElement;

            // The lookup is by the model ID of the reference, so a reference with no drawn element
            // on this diagram is never reported as filtered.
            diagramElement = diagram.getDiagramElement(reference.getUniqueName().getID());

            if (diagramElement != null)
            {
                // The warning box below is shown only when the element exists on the diagram and
                // its visibility filter hides it.
                isFiltered = diagram.DiagramVisibility.IsElementFiltered(diagramElement);
                if (isFiltered)
                {
                    String messageText = ResourcesAccess.ResManager.CallerResourceProvider().GetString("Warning.FilteredOnDiagram.Text");
                    String messageCaption = ResourcesAccess.ResManager.CallerResourceProvider().GetString("Warning.FilteredOnDiagram.Caption");

                    // This is a modal box, so the caller stays blocked until the user dismisses
                    // it, and it is shown again on each call for a filtered element.
                    MessageBox.Show(messageText, messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            return isFiltered;
        }

        /// <summary>
        /// Sets the resource values for this this action like the label and the icon.
        /// </summary>
        /// <param name="descriptor">the descriptor to initialize</param>
        protected override void InitDescriptor(IActionUIDescriptorEx descriptor)
        {
            // A null descriptor leaves every UI resource untouched.
            if (descriptor != null)
            {
                //use the meta class name as text
                string metaclassName = ResourcesAccess.ResManager.GetStringResource("MetaclassName", ElementRegistrationClass);
                // A missing or whitespace-only metaclass name leaves all text resources as they
                // are, including the description.
                if (metaclassName != null && metaclassName.Trim().Length > 0)
                {
                    // SetUiResourceText writes only into empty slots, so text that is already set
                    // on the descriptor is kept.
                    SetUiResourceText(descriptor, ActionUIResource.Hint, metaclassName);
                    SetUiResourceText(descriptor, ActionUIResource.MenuCaption, metaclassName);
                    SetUiResourceText(descriptor, ActionUIResource.ButtonText, metaclassName);
                    SetUiResourceText(descriptor, ActionUIResource.Label, metaclassName);

                    //set the description too ("Create a new x")
                    String description = ResourcesAccess.ResManager.CoreResourceProvider().GetString("ActionDescription.Prefix") 
                        + " " + metaclassName.ToLower();
                    // The description is the core prefix, a space and the lower-cased metaclass
                    // name; "Use Case" becomes prefix + " use case".
                    SetUiResourceText(descriptor, ActionUIResource.Description, description);
                }
                // The small icon fills both the menu and the brief slots, while the large one
                // fills only the item slot.
                Image icon = ResourcesAccess.ResManager.GetImageResource("GreenSmall", ElementRegistrationClass);
                if (icon != null)
                {
                    SetUiResourceImage(descriptor, ActionUIResource.MenuImage, icon);
                    SetUiResourceImage(descriptor, ActionUIResource.SmallImage, icon);
                }
                Image iconLarge = ResourcesAccess.ResManager.GetImageResource("TransparentLarge", ElementRegistrationClass);
                if (iconLarge != null)
                {
                    SetUiResourceImage(descriptor, ActionUIResource.LargeImage, iconLarge);
                }
            }
        }

        /// <summary>
        /// Sets the text only when the current value is null or whitespace, so earlier
        /// initialisation takes priority over these defaults.
        /// </summary>
        private void SetUiResourceText(IActionUIDescriptorEx descriptor, ActionUIResource uiResource, string text)
        {
            if (descriptor != null)
            {
                string currentText = descriptor.GetUIResourceText(uiResource);
                if (currentText == null || currentText.Trim().Length == 0)
                {
                    descriptor.SetUIResourceText(uiResource, text, null);
                }
            }
        }

        /// <summary>
        /// Sets the image only when no image is present, in the same way as SetUiResourceText.
        /// </summary>
        private void SetUiResourceImage(IActionUIDescriptorEx descriptor, ActionUIResource uiResource, Image image)
        {
            if (descriptor != null)
            {
                Image currentImage = descriptor.GetUIResourceImage(uiResource);
                if (currentImage == null)
                {
                    descriptor.SetUIResourceImage(uiResource, image, null);
                }
            }
        }

        /// <summary>
        /// Gets the metaclass of the element this action creates
        /// </summary>
        public string ElementMetaclass
        {
            get
            {
                if (m_elementMetaclass == null)
                {
                    // The metaInfo result is dereferenced without a check, so the registration
                    // class has to be known to the model the first time this property is read.
                    MetaInfo metaInfo = ModelAccess.getInstance().getMetaInfo(m_elementRegistrationClass);
                    m_elementMetaclass = metaInfo.TheMetaclass;
                }
                return m_elementMetaclass;
            }
        }

        /// <summary>
        /// Gets the registration class of the element this action creates
        /// </summary>
        public string ElementRegistrationClass
        {
            get
            {
                return m_elementRegistrationClass;
            }
        }

        #region Entity and Reference Creation Methods
        /// <summary>
        /// Creates a new reference in the  <code>parentReference</code> for the given <code>entity</code>
        ///
        /// Note that this method will not create a new reference if any  of the provided parameters is <code>null</code>,
        /// or already exists (so it can be used for double creation)
        /// </summary>
        /// <param name="entity">the origin of the new reference</param>
        /// <param name="parentReference">the parent of the new reference</param>
        /// <returns>the newly created reference.</returns>
        protected virtual Reference
            CreateReference(Entity entity, Reference parentReference)
        {

            // Returns null when either argument is null, when a veto blocks the creation, or when
            // nothing is found or added.
            Reference newReference = null;
            if (entity != null && parentReference != null)
            {
                // Reusing an existing child reference for the same entity under the same parent
                // means a repeated call adds no duplicate.
                newReference = FindReferenceForEntity(entity, parentReference);
                if (newReference == null)
                {
                    try
                    {
                        // A VetoException from the model aborts the add, and the method then
                        // returns null instead of throwing.
                        newReference = parentReference.addReference(entity, null);
                    }
                    catch (VetoException veto)
                    {
                        //checks that have failed
                    }
                }
            }
            return newReference;
        }

        /// <summary>
        /// Sets any needed preperties  the for created reference. 
        /// 
        /// This default implementation does nothing
        /// </summary>
        /// <param name="createdRef">reference that has been just created</param>
        /// <param name="context">context of this action</param>
        protected virtual void SetPropertiesForCreatedReference(Reference createdRef, IActionContext context)
        {
            // NoOP
        }
        /// <summary>
        /// Saves bounds for the created reference as <code>Reference</code> extra data resource.
        ///
        /// This method tries to snap the bounds to grid (if the diagram has this feature enabled)
        /// </summary>
        /// <param name="createdRef">the created reference</param>
        /// <param name="context">the context of the action</param>
        protected void SetBoundsForCreatedReference(Reference createdRef, IActionContext context)
        {
            // Bounds are saved only when the new reference lives directly in the action's diagram;
            // references placed in nested collections are skipped.
            ReferenceCollection diagram = context.Diagram;
            if (createdRef != null && createdRef.getReferenceCollection() == diagram)
            {
                // The raw bounds come from the "$bounds" context parameter, and specifyBounds lets
                // subclasses adjust them before grid snapping.
                Rectangle bounds = retrieveBounds(context);
                bounds = specifyBounds(bounds);
                SetBoundsForCreatedReference(createdRef, bounds);
            }
        }

        /// <summary>
        /// Saves bounds for the created reference as <code>Reference</code> extra data resource.
        ///
        /// This method tries to snap the bounds to grid (if the diagram has this feature enabled)
        /// </summary>
        /// <param name="createdRef">the created reference</param>
        /// <param name="bounds">reference bounds</param>
        protected void SetBoundsForCreatedReference(Reference createdRef, Rectangle bounds)
        {
            // The target diagram is taken from the reference itself, not from any context, so
            // createdRef must not be null here.
            ReferenceCollection diagram = createdRef.getReferenceCollection();
            // Empty bounds, for example when no "$bounds" parameter was given, leave the reference
            // without saved bounds.
            if (!bounds.IsEmpty)
            {
                IDiagramDrawing diagramDrawing = DiagramDrawingManagerAccess.Manager.getDiagram(diagram);
                if (diagramDrawing != null && diagramDrawing.SnapToGrid)
                {
                    // Only the top-left corner snaps to the grid and the size is kept; for
                    // example, (13,27) with a 10-pixel grid could move to (10,30) with the same
                    // width and height.
                    bounds = new Rectangle(diagramDrawing.getNearestGridPoint(bounds.X, bounds.Y), bounds.Size);
                }
                DesignPropUtil.SaveReferenceBounds(createdRef, bounds);
            }
        }
        /// <summary>
        /// Default implmentation returns bounds as it is. Clients can override this method
        /// to modify specified bounds
        /// </summary>
        /// <param name="bounds">new bounds for created reference</param>
        /// <returns>specified bounds for created reference</returns>
        protected virtual Rectangle specifyBounds(Rectangle bounds)
        {
            return bounds;
        }
        /// <summary>
        /// Retrievs created diagram elements bounds from action context
        /// </summary>
        /// <param name="context">action context</param>
        /// <returns>created element bounds</returns>
        protected Rectangle retrieveBounds(IActionContext context)
        {
            // Any missing or non-Rectangle "$bounds" value yields Rectangle.Empty, which the
            // caller treats as "no bounds".
            Rectangle res = Rectangle.Empty;
            Object o = context.GetParameter("$bounds");
            if (o is Rectangle)
            {
                res = (Rectangle)o;
            }
            return res;
        }

        /// <summary>
        /// Finds reference in the parent refrence collection, that represents child for given model element.
        ///
        /// Use this method to find existing references in a given reference collection,
        /// thus prevent double creation applications.
        /// </summary>
        /// <param name="entity">the <code>Entity</code> to find reference</param>
        /// <param name="parentReference">the parent <code>Reference</code></param>
        /// <returns>the <code>Reference</code> for the specified <code>Entity</code> in the
        /// provided <code>referenceCollection</code>; can be null</returns>
        protected virtual Reference
            FindReferenceForEntity(Entity entity, Reference parentReference)
        {
            Reference result = null;

            ReferenceCollection referenceCollection = parentReference.getReferenceCollection();
            // Several references can share one origin within a collection, so the parent check
            // below picks the one under this exact parent reference.
            ReferenceEnumeration references = referenceCollection.FindReferencesForOrigin(entity, referenceCollection.AcceptEntityReferences);
            while (references.hasMoreElements())
            {
                Reference reference = references.next();
                // Parents are compared by reference identity, and the first match wins.
                if (reference.getParentReference() == parentReference)
                {
                    result = reference;
                    break;
                }
            }
            return result;
        }


        /// <summary>
        /// Resolves the parent reference for the new reference in the following way:
        /// 
        /// If the selection subject from the context is a <code>Reference</code> and not a <code>ReferenceCollection</code>
        /// the parent entity is checked if it's a <code>ReferenceCollection</code>. If so, this is the used parent reference,
        /// since for reference collection children we don't create references automatically, and we put the new element on a
        /// reference collection located lower in the containments hierarchy
        /// </summary>
        /// <param name="context">the context for this action</param>
        /// <param name="skipLocation">a marker that will return true if the parent reference should be a different reference
        /// than the one in the context.Subject, ex: the new references need to be created in the reference collection
        /// that lies under the provided context.Subject reference</param>
        /// <returns>The parent reference</returns>
        protected virtual Reference ResolveParentReference(IActionContext context, ref bool skipLocation)
        {
            // A subject that is not a Reference yields null, and skipLocation is left unchanged.
            Reference parentReference = context.Subject as Reference;

            //if thesubject is not a reference collection, we can get the reference we need
            // it is a reference, but it's parent is a reference collection
            if (parentReference != null && !(parentReference is ReferenceCollection) &&
                parentReference.getEntity() is ReferenceCollection)
            {
                // Child references of a reference collection are not created automatically, so the
                // new element goes into the nested collection itself, and the caller is told to
                // ignore the subject's location.
                parentReference = parentReference.getEntity() as ReferenceCollection;
                skipLocation = true;
            }

            return parentReference;
        }

        #endregion
    }
}
