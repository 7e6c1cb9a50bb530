/*
 * Creates a model entity of ElementRegistrationClass under a resolved parent and, when the context
 * has a diagram, a diagram reference for it. CanApply and Apply both get the parent from
 * GetRealParent, which moves from a diagram subject to its owner, and both add the optional
 * stereotype to the context before checking or creating. CreateNode marks the template with
 * CreateAction, creates the entity through the overridable CreateEntity, and builds the reference
 * under whatever ResolveParentReference returns. It then sets bounds and properties, and for a
 * Package or Project subject adds a second reference on that element's default class diagram.
 * PostApply reads the CreatedEntity and CreatedReference left by Apply to open either an in-place
 * editor on the diagram or a node editor in the model view.
 */
using System;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.ModelView;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils; 
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram;


namespace Elrevia.Together.Diagram.Basics.Actions
{
    /////////////////////////////////////////////////////////////////////////////
    /// Class: BaseCreateNodeAction
    /// 
    /// 
    /// @stereotype creates-node
    /////////////////////////////////////////////////////////////////////////////

    public class BaseCreateNodeAction : BaseCreateAction, ICreateElementAction
    {

        #region Constructors

        public BaseCreateNodeAction(AbstractAction.ActionInitializer initializer, string metaclassToCreate) 
            : this(initializer, metaclassToCreate, null)
        {            
        }

        public BaseCreateNodeAction(AbstractAction.ActionInitializer initializer, string metaclassToCreate, string stereotype) 
            : base(initializer, metaclassToCreate)
        {
            myStereotype = stereotype;
        }
        #endregion

        //////////////////////////////////////////////////////////////////////////////
        /// isApplicable Method: isApplicable()
        //////////////////////////////////////////////////////////////////////////////
        public override bool IsApplicable(IActionContext objContext)
        {
            // On a class or package diagram, creation directly under a parent registered as
            // eco:Package is refused for every metaclass except Note. Other diagrams, a null
            // subject or a subject without a parent fall through to the base check.
            if (objContext.DiagramRegistrationClass == "Class Diagram" || objContext.DiagramRegistrationClass == "Package Diagram")
            {
                Element objSubject = objContext.Subject;
                if (objSubject != null)
                {
                    Element objParent = objSubject.getParent();
                    if (objParent != null)
                    { 
                        objParent.getUniqueName().getMetaclass(); 
                        if (objParent.getMetaInfo().TheRegistrationClass == "eco:Package" && ElementRegistrationClass != "Note")
                        { 
                            return false;
                        } 
                    }
                } 
            }

            return base.IsApplicable(objContext);
        }


        //////////////////////////////////////////////////////////////////////////////
        /// canApply Method: canApply()
		///
		/// @param objContext IActionContext
        //////////////////////////////////////////////////////////////////////////////

        public override bool CanApply(IActionContext context)
        {
            bool canApply = false; 

            Entity parent = GetRealParent(context);
            if (parent != null)
            {
                // The stereotype is added before the check in the same way Apply adds it before
                // creating, so the check and the creation run with the same context.
                if (myStereotype != null)
                { 
                    AddElementPropertyToContext(context, "@stereotype", myStereotype);
                }
            
                try
                { 
                    // A VetoException from the parent is swallowed and leaves canApply false, so a
                    // veto disables the action instead of raising an error.
                    canApply = parent.canCreateChildEntity(ElementRegistrationClass, context.Template);
                }
                catch (VetoException)
                {
                }
            }

            return canApply;
        }



        //////////////////////////////////////////////////////////////////////////////
        /// apply Method: apply()
		///
		/// @param objContext IActionContext
        //////////////////////////////////////////////////////////////////////////////
        public override bool Apply(IActionContext context)
        {
            bool createdNode = false;
            // Results from an earlier run are cleared first, so if no parent is found here,
            // PostApply sees a null CreatedEntity and does nothing.
            myCreatedEntity = null;
            myCreatedReference = null;

            Entity parent = GetRealParent(context);
            if (parent != null)
            {
                if (myStereotype != null)
                {
                    AddElementPropertyToContext(context, "@stereotype", myStereotype);
                }

                createdNode = CreateNode(parent, context);
            }
            return createdNode;
        }

        //////////////////////////////////////////////////////////////////////////////
        /// postApply Method: postApply()
		///
		/// @param objContext IActionContext
        //////////////////////////////////////////////////////////////////////////////
        public override void PostApply(IActionContext context)
        {
            // Everything after the base call depends on CreatedEntity, which stays null when
            // creation failed or was vetoed.
            base.PostApply(context);

            ReferenceCollection diagram = context.Diagram;
            if (CreatedEntity != null)
            {
                if (myInvokeInplace)
                {
                    // In-place editing is tried only when InvokeInplace has not switched it off,
                    // the action came from the diagram context menu or toolbar, and the new
                    // reference belongs to the diagram in the context.
                    if ((context.UseArea == ActionUseArea.InDiagramContextMenu) || 
                        (context.UseArea == ActionUseArea.InDiagramToolBar))                    
                    {
                        if (CreatedReference != null && diagram != null &&
                            CreatedReference.getReferenceCollection() == diagram)
                        {
                            IDiagramDrawing drawing = DiagramDrawingManagerAccess.Manager.getDiagram(diagram);
                            // If the new shape is filtered from the drawing, no editor opens.
                            // Because the use area is a diagram one, the model view branch below
                            // does not run either.
                            if (!IsFilteredOnDiagram(drawing, CreatedReference))
                            {
                                drawing.DiagramSelection.setSelection(CreatedReference.getUniqueName().getID());
                                DiagramDrawingManagerAccess.Manager.InplaceEditorManager.ShowInplaceEditor(CreatedReference, getShapeInplaceAdapter());
                                return;
                            }
                        }
                    }
                }

                if (context.UseArea == ActionUseArea.InModelViewContextMenu)
                {
                    // When the tree shows diagram content and a reference was created, the
                    // reference's node is edited; otherwise the entity's node is.
                    int nodeToEdit = ModelViewAccess.GetInstance().ModelViewTree.ShowDiagramContent && CreatedReference != null ? CreatedReference.getUniqueName().getID() : CreatedEntity.getUniqueName().getID();
                    ModelViewAccess.GetInstance().ModelViewTree.EditNode(nodeToEdit, getEditNodeHandler()); 
                }
            } 
        }

        //////////////////////////////////////////////////////////////////////////////
        /// getShapeInplaceAdapter Method: 
		///
		/// returns the ShapeInplaceAdapter that should be applied to the reference
		/// created by this action
        //////////////////////////////////////////////////////////////////////////////
        protected virtual ShapeInplaceAdapter getShapeInplaceAdapter()
        {
            // Null by default; an override supplies the adapter that PostApply passes to
            // ShowInplaceEditor.
            return null;    
        }

        //////////////////////////////////////////////////////////////////////////////
        /// getEditNodeHandler Method: 
		///
		/// returns the EditNodeHandler that should be applied to the entity
		/// created by this action
        //////////////////////////////////////////////////////////////////////////////
        protected virtual EditNodeHandler getEditNodeHandler()
        {
            // Null by default; an override supplies the handler that PostApply passes to EditNode
            // in the model view.
            return null;
        }

        //////////////////////////////////////////////////////////////////////////////
        /// getParent Method: getParent()
		///
		/// @param objContext IActionContext
        //////////////////////////////////////////////////////////////////////////////
        protected virtual Entity GetRealParent(IActionContext context)
        {
            //get the element we relate the new node
            Entity subject = GetRealSubject(context);
            if (subject == null)
            {
                return null;
            }

            Entity parent = null;

            /// Workaround for 0009929: a subject that is a diagram creates its nodes under the diagram's parent.
            MetaInfo metaInfo = subject.getModel().getMetaInfo(subject.getPropertyValue("$registrationClass")); 
            // The subject's metaclass is looked up through its $registrationClass property. A null
            // MetaInfo is treated as a non-diagram, so the subject itself becomes the parent.
            if (metaInfo != null && "Category_Diagram" == metaInfo.TheMetaCategory)
            {
                parent = subject.getParent(); 
            }
            else
            {
                parent = subject;
            }
            /// ~Workaround
            
            return parent;
        }

        //////////////////////////////////////////////////////////////////////////////
        /// createNode Method: createNode()
		///
		/// @param parent The parent the node is created under
		/// @param context The action context
        //////////////////////////////////////////////////////////////////////////////
        protected bool CreateNode(Entity parent, IActionContext context)
        {
            Entity template = context.Template;
            if (template == null)
            {
                // When the context has no template a fresh one is made, so the CreateAction flag
                // below always has an object to go on.
                template = ModelAccess.getInstance().createEntityTemplate();
            }

            // The flag is set on whatever template object the context returned, before the entity
            // is created from it.
            template.setObjectPropertyValue("CreateAction", bool.TrueString);

            // CreateEntity turns a veto into null. With a null entity no reference is made, and
            // unless a reference is left from an earlier run the method returns false.
            myCreatedEntity = CreateEntity(parent, ElementRegistrationClass, template, context);

            ReferenceCollection diagram = context.Diagram;
            // A reference is made only when there is both an entity and a diagram; in the model
            // view, with no diagram, only the entity is created.
            if (myCreatedEntity != null && diagram != null)
            {
                bool skipLocation = false;
                // An override can set skipLocation to leave the reference's bounds unset.
                // BaseCreateMemberAction's override never changes the flag and returns the parent
                // reference of the subject's reference.
                Reference parentDiagramReference = ResolveParentReference(context, ref skipLocation);

                myCreatedReference = CreateReference(myCreatedEntity, parentDiagramReference);
                
                // Set up bounds of the newly created reference
                if (!skipLocation)
                {
                    SetBoundsForCreatedReference(myCreatedReference, context);
                }
                
                // Set additional created node properties.	
                SetPropertiesForCreatedReference(myCreatedReference, context);
                
                Reference subjectReference = context.Subject as Reference;
                if (subjectReference != null)
                {
                    Entity subjectEntity = subjectReference.getEntity();
                    string metaclass = subjectEntity.getUniqueName().getMetaclass();
                    // When the subject is a Package or Project shape, the new entity also gets a
                    // reference on that element's default class diagram, if one is found. That
                    // second reference is not kept in myCreatedReference.
                    if (metaclass == "Package" || metaclass == "Project")
                    {
                        ReferenceCollection defaultClassDiagram = ModelSearchHelper.FindDefaultClassDiagram(subjectEntity);
                        if (defaultClassDiagram != null)
                        {
                            CreateReference(myCreatedEntity, defaultClassDiagram);
                        }
                    }
                }
            }

            return myCreatedReference != null || myCreatedEntity != null;
        }

        //////////////////////////////////////////////////////////////////////////////
        /// createEntity Method: createEntity()
		///
		/// @param parent The parent the node is created under
		/// @param metaclass The metaclass of the created node
        //////////////////////////////////////////////////////////////////////////////
        protected virtual Entity CreateEntity(Entity parent, string metaclass, Entity template, IActionContext context)
        {
            try
            {
                // A VetoException from the parent yields null instead of propagating; other
                // exceptions pass through to the caller.
                return parent.createChildEntity(metaclass, template);
            }
            catch (VetoException)
            {
            }
            return null;
        }

        /// <summary>
        /// PostApply reads these properties rather than the fields, so a value set through the
        /// public setter affects which editor it opens.
        /// </summary>
        public Entity CreatedEntity
        {
            get
            {
                return myCreatedEntity;
            }
            set
            {
                myCreatedEntity = value;
            }
        }

        public Reference CreatedReference
        {
            get
            {
                return myCreatedReference;
            }
            set
            {
                myCreatedReference = value;
            }
        }

        /// <summary>
        /// Write-only switch. Turning it off makes PostApply skip the diagram in-place editor, but
        /// editing from the model view context menu still happens.
        /// </summary>
        protected bool InvokeInplace
        {
            set
            {
                myInvokeInplace = value;
            }
        }

        /// <summary>
        /// In-place editing is on by default.
        /// </summary>
        private bool myInvokeInplace = true;

        private String myStereotype;
        private Entity myCreatedEntity;
        private Reference myCreatedReference;
    }
}
