using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Util;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.InternalAPI.License;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using System;
namespace Elrevia.Together.Diagram.Basics.Actions
{
    /// <summary>
    /// Base action class for create diagram actions.
    ///
    /// Perform will check the profile of the active project. If there is no match between the action's profile
    /// and the project's profile - <code>BaseCreateDiagramAction</code> will not perform and exit silently.
    /// The restriction for the profile checks is required in order to prevent over-rich project with unnecessary profile specific
    /// diagrams, thus avoiding various exceptions and incomplience issues.
    ///
    /// if the profile is not set, BaseCreateDiagramAction will act normally, regadless of the project's profile.
    /// </summary>
    public class BaseCreateDiagramAction : BaseCreateAction, ICreateDiagramAction
    {

        #region Members
        /// <summary>
        /// Defaults to "uml15", so the two-argument constructor still restricts the action to that
        /// profile; passing a null profile to the three-argument constructor removes the check.
        /// </summary>
        private string m_profile = "uml15";
        /// <summary>
        /// Holds the diagram made by the last Apply so that PostApply can open it; it stays set
        /// until the next Apply.
        /// </summary>
        private ReferenceCollection m_newDiagram;
        private string m_defaultName;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructs new instance for this class, for the default profile
        ///
        /// When using this constructor, subclass should override <code>CreateReferenceCollection</code> method
        /// for creating appropriate reference collections.
        /// </summary>
        /// <param name="initializer">initialization for the action</param>
        /// <param name="metaclass">the diagram metaclass that is supported by this action</param>
        public BaseCreateDiagramAction(ActionInitializer initializer, String metaclass) : base(initializer, metaclass)
        {
        }

        /// <summary>
        /// Constructs new instance for this class, limited to a given profile
        /// </summary>
        /// <param name="initializer">initialization for the action</param>
        /// <param name="metaclass">the diagram metaclass that is supported by this action</param>
        /// <param name="profile">the profile that only the project with this profile will create this diagram</param>
        public BaseCreateDiagramAction(ActionInitializer initializer, String metaclass, String profile) : this(initializer, metaclass)
        {
            // A null profile here disables the profile check in IsApplicable.
            m_profile = profile;
        }


        #endregion

        #region Methods and Properties
        /// <summary>
        /// The name assigned to the diagram after creation
        /// </summary>
        public virtual string DefaultName
        {
            get
            {
                if (m_defaultName == null)
                {
                    // Once resolved, the resource value is cached, and a null result is looked up
                    // again on every read.
                    m_defaultName = ResourcesAccess.ResManager.GetStringResource("MetaclassName", ElementRegistrationClass);
                }
                return m_defaultName;
            }
            set
            {
                m_defaultName = value;
            }
        }

        /// <summary>
        /// Checks if the passed context can be used to apply the current action.
        ///
        /// The template will be verified against the selected element
        /// </summary>
        /// <param name="context">The action context</param>
        /// <returns>true if the current action can be applied to the specified context</returns>
        public override bool CanApply(IActionContext context)
        {
            bool mayCreate = false;
            // Check if we are limited by license
            if (LicenseManagerAccess.LicenseManager.IsDiagramAllowed(ElementRegistrationClass))
            {
                // A parent marked with "$libraryImport" belongs to an import, so no diagram may be
                // created under it.
                Entity theEntity = GetParent(context);
                // if the entity is used at import - forbid
                if (theEntity != null && theEntity.getPropertyValue("$libraryImport") == null)
                {
                    ReferenceCollection theTemplate = context.Template as ReferenceCollection;
                    try
                    {
                        // A veto from the model counts as "cannot create" rather than an error.
                        mayCreate = theEntity.canCreateChildReferenceCollection(ElementRegistrationClass, theTemplate);
                    }
                    catch (VetoException veto)
                    {
                        //checks that have failed
                    }
                }
            }
            return mayCreate;
        }

        /// <summary>
        /// Checks if the action can be appled to the specified context.
        ///
        /// It uses the standard checks plus checks the profile if non-null
        /// </summary>
        /// <param name="context">the action</param>
        /// <returns>true if the action can be applied to the context</returns>
        public override bool IsApplicable(IActionContext context)
        {
            bool result = false;
            if (base.IsApplicable(context))
            {
                // With no enclosing Project the action is never applicable, even when no profile
                // is set.
                Entity project = ModelSearchHelper.FindParentByMetaclass(GetParent(context), "Project", true);
                if (project != null)
                {
                    // The strings are compared with ==, so the check is ordinal and
                    // case-sensitive; a profile property of "UML15" does not match "uml15".
                    result = (m_profile == null || m_profile == project.getPropertyValue("$profile"));
                }
            }
            return result;
        }

        /// <summary>
        /// Creates a new reference collection on a default location in the model.
        /// </summary>
        /// <param name="context">The action's context</param>
        /// <returns><code>true</code> if the invokation ended successfully)</returns>
        public override bool Apply(IActionContext context)
        {
            ReferenceCollection diagram = context.Diagram;
            Entity actContext = context.Template;
            // CreateReference returns null if either m_newDiagram or the diagram is null, so a
            // failed creation adds no reference.
            m_newDiagram = CreateReferenceCollection(context);
            Reference newRef = CreateReference(m_newDiagram, diagram);
            // No bounds are saved when the subject is a package. The entity lookup is used without
            // a null check, so the subject must resolve to an entity.
            if (ModelSearchHelper.GetEntity(context.Subject).getUniqueName().getMetaclass() != "Package")
            {
                SetBoundsForCreatedReference(newRef, context);
            }

            // Success depends only on the collection being created; a missing diagram reference
            // does not make Apply fail.
            return (m_newDiagram != null);
        }

        /// <summary>
        /// Opens the new diagram
        /// </summary>
        /// <param name="context">the action's context</param>
        public override void PostApply(IActionContext context)
        {
            // Nothing is opened when Apply failed or has not run.
            if (m_newDiagram != null)
            {
                //open the diagram
                DiagramDrawingManagerAccess.Manager.openDiagram(m_newDiagram);
            }
        }

        /// <summary>
        /// Creates a reference collection of the given fqn metaclass using the metaclass as the dedicated name.
        /// The default class diagram of the parent is marked as changed, and the created diagram is
        /// put into the context as the "$result" parameter.
        /// </summary>
        /// <param name="context">the action's context </param>
        /// <returns> the newly created <code>ReferenceCollection</code>; can be <code>null</code></returns>
        protected virtual ReferenceCollection CreateReferenceCollection(IActionContext context)
        {
            ReferenceCollection referenceCollection = null;
            if (context != null)
            {
                Entity collectionParent = GetParent(context);
                if (collectionParent != null)
                {
                    ReferenceCollection template = context.Template as ReferenceCollection;
                    try
                    {
                        // The permission is checked again here because the model can change
                        // between CanApply and Apply.
                        if (collectionParent.canCreateChildReferenceCollection(ElementRegistrationClass, template))
                        {
                            referenceCollection = collectionParent.createChildReferenceCollection(ElementRegistrationClass, template);
                            if (referenceCollection!=null) {
                                // The parent's default class diagram is marked as changed so that
                                // the design model picks up the new child diagram.
                                ReferenceCollection theDefault = ModelSearchHelper.FindDefaultClassDiagram(collectionParent);
                                if (theDefault!=null) {
                                    IDSDiagram dsDefault = FindDSElement(theDefault) as IDSDiagram;
                                    if (dsDefault!=null) {
                                        DSUtils.PutDiagramToChanged(dsDefault);
                                    }
                                }                                
                            }
                        }
                    }
                    catch (VetoException veto)
                    {
                        //checks that have failed
                    }
                }
            }
            // "$result" is always written, and a null value marks a failed creation for later
            // readers of the context.
            ActionsAccess.ContextCreator.AddContextParameter(context, "$result", referenceCollection);
            return referenceCollection;
        }

        /// <summary>
        /// The entity that should contain the to-be-created diagram
        /// 
        /// By default this method will retrieve the editing  <code>Entity</code> from the provided context and
        /// will return the Subject of the IActionContext.
        /// 
        /// In addition, if the subject of the action context is a ReferenceCollection, the
        /// parent of that reference collection is used so the new diagram is created
        /// in the parent of the selection. 
        /// </summary>
        /// <param name="context">the <code>IActionContext</code> for this action, from where the parent of
        /// the new diagram is resolved (in most of the cases)</param>
        /// <returns> The parent where the new diagram will be inserted</returns>
        protected virtual Entity GetParent(IActionContext context)
        {
            Entity parent = null;
            // When there is no subject, or a collection without a parent, id stays -1 and the
            // lookup below is expected to find nothing.
            int id = -1; ;
            Entity ctx = GetRealSubject(context);
            if (ctx != null)
            {
                // For a selected diagram the new diagram is placed next to it, under the diagram's
                // own parent.
                if (ctx is ReferenceCollection)
                {
                    Element elem = ctx.getParent();
                    if (elem != null)
                    {
                        id = elem.getUniqueName().getID();
                    }
                }
                else
                {
                    id = ctx.getUniqueName().getID();
                }
            }
            parent = ModelAccess.getInstance().findElement(id) as Entity;
            return parent;
        }
        private IDSElement FindDSElement(Element element)
        {
            IDSElement res = null;
            if (element != null) {
                IDSModel dsModel = DesignModelAccess.Model;

                // Try get by id
                res = dsModel.FindById(element.getUniqueName().getID());
                // Elements not yet registered under their numeric ID are found through the UID
                // taken from their UIN.
                if (res == null) {
                    // Not found, try get by Uid
                    string theUin = element.getUniqueName().getUin();
                    res = dsModel.FindByUid(DSUtils.UinHelper.getUid(theUin));
                }
            }
            return res;
        }

        /// <summary>
        /// The created reference collection
        /// </summary>
        public ReferenceCollection CreatedReferenceCollection
        {
            get
            {
                return m_newDiagram;
            }
        }
        #endregion
    }
}
