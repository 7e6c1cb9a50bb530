/*
 * Deletes the selected model elements, asking for confirmation per element when the
 * General.DeleteConfirmation option is on. IsApplicable and CanApply gate the action by read-only
 * modeling, use area and each underlying entity's canDelete, while GetUIDescriptor sets the
 * shortcut code from the subjects' Shortcut property. Apply walks the subjects, resolves
 * references to their entities through GetEntity, asks the IDE service to check out the project
 * for code types, and collects the entities the user accepts. It then hands them to DeleteElement,
 * which deletes each one and handles source-code association links separately.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Actions.Utils;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.ServiceProvider;

namespace Elrevia.Together.Actions.Standard
{
	/// <summary>
	/// Action for deletion of ModelElements from the model.
	/// </summary>
	internal class DeleteAction : BaseAction
	{
		/// <param name="initializer"> See AbstractAction(ActionInitializer intializer). </param>
		public DeleteAction( AbstractAction.ActionInitializer initializer ) : 
			base( initializer, true )
		{
		}

		/// <returns> Current UIDescriptor for concrete context. </returns>
		public override IActionUIDescriptor GetUIDescriptor( IActionContext context )
		{
			ActionUIDescriptor aUI = base.GetUIDescriptor(context) as ActionUIDescriptor;
			if(null != aUI)
			{
				// Set the "Del" key as the shortcut code
				// only if some subject is not a shortcut.
				int shortcutCode = this.canDeleteByCondition(context)? 46: 0; 
				aUI.SetShortcutCode(shortcutCode);
			}
			return aUI;
		}
		
		// Overridden.
		public override bool IsApplicable( IActionContext context )
		{
			// First, check if the action can apply if modeling is read only.
			if( IdeCoreAccess.IsModelingReadonly.IsReadOnly )
			{
				if( !this.isApplicableReadOnlyModeling(context.Subject) )
				{
					return false;
				}
			}

			bool bIsApplicable = false;
		
			if(base.IsApplicable(context))
			{
				bIsApplicable = true;
		
				if(ActionUseArea.DIAGRAM == context.UseArea)
				{
					// In the diagram use area, a subject whose metaclass belongs to
					// Category_Diagram makes the action not applicable.
					MetaInfo subjectInfo = ModelAccess.getInstance().getMetaInfo(context.SubjectMetaclass);
					if("Category_Diagram" == subjectInfo.TheMetaCategory)
					{
						bIsApplicable = false;
					}
				} // end if context-use-area = diagram
			} // end if superAction.isApplicable

			return bIsApplicable;
		}

		// Overridden.
		public override bool CanApply( IActionContext context )
		{
			// First, check if the action can apply if modeling is read only.
			if( IdeCoreAccess.IsModelingReadonly.IsReadOnly )
			{
				if( !this.isApplicableReadOnlyModeling(context.Subject) )
				{
					return false;
				}
			}

			bool bCanApply = false;
			// With no subjects the result stays false. Otherwise every resolved entity must report
			// canDelete, and the loop stops at the first one that does not. Subjects that resolve
			// to no entity are skipped without changing the result.
			if(context.SubjectCount > 0)
			{
				bCanApply = true;
				IElementEnumerator subjects = context.GetSubjects();
				while(subjects.MoveNext() && bCanApply != false)
				{
					Element currentElement = this.GetEntity(subjects.CurrentElement);
					if(null != currentElement)
					{
						bCanApply = currentElement.canDelete();
					}
				} // End while
			}
			return bCanApply;
		}

		// Overridden.
		public override bool Apply( IActionContext context )
		{
			bool bWasApplied = false;
		
			IConfigLevel globalConfig = ConfigAccess.getInstance().getDefaultLevel();
			IConfigOption confirmDeletion = 
				globalConfig.getOption("General.DeleteConfirmation");

			// Show dialog if one or more elements can be deleted.
			bool isSeveralSubjects = context.SubjectCount > 1;
			// Cancel sets isAllNotDeleted, which ends the loop. Yes sets isDeleteAll from the
			// dialog, and later elements then skip the dialog and go through the else branch.
			bool isAllNotDeleted = false;
			bool isDeleteAll = false;
			ArrayList entityList = new ArrayList();
			IElementEnumerator subjects = context.GetSubjects();
			while(subjects.MoveNext() && isAllNotDeleted != true)
			{
				Element currentElement = this.GetEntity(subjects.CurrentElement);
				if(null != currentElement)
				{
					// The dialog appears only when the option exists and is true, the element's
					// kind is in canbedeleted's list, and Delete All has not been chosen. The
					// project must also be checked out first; if checkout fails, the element is
					// skipped without a dialog.
					if((null != confirmDeletion) && confirmDeletion.ValueAsBoolean
						&& this.canbedeleted(currentElement) && isDeleteAll != true)			
					{
						if(this.becheckedoutbeforedeletion(currentElement))
						{
							DeleteConfirmationDlg dlg = 
								new DeleteConfirmationDlg(
								currentElement,isSeveralSubjects);
							dlg.ShowDialog();
							DialogResult responce = dlg.DialogResult;
						
							switch (responce)
							{
								case DialogResult.Yes:
								{
									isDeleteAll = dlg.DeleteAll;
									entityList.Add(this.GetEntity(currentElement));
									// The option is reset from dlg.b() and re-read on the next
									// subject, so this can change whether later elements in the
									// same loop are confirmed.
									confirmDeletion.SetValue(dlg.b());
									break;
								}
							
								// No leaves this element out and moves on to the next subject.
								case DialogResult.No:
								{
									break;
								}
							
								case DialogResult.Cancel:
								{
									isAllNotDeleted = true;
									break;
								}
							
							} // End switch.
						} // if not checked out
					} // If !confirmDeletion
					else
					{
						// Without a dialog, an element is still collected only if its checkout,
						// where one is required, succeeds.
						if(this.becheckedoutbeforedeletion(currentElement))
						{
							entityList.Add(this.GetEntity(currentElement));
						}
					}
				} // if not null
			} // End subject wile.

			// Entities accepted before a Cancel are still deleted here, since Cancel only stops
			// the loop.
			if(entityList.Count > 0)
			{
				this.DeleteElement(entityList);
			}
			
			// bWasApplied is not assigned after initialisation, so Apply returns false whether or
			// not anything was deleted.
			return bWasApplied;
		} // End Apply.

		/// <summary>
		/// Do deletion or related actions.
		/// </summary>
		/// <param name="anElementList">List of Elements to be deleted.</param>
		private void DeleteElement(IList anElementList) // with entities
		{
			IEnumerator enumerator = ((IEnumerable)anElementList).GetEnumerator();
			while(enumerator.MoveNext())
			{
				Entity entity = enumerator.Current as Entity;

				// This case covers an association link whose source element has $isSourceCode
				// equal to bool.TrueString. If the source holds a non-blank Associates value, only
				// that value is cleared and the link itself is not deleted; otherwise the source
				// is deleted and then the link.
				if("Association Link" == entity.getUniqueName().getMetaclass()
					&& (null != (entity as Link).Source)
					&& bool.TrueString == (entity as Link).Source.getPropertyValue("$isSourceCode"))
				{
					string sValue = (entity as Link).Source.getPropertyValue("Associates");
					if(null != sValue && sValue.Trim().Length > 0)
					{
						(entity as Link).Source.setPropertyValue("Associates", null);
						continue;
					}
					(entity as Link).Source.delete();
				}
				entity.delete();
			}
		}

		private bool becheckedoutbeforedeletion(Element e)
		{
			bool bWasCheckedOut = true;
			// Reference collections and the listed code-type metaclasses need the IDE service to
			// check out their project, and its answer decides whether deletion goes on. Every
			// other element passes with true.
			if(e is ReferenceCollection)
			{
				IIdeService service = 
					ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
				bWasCheckedOut = service.CheckOutProjectFor(e);
			}
			else
			{
				string metaclassName = 
					e.getUniqueName().getMetaclass();

				switch(metaclassName)
				{
					case "Class":
					case "Interface":
					case "Package":
					case "Struct":
					case "Enum":
					case "Delegate":
					case "Module":
					{
						IIdeService service = ServiceProvider.Instance.GetService(
							typeof(IIdeService)) as IIdeService;
						bWasCheckedOut = service.CheckOutProjectFor(e);
						break;
					}

					default:
						break;

				}
			}
			return bWasCheckedOut;
		}
	
		private bool canDeleteByCondition(IActionContext context)
		{
			// Becomes true once any subject lacks Shortcut equal to True. With no subjects, or
			// only shortcuts, the result is false and GetUIDescriptor sets code 0.
			bool bCanDelete = false;
		
			IElementEnumerator subjects = context.GetSubjects();
			while(subjects.MoveNext())
			{
				if(!bool.TrueString.Equals(subjects.CurrentElement.getPropertyValue("Shortcut")))
				{
					bCanDelete = true;
				}
			}
		
			return bCanDelete;
		}
		
		private bool canbedeleted(Element e)
		{
			bool b = false;
		
			// Decides which elements get the confirmation dialog. EcoClass and EcoPackage are
			// listed here but not in becheckedoutbeforedeletion, so they are confirmed without a
			// checkout.
			if(e is ReferenceCollection)
			{
				b = true;
			}
			else
			{
				string currMetaClass = e.getUniqueName().getMetaclass();
				switch(currMetaClass)
				{
					case "Class":
					case "Interface":
					case "Package":
					case "Struct":
					case "Enum":
					case "Delegate":
					case "Module":
					case "EcoClass":
					case "EcoPackage":
					{
						b = true;
						break;
					}

					default:
						break;
				}
			}

			return b;
		}
		
	} //End Class.
}
