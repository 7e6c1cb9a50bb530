/*
 * Turns SCI model change batches into model notifications. SetModel subscribes OnChanged to the
 * SCI model's Changed event and stores the model; Release unsubscribes and clears it, after which
 * OnChanged ignores batches. Each batch either triggers a bulk-change notification or gathers,
 * through ProcessDelta, the model elements that need refreshing into one DeltaSourceImpl sent as a
 * delta notification.
 */
using System.Collections;

using Elrevia.SCI;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.Model3.Elements.ExternalUpdate;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.OpenAPI3.Model.Utils.FQName;

namespace Elrevia.Together.Model3.scihelper
{
	public class SciChangeProcessor
	{
		#region Fields

		private SciChangeHandler        changeHandler;

		private Elrevia.Together.OpenAPI3.Model.Elements.Model model = null;

		#endregion

		#region Constructor

		public SciChangeProcessor()
		{
		}

		#endregion

		#region Public Operations

		public void SetModel(Elrevia.Together.OpenAPI3.Model.Elements.Model model)
		{
		    // Each call creates and subscribes a fresh handler; Release removes only the handler
		    // stored by the latest call.
		    changeHandler = new SciChangeHandler( OnChanged );
			SciModelAccess.Model.Changed += changeHandler;
			this.model = model;
		}

		/// <summary>
		/// True before SetModel and after Release.
		/// </summary>
		public bool IsUninitialized()
		{
			return this.model == null;
		}

		public void Release()
		{
			SciModelAccess.Model.Changed -= changeHandler;
			this.model = null;
		}

		/// <summary>
		/// Asks the SCI model to fire its change event; does nothing before SetModel or after
		/// Release.
		/// </summary>
		public void RequestSciDeltaEvent()
		{
			if (IsUninitialized() == false)
			{
				SciModelAccess.Model.FireChangeEvent();
			}
		}

		#endregion

		#region Private Operations

		/// <summary>
		/// Projects joined, disjoined or reconciled with a delta feed ProcessDelta; the same kinds
		/// without a delta, and Initializing, send a bulk-change notification at once, possibly
		/// several per batch. Other change kinds are ignored.
		/// </summary>
		private void OnChanged( System.Collections.IEnumerable changes )
		{
			if (this.model == null)
			{
				return;
			}

			IEnumerator enumerator = null;

			if (changes != null)
			{
				enumerator = changes.GetEnumerator();
			}
			else
			{
				return;				
			}

			if (enumerator == null)
			{
				return;
			}

			DeltaSourceImpl deltaSource = new DeltaSourceImpl();

			// Records that a bulk notification went out.
			bool flag = false;

			while (enumerator.MoveNext())
			{
				SciProjectChange current = (SciProjectChange)enumerator.Current;
				switch (current.Kind)
				{
					case SciChangeKind.Joined:
					case SciChangeKind.Disjoined:
					case SciChangeKind.Reconciled:
						if (current.Delta != null)
						{
							ProcessDelta(current.Delta, deltaSource);
						}
						else
						{
							flag = true;
							FireChangeEvent();							
						}
						break;
                    case SciChangeKind.Initializing:
						flag = true;
						FireChangeEvent();
						break;
					
				}
			}

			// The gathered delta is sent only when no bulk event went out and it holds an id; a
			// batch with a reconciled project carrying a delta and an initializing project sends
			// one bulk event and no delta.
			if (flag == false && deltaSource.IsEmpty() == false)
			{
				FireElementsChangeEvent(deltaSource);
			}
		}

		private void FireChangeEvent()
		{
			// Carries no payload, only the category, message and sender name.
			TgEvent objEvent = new TgEvent
				(
				TgEventOpenAPIConstants.SYSTEMCATEGORY, 
				TgEventOpenAPIConstants.SYS_BULKCHANGE,
				null,
				"SciChangeProcessor"
				);
			NotificationControllerAccess.GetInstance().SendNotification(objEvent);
		}

		private void FireElementsChangeEvent(DeltaSource deltaSource)
		{
			TgEvent objEvent = new TgEvent
				(
				TgEventOpenAPIConstants.SYSTEMCATEGORY, 
				TgEventOpenAPIConstants.SYS_DELTA,
				deltaSource,
				"SciChangeProcessor"
				);
			NotificationControllerAccess.GetInstance().SendNotification(objEvent);
		}

		/// <summary>
		/// For changed, added and deleted SCI elements this marks, through deltaSource.Changed, the
		/// model element to refresh, usually the container, so the added and deleted id lists stay
		/// empty for deltas built here.
		/// </summary>
		private void ProcessDelta(SciDelta sciDelta, DeltaSourceImpl deltaSource)
		{			

			// Changed element
			IEnumerator sciElementEnumerator = sciDelta.Changed(SciDeltaObjectKind.Any).GetEnumerator();
			
			while (sciElementEnumerator.MoveNext())
			{
				SciElement changedSciElement = (SciElement) sciElementEnumerator.Current;

				if (changedSciElement.Deleted == true)
				{
					continue;
				}				

				Element updatedModelElement = null;

				// Changed members:
				// Returns parent class for updating purposes
				if (changedSciElement is SciMember)
				{
					updatedModelElement = SciHelperAccess.SciHelper.FindModelNode(( (SciMember) changedSciElement).ContainingClass);
				}
				else if (changedSciElement is SciClass)
				{
					// Coordinate update problem
					// Update position only if parent has changed
					if (changedSciElement.Kind == SciElementKind.Class || changedSciElement.Kind == SciElementKind.Annotation || changedSciElement.Kind == SciElementKind.Enumeration)
					{
						// Classes, annotations and enumerations refresh their container: the
						// containing class or, for a top-level type, the containing namespace,
						// found by uin when no node is bound. Other SciClass kinds refresh their
						// own node.
						SciElement changedSciElementParent = ((SciClass) changedSciElement).ContainingClass;
						if (changedSciElementParent == null)
						{
							changedSciElementParent = ((SciClass) changedSciElement).ContainingNamespace;
						}
						updatedModelElement = SciHelperAccess.SciHelper.FindModelNode(changedSciElementParent);
						if (updatedModelElement == null)
						{
							updatedModelElement = ModelAccess.getInstance().findElement(SciHelperAccess.SciHelper.getUin(changedSciElementParent));
						}
					}
					else
					{
						updatedModelElement = SciHelperAccess.SciHelper.FindModelNode(changedSciElement);
					}
				}
				else
				{
					updatedModelElement = SciHelperAccess.SciHelper.FindModelNode(changedSciElement);
				}

				// A null result is ignored by DeltaSourceImpl.
				deltaSource.Changed(updatedModelElement);
			}
			
			sciElementEnumerator = sciDelta.Added(SciDeltaObjectKind.Any).GetEnumerator();
			
			while (sciElementEnumerator.MoveNext())
			{
				SciElement addedSciElement = (SciElement) sciElementEnumerator.Current;
				
				if (addedSciElement.Deleted == true)
				{
					continue;
				}

				// Added SCI elements with no model node yet mark their parent; one that already
				// has a node is reported only when it is a hierarchy root, by marking that node's
				// parent.
				Element addedModelElement = SciHelperAccess.SciHelper.FindModelNode(addedSciElement);

				// New added element
				if (addedModelElement == null)
				{
					// Namespace
					if (addedSciElement is SciNamespace)
					{
						Element parentModelElement = SciHelperAccess.SciHelper.FindModelNode(((SciNamespace) addedSciElement).ParentNamespace());
						deltaSource.Changed(parentModelElement);
					}
						//Classes, Interfaces, Enumerations, Annotations
						// CLASS: check if its declared in class (Inner class) or just in namespace
					else if (addedSciElement is SciClass)
					{
						if (((SciClass) addedSciElement).ContainingClass != null)
						{
							Element parentModelElement = SciHelperAccess.SciHelper.FindModelNode(((SciClass) addedSciElement).ContainingClass);

							deltaSource.Changed(parentModelElement);

						}
						else
						{							
							Element parentModelElement = SciHelperAccess.SciHelper.FindModelNode(((SciClass) addedSciElement).ContainingNamespace);

							deltaSource.Changed(parentModelElement);
						}
					}
						//Members
					else if (addedSciElement is SciMember)
					{
						SciObject containingClass = ((SciMember) addedSciElement).ContainingClass;

						Element parentModelElement = SciHelperAccess.SciHelper.FindModelNode(containingClass);
						deltaSource.Changed(parentModelElement);

					}
						//Inheritance
					else if (addedSciElement is SciInheritance)
					{
						// New inheritance refreshes the inheriting class.
						SciClass inheritor = ((SciInheritance) addedSciElement).Inheritor;
						Element  parentModelElement = SciHelperAccess.SciHelper.FindModelNode(inheritor);
						deltaSource.Changed(parentModelElement);
					}
				}
				else if (addedSciElement.Kind == SciElementKind.HierarchyRoot)
				{
					deltaSource.Changed( addedModelElement.getParent () );
				}
				
			}
			
			sciElementEnumerator = sciDelta.Deleted(SciDeltaObjectKind.Any).GetEnumerator();

			while (sciElementEnumerator.MoveNext())
			{
				SciElement deletedSciElement = (SciElement) sciElementEnumerator.Current;

				// A deleted SCI element marks its model parent, unless it never had a model node
				// or that node is already marked deleted.
				Element deletedModelElement = SciHelperAccess.SciHelper.FindModelNode(deletedSciElement);

				if (deletedModelElement == null)
				{
					// Removed element has no correspondent elements in the model
					continue;
				}
				if (deletedModelElement.isDeleted())
				{
					continue;
				}

				deltaSource.Changed(deletedModelElement.getParent());

			}
		}

		#endregion


	}
}
