/*
 * Implements a performer that places a reference's diagram element inside the diagram or element
 * that holds its parent. The check action allows creation when both an origin and a collection are
 * given. For shortcut templates it also requires that the origin is not yet in the collection and
 * sits directly under a package, project or diagram. DoCreate finds or creates the element and
 * keeps it in a field. DoAfterPerform later assigns the model ID to that element, so both must run
 * on the same instance in that order.
 */
using System;
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils.Filing;
namespace Elrevia.Together.ModelBasics.BasicPerformers
{
	/// <summary>Default implementation of reference creation</summary>
	public class BasicRefCreatePerformer : BasicPerformer
	{
		/// <summary>
		/// Holds the element found or created by the latest DoCreate until DoAfterPerform gives it
		/// its ID.
		/// </summary>
		private IDSElement m_objDSModelOne = null;
		public BasicRefCreatePerformer() : base()
		{
		}//BasicRefCreatePerformer
		protected override void
				DoPerform(int nAction)
		{
			switch (nAction)
			{
			case PerformerInput.CAN_PERFORM:
				PerformCanCreate();//CanPerform
				break;
			case PerformerInput.DO_PERFORM:
				PerformCreate();//DoPerform
				break;
			}//switch
		}//doPerform
		protected Reference InputReference
		{
			get
			{
				return (PerformerInput.getData
								(PerformerInput.REFERENCE_ARGUMENT) as Reference);
			}//get
		}//InputReference
		protected ReferenceCollection InputRefCollection
		{
			get
			{
				return (PerformerInput.getData
								(PerformerInput.REF_COLLECTION_ARGUMENT) as ReferenceCollection);
			}//get
		}//InputRefCollection
		protected PropertyMap InputTemplate
		{
			get
			{
				return (PerformerInput.getData
								(PerformerInput.TEMPLATE_ARGUMENT) as PropertyMap);
			}//get
		}//InputTemplate
		protected Entity InputOrigin
		{
			get
			{
				return (PerformerInput.getData
								(PerformerInput.CREATION_ORIGIN_ARGUMENT) as Entity);
			}//get
		}//InputOrigin
		protected virtual void
				DoCreate(Reference objReference, ReferenceCollection objRefCollection
				, PropertyMap template)
		{
			// The parent element is first looked up by the parent reference's ID. An ID of -1, or
			// a miss, falls back to a lookup by the collection's uid.
			IDSElement parentDSModelOne = null;
			int parentId = objReference.getParentReference().getUniqueName().getID();
			if (parentId != -1)
			{
				//find parent ds element
				parentDSModelOne = DSDiagramStorageAccess.getInstance().DSModelCache.FindById(parentId);
			}//if
			String collectionUid;
			if (parentDSModelOne == null)
			{
				//или проверить родительскую диаграмм 
				collectionUid = DSUtils.getUid(objRefCollection.getUniqueName().getUin());
				parentDSModelOne = FindDSElementByFQName(collectionUid);
			}//if
			String uid = DSUtils.getUid(objReference.getUniqueName().getUin());
			// An existing element is searched only among the parent's direct children, matched by
			// the reference's uid.
			IDSElement dsShapeOne = FindFirstLevelDSElement
					(parentDSModelOne, uid);
			m_objDSModelOne = dsShapeOne;
			// A resolved element whose ID differs from the reference's is stale when the model has
			// no live element with that ID. It is then deleted so a fresh one is created below.
			if ((dsShapeOne != null) && (dsShapeOne.IsResolved) &&
					(dsShapeOne.Id != objReference.getUniqueName().getID()))
			{
				//проверить - есть ли ссылка на элемент
				Element oo = objReference.getModel().findElement(dsShapeOne.Id);
				if ((oo == null) || (oo.isDeleted()))
				{
					//нет еще ссылки 
					dsShapeOne.Delete();
					dsShapeOne = null;
					m_objDSModelOne = null;
				}//if
			}//if

			// Nothing is created without a parent element. Under a diagram the new element is
			// top-level; under any other element it is made in that element's diagram, with the
			// element as its container.
			if ((dsShapeOne == null) && (parentDSModelOne != null))
			{
				//!!! объект должен создаваться в контейнере
				String sName = uid;
				if (parentDSModelOne is IDSDiagram)
				{
					dsShapeOne = (parentDSModelOne as IDSDiagram).CreateElement(null, null, sName);
				}//if
				else 
				{ 
					dsShapeOne = parentDSModelOne.Diagram.CreateElement(parentDSModelOne as IDSDiagramElement, null, sName);
				}//else

				// The new element is flagged as a reference and remembered before AfterDoCreate
				// adjusts it.
				if (dsShapeOne != null)
				{
					//let's  show, that is is reference
					dsShapeOne.IsReference = true;
					m_objDSModelOne = dsShapeOne;
					AfterDoCreate(objReference, objRefCollection, dsShapeOne, template);
				}//if
			}//if
		}//doCreate
		/// <summary>
		/// When the template holds a Shortcut property, marks the element as a shortcut and stores
		/// the entity's UIN as its ElementFQN property.
		/// </summary>
		protected virtual void
				AfterDoCreate(Reference objReference, ReferenceCollection objRefCollection
				, IDSElement objNewDSElement, PropertyMap template)
		{
			if (template != null)
			{
				if (template.hasProperty("Shortcut"))
				{
					objNewDSElement.IsShortcut = true;
					objNewDSElement.setProperty("ElementFQN", objReference.getEntity().getUniqueName().getUin());
				}//if
			}//if
		}//AfterDoCreate
		protected override void
				DoAfterPerform(UniqueName objUniqueName, int nId)
		{
			// A null name or a negative ID means nothing was created; in that case the remembered
			// element is left as it is.
			if ((objUniqueName == null) || (nId < 0))
			{
				return; //не создается
			}//if
			DSDiagramStorageAccess objDSAccess = DSDiagramStorageAccess.getInstance();
			IDSElement objIDSElement = m_objDSModelOne;
			if (objIDSElement != null)
			{
				objIDSElement.setId(nId);
			}//if
			// The field is cleared so a later call does not reassign the same element.
			m_objDSModelOne = null;
		}//DoAfterPerform
		protected virtual bool
				DoCanCreate(Entity objOrigin, ReferenceCollection objRefCollection
				, PropertyMap template)
		{
			bool bCreate = false;
			if (objOrigin != null && objRefCollection != null)
			{
				if ((template != null) && template.hasProperty("Shortcut"))
				{
					bCreate = ((!hasElement(objOrigin, objRefCollection)) && isValidForShortcut(objOrigin));
				}//if
				else
				{//обоих случаев
					// Without a shortcut template, any non-null origin and collection pair is
					// accepted.
					bCreate = true;
				}//else
			}//if
			return bCreate;
		}//doCanCreate
		private void PerformCreate()
		{
			DoCreate(InputReference, InputRefCollection, InputTemplate);
		}//doPerform
		private void PerformCanCreate()
		{
			PerformerOutput.AsObject = DoCanCreate(InputOrigin,
				InputRefCollection, InputTemplate);
		}//canPerform
		/// <summary>
		/// Returns true when any reference in the collection points to an entity with the same ID
		/// as the given one, stopping at the first match.
		/// </summary>
		private bool hasElement(Entity newEntity
				, ReferenceCollection objRefCollection)
		{
			bool alreadyContains = false;
			ReferenceEnumeration refEnum = objRefCollection.references();
			while (refEnum.hasMoreElements())
			{
				Reference ref1 = refEnum.next();
				if (ref1.getEntity().getUniqueName().getID()
						== newEntity.getUniqueName().getID())
				{
					alreadyContains = true;
					break;
				}//if
			}//foreach collection -
			return alreadyContains;
		}//hasElement
		/// <summary>
		/// Returns false for a Project origin and for diagram or link metaclasses. Otherwise it
		/// returns true only when the parent is a package, a project or of diagram category, and
		/// false when there is no parent.
		/// </summary>
		private bool isValidForShortcut(Entity origin)
		{
			bool canBeAdded = false;
			String metaclass = origin.getUniqueName().getMetaclass();
			if (!"Project".Equals(metaclass))
			{
				Elrevia.Together.OpenAPI3.Model.Elements.MetaInfo metaInfo =
					Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().getMetaInfo(metaclass);
				if (
					(!(Elrevia.Together.OpenAPI3.Model.Elements.MetaCategory.CATEGORY_DIAGRAM.
						Equals(metaInfo.TheMetaCategory)))
					&&
					(!(Elrevia.Together.OpenAPI3.Model.Elements.MetaCategory.CATEGORY_LINK.
						Equals(metaInfo.TheMetaCategory)))
					)
				{
					Entity theTop = origin.getParent();
					if (theTop != null)
					{
						String metaClass = theTop.getUniqueName().getMetaclass();
						if (Elrevia.Together.OpenAPI3.Model.Elements.Metaclass.IsPackage(metaClass) ||
								Elrevia.Together.OpenAPI3.Model.Elements.Metaclass.IsProject(metaClass))
						{
							//if package or project - then TRUE
							canBeAdded = true;
						}//if
						else
						{
							Elrevia.Together.OpenAPI3.Model.Elements.MetaInfo localMeta =
								Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().getMetaInfo(metaClass);
							if (Elrevia.Together.OpenAPI3.Model.Elements.MetaCategory.CATEGORY_DIAGRAM.
									Equals(localMeta.TheMetaCategory))
							{
								canBeAdded = true;
							}
						}//else
					}//if null
				}//if null 
			}//if not project
			return canBeAdded;
		}//isValidForShortcut
	}//BasicRefCreatePerformer
}//namespace Elrevia.Together.ModelBasics.BasicPerformers
