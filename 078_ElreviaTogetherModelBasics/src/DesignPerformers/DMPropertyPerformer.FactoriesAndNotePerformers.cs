using System;

using Elrevia.Together.Core;
using Elrevia.Together.OpenAPI3.ExtensionFW.PropertyFW;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Extension.Presentation;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;          

namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	/// <summary>
	/// Summary description for DMPropertyPerformerFactory.
	/// </summary>
	public class DMPropertyPerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new DMPropertyPerformer();
		} // end of createPerformer
	} // end of DMPropertyPerformerFactory
	
    public class ModelChildNodesPerformerFactory : PerformerFactory
    {
        public Performer createPerformer()
        {
            return new ModelChildNodesPerformer();
        }
    }

    public class ModelChildNodesPerformer : BasicChildNodesPerformer
    {
        protected override void DoGet(Entity objEntity)
        {
            Elrevia.Together.OpenAPI3.IDECore.Project.IIdeProjectGroup group =
                Elrevia.Together.OpenAPI3.IDECore.IdeCoreAccess.ProjectGroup;
            // Lists a Project descriptor for every project in the group that supports models; null
            // entries and projects without model support are left out.
            int iCount = group.Count;
            for (int idx = 0; idx < iCount; ++idx)
            {
                Elrevia.Together.OpenAPI3.IDECore.Project.IIdeProject project = group[idx];
                if ((null != project) && project.HasModelSupport)
                {
                    AddDescriptor(new UniqueNameDescriptorAdapter
                        ("Project", project.Name, null, null));
                }
            }
        }
    }

	public class NodeCreateNoteLinkPerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new NodeCreateNoteLinkPerformer();
		} // end of createPerformer
	} // end of NodeCreateNoteLinkPerformerFactory

	/// <summary>
	/// Summary description for NodeCreateNoteLinkPerformer.
	/// </summary>
	public class NodeCreateNoteLinkPerformer : DMCreateLinkPerformer
    {
        #region Methods

        // Protected Methods (1) 

        protected override bool IsValidChild(MetaInfo childInfo)
		{
			bool bIsValid = true;

			// Any exception during the check is swallowed and the link is treated as valid.
			try
			{
				// Avoids irritating error void when linking nodes
				if (Supplier != null)
				{
					// Force node and note assignment from previous code
					// required for ShowDialog option 
					ReassignAttribute();
 
					// Prevents non comment to comment links
					if (("Note" == Supplier.getUniqueName().getMetaclass() && "Note" == Client.getUniqueName().getMetaclass()) ||
						("Note" != Supplier.getUniqueName().getMetaclass() && "Note" != Client.getUniqueName().getMetaclass()))
					{
						bIsValid = false;
					}
				}
			}
			catch (Exception)
			{}

			return bIsValid;
		} // end of IsValidChild

        // Private Methods (1) 

        private void ReassignAttribute()
		{
			// Runs once per performer, so swapping client and supplier is not undone by a second
			// call.
			if (m_bReassigned) return;
		
			Element elemParentNode = Parent;
			Element elemClientNode = Client;
			Element elemSupplierNode = Supplier;

			// This fixes the first rule: which node may be the client and the
			// other the supplier of the comment.

			if ("Note" == elemSupplierNode.getUniqueName().getMetaclass())
			{
				// The note becomes the parent; when the note was the client, client and supplier
				// are swapped so that the supplier is always the note.
				Parent = ModelSearchHelper.GetEntity(elemSupplierNode);
            }
			else if ("Note" == elemClientNode.getUniqueName().getMetaclass())
			{
				Parent = ModelSearchHelper.GetEntity(elemClientNode);
				Client = elemSupplierNode;
                Supplier = elemClientNode;
			}
			
			m_bReassigned = true;
		} // end of ReassignAttribute
        
        #endregion Methods 

		private bool m_bReassigned = false;
	} // end of NodeCreateNoteLinkPerformer

	public class NoteChildLinksPerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new NoteChildLinksPerformer();
		} // end of createPerformer
	} // end of NoteChildLinksPerformerFactory
	
	/// <summary>
	/// Summary description for NoteChildLinksPerformer.
	/// </summary>
	public class NoteChildLinksPerformer : BasicChildLinksPerformer
	{
		public NoteChildLinksPerformer()
		{
		} // end of NoteChildLinksPerformer

		protected override void DoGet(Entity objEntity)
		{
			//Find the graph element for the nodal comment comment ...
			IDSDiagramElement dsElement =
				FindDSElement(objEntity) as IDSDiagramElement;
			if (dsElement == null)
				return;

			//Go through the child elements and get the links:
			for(int i = 0; i < dsElement.ChildElementsCount; ++i)
			{
				IDSDiagramElement childElement = dsElement.getChildElementAt(i);

				// Resolve unresolved participants if any found
				ResolveLinkParticipants(childElement);

				// The loop runs at most once, since every path ends in break; it acts as a block
				// that can be left early. Elements with fewer than two participants are skipped.
				while (childElement.getParticipants().getCount() > 1)
				{
					// Get clients
					System.Collections.ArrayList clientList = childElement.getParticipants().getParticipants("Client");

					if (clientList.Count < 1) break;

					// For all elements in the list (should be one only)
                    IDSParticipant participant = clientList[0] as IDSParticipant;
                    if (participant == null)
                        break;
					int clientId = participant.Id;
					Element client =
				ModelAccess.getInstance().findElement(clientId);
					if (client == null)
						break;

					// Get suppliers
					System.Collections.ArrayList supplierList = childElement.getParticipants().getParticipants("Supplier");

					if (supplierList.Count < 1) break;

					// For all elements in the list (should be one only)
                    participant = supplierList[0] as IDSParticipant;
                    if (participant == null)
                        break;
					int supplierId = participant.Id;
					Element supplier =
				ModelAccess.getInstance().findElement(supplierId);
					if (supplier == null)
						break;

					AddDescriptor(createDesignLinkDescriptor(childElement,
						clientId, supplierId));
					break;
				}
			}
		} // end of DoGet

		protected UniqueNameDescriptor createDesignLinkDescriptor(IDSElement dsElement,
			int clientId, int supplierId)
		{
			UniqueNameDescriptor descriptor =
				new DesignUniqueNameDescriptorAdapter(dsElement);
            Participants parts = descriptor.getParticipants();
			// Returns null if either participant cannot be added; the supplier is only added after
			// the client succeeds.
			bool result = parts.Add("Client", clientId);
			if (result)
				result = parts.Add("Supplier", supplierId);
			if (!result)
				return null;
			return descriptor;
		}
	} // end of NoteChildLinksPerformer
} // end of namespace Elrevia.Together.ModelBasics.DesignPerformers
