using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Config;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
    /// <summary>
    ///     Basic Child Performer. Gets the children of a parent element.
    /// </summary>
    public abstract class BasicChildLinksPerformer : BasicPerformer
    {
        /// <summary>
        /// A single list is reused for every Get call and cleared at its start.
        /// </summary>
        public BasicChildLinksPerformer()
        {
            m_objChildList = new ArrayList();
        }

        /// <summary>
        ///     Get the children of an element.
        /// </summary>
        /// <param name="objEntity">The parent element for which the children are requested.</param>
        protected abstract void DoGet(Entity objEntity);

        /// <summary>
        ///     Called by the Model API to perform the action.
        /// </summary>
        /// <param name="nAction">Identifier for the action.</param>
        protected override void DoPerform(int nAction)
        {
            // Only action 1 (get children) is handled; any other action does nothing and leaves
            // the output unchanged.
            switch (nAction)
            {
                case 1:
                    {
                        Get();
                    } break;
            }
        }

        protected Entity GetParent()
        {
            // Slot 1 of the performer input holds the parent. If it is not an Entity, DoGet
            // receives null.
            return PerformerInput.getData(1) as Entity;
        }

        protected void AddDescriptor(UniqueNameDescriptor objUNDescriptor)
        {
            if (objUNDescriptor != null)
                m_objChildList.Add(objUNDescriptor);
        }

        /// <summary>
        /// Unlike CreateLinkUNDescriptor, this fills an existing descriptor in place. It returns
        /// false if an end is missing or if adding fails, and may leave only the client added.
        /// </summary>
        protected bool SetLinkParticipants(UniqueNameDescriptor objUNDesc, Element objClient, Element objSupplier)
        {
            if ((objClient == null) || (objSupplier == null)) return false;
            Participants objParticipants = objUNDesc.getParticipants();
            bool blnSuccess = objParticipants.Add("Client", objClient.getUniqueName().getID());
            if (blnSuccess)
                blnSuccess = objParticipants.Add("Supplier", objSupplier.getUniqueName().getID());
            return blnSuccess;
        }

        private void Get()
        {
            // The list must be cleared first; otherwise children from an earlier call would be
            // returned again.
            m_objChildList.Clear();
            
            //get design properties
            IConfigOption option = ConfigAccess.getInstance().getDefaultLevel().getOption("SourceCode.AutoDependency");
            if (option != null)
                m_bCreateDependency = option.ValueAsBoolean;
            
            option = ConfigAccess.getInstance().getDefaultLevel().getOption("SourceCode.InterfaceAssociations");
            if (option != null)
                m_blnCreateAssociationsInInterfaces = option.ValueAsBoolean;

            DoGet(GetParent());

            // The output is set even when DoGet added nothing, giving an empty enumeration rather
            // than null.
            PerformerOutput.AsObject = EnumerationConverter.CreateUniqueNameDescriptorEnumeration(m_objChildList);
        }

        /// <summary>
        ///     Resolves participants of the dsLink. If there are some participants whose Id is -1, that are not resolved,
        ///     the method tries to find the model elements by their uins and set their id-s.
        /// </summary>        
        protected void ResolveLinkParticipants(IDSDiagramElement objDSElement)
        {
            ArrayList participants = objDSElement.getParticipants().getParticipants();
            for (int i = 0; i < participants.Count; i++)
            {
                IDSParticipant participant = participants[i] as IDSParticipant;
                if (participant.IsResolved)
                    continue;
                string participantUid = participant.getUid();
                if (participantUid == null)
                    continue;
                IDSElement dsElement = DSDiagramStorageAccess.getInstance().DSModelCache.FindByUid(participantUid);
                // Stays -1 when no model element is found, so the participant is marked as still
                // unresolved.
                int id = -1;

                // Without a cache entry, or with an unresolved one, the model element is looked up
                // by the uin derived from the participant uid.
                if (dsElement == null)
                {
                    Element element = ModelAccess.getInstance().findElement(DSUtils.getUin(participantUid));
                    if (element != null)
                        id = element.getUniqueName().getID();
                }

                if (dsElement != null)
                {
                    if (dsElement.IsResolved)
                        id = dsElement.Id;
                    else
                    {
                        string uin = DSUtils.getUin(participantUid);
                        Element element = ModelAccess.getInstance().findElement(uin);
                        if (element != null)
                            id = element.getUniqueName().getID();
                    }
                }

                participant.setId(id);
            }
        }
                
        /// <summary>
        /// This always throws; metaclass detection by fully qualified name is not supported here.
        /// </summary>
        protected string DetectMetaclassByFQName(string sFQName)
        {
            IResProvider resourceProvider = ResourcesAccess.ResManager.CallerResourceProvider();
            throw new Exception(resourceProvider.GetString("Do_not_detect_metaclass_by_FQName"));
        }

        private ArrayList m_objChildList;
        protected bool m_bCreateDependency = false;
        protected bool m_blnCreateAssociationsInInterfaces = false;
    }
}
