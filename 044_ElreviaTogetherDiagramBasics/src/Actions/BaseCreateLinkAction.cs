using System;

using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Model.Elements;

using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Util;
using Elrevia.Together.InternalAPI.Diagram;
using System.Collections;

namespace Elrevia.Together.Diagram.Basics.Actions
{
    /// <summary>
    /// Base action class for create link relation actions
    ///
    /// Please note that in the BaseCreateLinkAction provides only the base implementation for creating
    /// new Link elements. You have to provide a runtime 'link factory' if you want to build specialized actions.
    /// </summary>
    public class BaseCreateLinkAction : BaseCreateAction, ICreateElementAction
    {
        #region Members

        /// <summary>
        /// Created persistent element during last Apply(), used by PostApply()
        /// to find the newly created reference on the diagram and to select it
        /// </summary>
        private Entity m_persistElem;
        /// <summary>
        /// Set by Apply and used by PostApply for selection; it is null when the model created the
        /// reference itself or when creation failed.
        /// </summary>
        private Reference m_newReference;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructs a new instance for this class
        /// </summary>
        /// <param name="initializer">the containing the classloader and action host for this action</param>
        /// <param name="metaclassToCreate">the metaclass of the element this action is for</param>
        public BaseCreateLinkAction(ActionInitializer initializer, String metaclassToCreate) : base(initializer, metaclassToCreate){
        }
        #endregion

        /// <summary>
        /// Determines if the action should be enabled
        ///
        /// </summary>
        /// <param name="context">the context for this action</param>
        /// <returns>true if the action can be applied</returns>
        public override bool CanApply(IActionContext context)
        {
            bool canCreate = false;

            Entity parent, source, destination;
            Reference parentRef, parentSource, parentDestination;
            ResolveLinkParticipants(context, out parent, out parentRef, out parentSource, out parentDestination);
            // All three participants must be present; a missing source or destination turns the
            // action off.
            if (parent != null && parentSource != null && parentDestination != null)
            {
                Entity actContext = context.Template;
                ReferenceCollection diagram = context.Diagram;
                if (diagram != null)
                {
                    // The template is enriched with both link ends so that the model can validate
                    // the specific pair.
                    TemplateHelper.CreateTemplateForLink(ref  actContext, parentSource.getEntity(), parentDestination.getEntity());
                    try
                    {
                        canCreate = parent.canCreateChildEntity(ElementRegistrationClass, actContext);
                    }
                    catch (VetoException veto)
                    {
                        //things that are ok
                    }
                }
            }
            return canCreate;
        }

        /// <summary>
        /// Creates a new element from the appropriate metaclass (from the context's template and a parameter)
        /// and puts it inside the specified active diagram
        /// </summary>
        /// <param name="context">The action's context.</param>
        /// <returns>true</returns>
        public override bool Apply(IActionContext context)
        {
            bool created = false;
            Entity parent, source, destination;
            Reference parentRef, parentSource, parentDestination;
            ResolveLinkParticipants(context, out parent, out parentRef, out parentSource, out parentDestination);
            if (parent != null && parentSource != null && parentDestination != null)
            {
                Entity actContext = context.Template;
                TemplateHelper.CreateTemplateForLink(ref actContext, parentSource.getEntity(), parentDestination.getEntity());
                Reference template = TemplateHelper.CreateTemplateForLinkReference(parentSource, parentDestination);

                ReferenceCollection diagram = context.Diagram;
                if (diagram != null)
                {
                    // A missing or non-IList "$points" parameter yields null, and then no points
                    // are saved.
                    IList points = context.GetParameter("$points") as IList;
                    m_newReference = CreateReference(parent, ElementRegistrationClass, actContext, template, diagram, parentRef, points);
                    if (m_newReference != null) {
                        created = true;
                    }
                }
                else
                {
                    // Without a diagram only the model entity is created, and there is no
                    // reference, no points and no selection.
                    try
                    {
                        Entity elem = parent.createChildEntity(ElementRegistrationClass, actContext);
                        created = (elem != null);
                    }
                    catch (VetoException veto)
                    {
                        //non-critical exceptions
                    }
                }
            }
            return created;
        }

		/// <summary>
		/// It first calls the inherited method so other clients have a chance to rename the new element.
		/// Then it sets the new element as current selection, unless it is filtered on the diagram.
		/// </summary>
		/// <param name="context">the action's context</param>
        public override void PostApply(IActionContext context)
        {
            // The base method runs first so other handlers can rename the new element before it is
            // selected.
            base.PostApply(context);

            ReferenceCollection diagram = context.Diagram;
            if (diagram == null)
            {
                return;
            }
            if (m_newReference == null)
            {
                // A null reference after Apply means the model may have created the link reference
                // along with the entity, so it is looked up by origin.
                m_newReference = diagram.FindReferenceForOrigin(m_persistElem);
            }
            if (m_newReference != null) {
                // select new reference only if it is not filtered
                IDiagramDrawing diagramDrawing = DiagramDrawingManagerAccess.Manager.getDiagram(diagram);
                // A filtered link stays unselected, and the user sees the filter warning instead.
                if (!IsFilteredOnDiagram(diagramDrawing, m_newReference))
                {
                    diagramDrawing.DiagramSelection.setSelection(m_newReference.getUniqueName().getID());
                }
            }
        }

        /// <summary>
        /// Helper method to create fully initialized link. Method first tries to create entity in
        /// the specifid parent element. Then if created element is present it tries to create
        /// reference with given origin in the specified parent reference. If created also tries
        /// to set points of created reference from spicified collection
        /// </summary>
        /// <param name="parent">parent element, suitable for creating desired link</param>
        /// <param name="elemRegKey">registration class, that represents desired link type</param>
        /// <param name="actContext">template to be used in the entity creation process</param>
        /// <param name="template">template to be used in the reference creation process</param>
        /// <param name="diagram">the diagram the link is created on</param>
        /// <param name="parentRef">parent reference in which the new reference is created</param>
        /// <param name="points">collection of points to set to the created reference.Does nothing if not specified</param>
        /// <returns>created reference</returns>
        private Reference CreateReference(Entity parent, String elemRegKey, Entity actContext, Reference template, ReferenceCollection diagram, Reference parentRef, IList points) {
            Reference res = null;

            m_persistElem = null;
            try{
                // m_persistElem is reset beforehand, so after a veto it stays null.
                m_persistElem = parent.createChildEntity(elemRegKey, actContext);
            }catch(VetoException veto){
                //non-critical exceptions
            }
            // Some models control creation of link references and the reference is created
            // with the creation of the entity
            if (m_persistElem!=null && parentRef != null && isCreateReference(m_persistElem, parentRef, template)) {
                // Looking the reference up first avoids a duplicate when the model already added
                // one during createChildEntity.
                res = FindReferenceForEntity(m_persistElem, parentRef);
                if (res == null) {
                    try {
                        res = parentRef.addReference(m_persistElem, template);
                    }catch(VetoException veto) {
                        //non-critical exceptions
                    }
                }
                if (res != null && points != null) {
                    // set it explicitly for faster model synchronization
                    DesignPropUtil.SaveReferencePoints(res, points);
                }
            }
            return res;
        }

        /// <summary>
        /// Should be provided buy clients so created element can have a parent reference.
		/// 
		/// For instance, a Route is containeed in two parent references, one for the source and one
		/// for the destination.
        /// </summary>
        /// <param name="origin">created element</param>
        /// <param name="parentRef">the parent reference for created reference</param>
        /// <param name="template">The reference template. Can be null.</param>
        /// <returns><code>true</code> if the reference should be created for the
        /// respective origin</returns>
        protected virtual bool isCreateReference(Entity origin, Reference parentRef,
            Reference template)
        {
            return true;
        }

        /// <summary>
        /// Resolves reference souce and destionation, parent entity and parent reference
        /// if any of them could not be resolved it will be "null"
        /// </summary>
        /// <param name="context">the context for this action</param>
        /// <param name="parent">the parent (entity)</param>
        /// <param name="parentRef">the parent reference of the reference containing the parent; can be null</param>
        /// <param name="source">the source reference for this new link (as provided by the action)</param>
        /// <param name="destination">the destination of the new link</param>
        protected virtual void ResolveLinkParticipants(IActionContext context, out Entity parent, out Reference parentRef, out Reference source, out Reference destination)
        {
            parent = GetEntity(context.Subject);
            parentRef = context.Subject as Reference;
            // Source and destination come only from the "Source" and "Destination" parameters and
            // are null when absent or not a Reference.
            source = context.GetParameter("Source") as Reference;
            destination = context.GetParameter("Destination") as Reference;
        }

        /// <summary>
        /// Checks if the specified context can be a source of this action;
		/// 
		/// Please  note that clients should not use non-null values for parameter "participant", since the 
		/// participant could be already selected and thus put as the source candidate.
		/// 
        /// It will create the doesn't matter how valid is the link between the source and the destination inside
        /// this method. 
        /// </summary>
        /// <param name="context">the context or source candidate</param>
        /// <param name="participant">the participant (source)</param>
        /// <returns><code>true</code> if the created context is a valid source or the
        /// participant can be a source for the context (if passed non null source)
        /// </returns>
        public override bool CanAcceptSource(IActionContext context, Element participant)
        {
            Entity source = GetEntity(participant);
            Entity actContext = context.Template;
            TemplateHelper.CreateTemplateForLink(ref  actContext, source, null);
            // must be managed in canCreate below
            actContext.setObjectPropertyValue("CreateAction", true);
            Boolean res = false;
            if (source != null) {
                try
                {
                    // Without a source entity the answer is false.
                    res = source.canCreateChildEntity(ElementRegistrationClass, actContext);
                }
                catch (VetoException veto)
                {
                    //non-critical ex
                }
            }
            return res;
        }

        /// <summary>
        /// Checks if the specified context can be a destination for this action
		/// 
		/// Please  note that clients should not use non-null values for parameter "participant", since the 
		/// participant could be already selected and thus put as the source candidate.
		/// </summary>
        /// <param name="context">the context (selection)</param>
        /// <param name="participant">the participant (destination)</param>
        /// <returns><code>true</code> if the created context is a valid destination or the
        /// participant can be a destination  for the context (if passed non null destination)
        /// </returns>
        public override bool CanAcceptDestination(IActionContext context, Element participant)
        {
            // The already chosen source comes from the context, and the participant is the
            // candidate destination.
            Entity source = GetEntity(context.GetParameter("Source") as Element);
            Entity destination = GetEntity(participant);
            Entity actContext = context.Template;
            TemplateHelper.CreateTemplateForLink(ref actContext, source, destination);
            // must be managed in canCreate below
            actContext.setObjectPropertyValue("CreateAction", true);

            Boolean res = false;
            // With either end missing the answer is false, although the template has already been
            // modified.
            if (source != null && destination != null) {
                try
                {
                    res = source.canCreateChildEntity(ElementRegistrationClass, actContext);
                }
                catch (VetoException veto)
                {
                    //non-critical ex
                }
            }
            return res;
        }
    }
}
