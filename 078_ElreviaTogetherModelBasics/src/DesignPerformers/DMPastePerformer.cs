using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Extension.Tools;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName.Criteria;
using Elrevia.Together.ModelBasics.BasicPerformers;

namespace Elrevia.Together.ModelBasics.DesignPerformers
{
	/// <summary>
	/// Summary description for DMPastePerformerFactory.
	/// </summary>
	public class DMPastePerformerFactory : PerformerFactory
	{
		public Performer createPerformer()
		{
			return new DMPastePerformer();
		}
	} // end of DMPastePerformerFactory

	/// <summary>
	/// Summary description for DMPastePerformer
	/// </summary>
	public class DMPastePerformer : BasicPastePerformer
	{
		/// <summary>
		/// Element type code compared with getElementType() to tell a diagram reference from a
		/// plain entity; the value is only used in that comparison.
		/// </summary>
		private const int ReferenceElementType = 4;

		#region Constructors

		public DMPastePerformer()
		{
		}

		#endregion

		#region Protected methods

		/// <summary>
		/// Returns false when there is no subject or no meta info. A diagram may only be pasted
		/// under a project or package, and a node only where the parent container accepts its
		/// metaclass. Any other category is refused.
		/// </summary>
		protected override bool DoCanPaste()
		{
			bool bCanPaste = false;
			if (Subject != null)
			{
				if (SubjectMetaInfo == null)
					return false;

				switch (SubjectMetaInfo.TheMetaCategory)
				{
					case "Category_Diagram":
						bCanPaste = ("Project" == ParentMetaInfo.TheMetaclass  ||
                            "Package" == ParentMetaInfo.TheMetaclass);
						break;

					case "Category_Node":
						bCanPaste = ((Container) Parent).canCreateChildEntity(SubjectMetaInfo.TheMetaclass, null);
						break;
				}
			}

			return bCanPaste;
		} // end of DoCanPaste

		protected override bool DoPaste()
		{
			return PasteNode(Parent, Subject);
		} // end of DoPaste

		protected virtual bool PasteNode(Entity newParent, Element oldElement)
		{
			bool bPastedSuccessfully = true;

			Entity newEntity = null;

			Entity oldEntity = GetEntity(oldElement);
			if (oldEntity != null)
			{
				// The clipboard pastes by creating an element of the same metaclass, which is what
				// allows a diagram to be pasted as an image.
				string metaName = oldEntity.getUniqueName().getMetaclass();
    
				MetaInfo info =ModelAccess.getInstance().getMetaInfo(metaName);
				string category = info.TheMetaCategory;
    
				// for clipboard - created entity must be the same type as oldEntity to allow
				// paste diagram as image    
				switch (category)    
				{    
					case "Category_Diagram":    
						newEntity = newParent.createChildReferenceCollection(metaName,
							null);
						break;    
       
					default:                        
						newEntity = newParent.createChildEntity(metaName, null);
						break;                    
				}

				// A failed create reports failure but still returns normally, so the caller
				// decides what to do with a partial paste.
				if (newEntity == null)
				{
					bPastedSuccessfully = false;
				}
				else
				{
					// setCreatedId must be the first function else incoming link can be lost
					Buffer.setCreatedId(oldEntity.getUniqueName().getID(),
						newEntity.getUniqueName().getID());

					CopyMainProperies(newEntity, oldEntity);
					CopyDesignProperies(newEntity, oldElement);

					// Set location after pasting into a diagram (cut / copy and paste)
					if (Buffer.IsCopied)
					{
						// Move the new node below the old
						SetElementLocation(newEntity);
					} // end of IsCopied

					// Show paste as shortcut
					if (!Buffer.IsCopied)
					{
						CreateShortcuts(newEntity, oldEntity);
					} // end of IsCopied

					// Facility for paste graph comment
					Hashtable childEntitiesPasted = new Hashtable();
					// Only a reference element carries the diagram comments drawn inside it, so
					// this step is skipped when the subject is the entity itself. Every id it
					// pastes is recorded in childEntitiesPasted so the later child pass does not
					// paste it a second time.
					if(ReferenceElementType == oldElement.getElementType())
					{	
						PasteReferenceComments(newEntity,(Reference)oldElement, childEntitiesPasted);
					}
	
					// Paste child model elements
					PasteComments(newEntity, oldEntity, childEntitiesPasted);
				}
			}

			return bPastedSuccessfully;
		} // end of PasteNode
		
		/// <summary>
		/// CopyDesignProperies now gets the related desing object and passes this to the base CopyDesignProperies for further processing of the related design object.
		/// </summary>
		/// <param name="newEntity"></param>
		/// <param name="oldElement"></param>
		protected  void CopyDesignProperies(Entity newEntity, Element oldElement)
		{
			Reference oldReference = oldElement as Reference;
			Reference newReference  = NewReferenceCollection.FindReferenceForOrigin(newEntity);
			base.CopyDesignProperies(newReference, oldReference);
		}
		
		protected virtual bool ProcessChildNodes(Entity objParent, Entity objChild)
		{
			return true;
		}

		protected virtual bool ProcessChildLinks(Entity objParent, Entity objChild)
		{
			return true;
		}
		#endregion

		#region Private methods


		/// <summary>
		/// Facility to Paste the graph comments for the rectangular comments
		/// </summary>
		private void PasteReferenceComments(Entity newParent, Reference oldParent, Hashtable condition)
		{
			//Get relevant references
			ReferenceEnumeration referenceEnumeration = oldParent.references();
    
			while (referenceEnumeration.hasMoreElements())
			{
				Reference reference = referenceEnumeration.next();
				Entity entity = reference.getEntity();
				Entity parentEntity = oldParent.getEntity();

				// An origin id of -1 or less means this element has not been pasted yet; elements
				// already mapped by setCreatedId are skipped, which stops the same node being
				// pasted twice.
				if (Buffer.getOriginId(entity.getUniqueName().getID()) <= -1)
				{
					// An element is pasted unless it is a node refused by ProcessChildNodes or a
					// link refused by ProcessChildLinks; the defaults here accept both.
					if ((ProcessChildNodes(parentEntity, entity) || !IsNode(entity)) &&
						(ProcessChildLinks(parentEntity, entity) || !IsLink(entity)))
					{
						// Adds outgoing link id to buffer before pasting
						if (IsLink(entity))
							Buffer.addOutgoingLink(entity.getUniqueName().getID());

						int id = reference.getEntity().getUniqueName().getID();
						condition[id] = id;

						// Let clipboard handle paste.
						bool bPasted =ModelAccess.getInstance().getModelClipboard().Paste(
							newParent, reference, null);
		
						// Quit if paste not possible, stops loops when pasting bad model.
						if (!bPasted) return;
					}
				}
			}
		} // end of PasteReferenceComments
		

		private void PasteComments(Entity newParent, Entity oldParent, Hashtable condition)
		{
			//Get the child entities and references
			EntityEnumeration childEntities = oldParent.childEntities ();
    
			while( childEntities.hasMoreElements() )
			{
				Entity entity = childEntities.next();
				// Skips children already pasted through the reference pass, keyed by unique-name
				// id.
				if (condition.Contains(entity.getUniqueName().getID()))
					continue;

				if (Buffer.getOriginId(entity.getUniqueName().getID()) <= -1)
				{
					if ((ProcessChildNodes(oldParent, entity) || !IsNode(entity)) &&
						(ProcessChildLinks(oldParent, entity) || !IsLink(entity)))
					{
						// Adds outgoing link id to buffer before pasting
						if (IsLink(entity))
							Buffer.addOutgoingLink(entity.getUniqueName().getID());

						// Let clipboard handle paste.
						bool bPasted =ModelAccess.getInstance().getModelClipboard().Paste(
							newParent, entity, null);
			
						// Quit if paste not possible, stops loops when pasting bad model.
						if (!bPasted) return;
					}
				}
			}
		} // end of PasteComments

        #endregion

	} // end of DMPastePerformer
}
