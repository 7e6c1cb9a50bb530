using System.Collections;

using Elrevia.Together.Core;
using Elrevia.Together.Core.Icons;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.ExtensionFW.Taskpad;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Language;
using Elrevia.Together.OpenAPI3.Instrumentation;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Extension.Tools;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
	/// <summary>
	/// Factory for creating DMPasteShortcutPerformer instances.
	/// </summary>
	public class DMPasteShortcutPerformerFactory : PerformerFactory
	{
		//***************************************************************
		// Implementation of the PerformerFactory interface.
		//***************************************************************

		public Performer createPerformer()
		{
			return new DMPasteShortcutPerformer();
		} // end of createPerformer
	} // end of DMPasteShortcutPerformerFactory

	/// <summary>
	/// Summary description for DMPasteShortcutPerformer.
	/// </summary>
	public class DMPasteShortcutPerformer : BasicPastePerformer
	{
		#region Constructor
		public DMPasteShortcutPerformer (): base()

		{
		} // end of DMPasteShortcutPerformer
		#endregion

		#region Protected methods

		protected override bool DoCanPaste()
		{
			bool bCanPaste = false;
			
			// Nothing can be pasted without a parent or when the clipboard is empty.
			if (Parent == null || Buffer.IsEmpty)
				return false;

			// Iterate over all top level elements in the clipboard
			for (int i = 0; i < Buffer.RootElementCount; i++)
			{
				// Get the top level clipboard item at the specified index
				IModelClipboardItem clipboardItem = Buffer.getRootAt(i);

				// Find the top level model element associated with the
				// clipboard item.
				Element rootElement = ModelAccess.getInstance().findElement(clipboardItem.ElementId);

				// Every root item must pass; the first failure ends the loop and leaves the result
				// false.
				bCanPaste = CanPaste(rootElement);
				if (!bCanPaste)
				{
					// All of the elements in the clipboard must be pastable for CanPaste to return true
					break;
				}
			}							// end for to process all top level elements in the clipboard
			return bCanPaste;
		} // end of DoCanPaste

		protected override bool DoPaste()
		{
			bool bPastedSuccessfully = false;
			
			int elementCount = Buffer.RootElementCount;
			// Iterate over all top level elements in the clipboard
			for (int i = 0; i < elementCount; i++)
			{
				// Get the top level clipboard item at the specified index
				IModelClipboardItem clipboardItem = Buffer.getRootAt(i);

				// Find the top level model element associated with the
				// clipboard item.
				Element rootElement = ModelAccess.getInstance().findElement(clipboardItem.ElementId);

				// Get the associated model element
				Entity oldParticipant = GetEntity(rootElement);

				// Create a new reference
				Reference newRef = ModelAccess.getInstance().createReferenceTemplate();
				// Marks the new reference as a shortcut rather than a real model element; CanPaste
				// uses the same template so the check and the paste agree.
				newRef.setPropertyValue("Shortcut", bool.TrueString);

				// Append reference to the parent
				ReferenceCollection refParent = Parent as ReferenceCollection;
				// Only a reference collection parent can hold shortcuts; for any other parent this
				// item fails and the loop stops.
				if (refParent != null && oldParticipant != null)
				{
					Reference newParticipant = refParent.addReference(oldParticipant, newRef);
					if (newParticipant != null)
					{
						Reference oldReference = GetShortcut(rootElement);
						CopyDesignProperies(newParticipant, oldReference, true);

						// Set the location
						SetElementLocation(newParticipant);
						
						bPastedSuccessfully = true;
					} // end of newReference is not null:
				} // end of not null tests of reference parents and participant

				// The result reflects only the last item handled; items pasted before a failure
				// stay in place while the call returns false.
				if (!bPastedSuccessfully)
				{
					// All of the elements in the clipboard must be pastable for CanPaste to return true
					break;
				}
			}							// end for to process all top level elements in the clipboard
			return bPastedSuccessfully;
		} // end of DoPaste
		#endregion

		#region Private methods

		/// <summary>
		/// Test whether paste shortcut is possible
		/// </summary>
		/// <param name="elm">Element must exist for paste to be allowed</param>
		/// <returns>true if this element can be pasted</returns>
		private bool CanPaste(Element elm)
		{
			bool bResult = false;
			if (elm != null)
			{
				// Cut elements may only be pasted as shortcuts if they are already shortcuts;
				// copied elements are always eligible.
				if (Buffer.IsCopied || IsShortcut(elm))
				{
					// Create a new reference
					Reference newRef = ModelAccess.getInstance().createReferenceTemplate();
					newRef.setPropertyValue("Shortcut", bool.TrueString);

					// Get the associated model element
					Entity newChild = GetEntity(elm);

					// Append reference to the parent
					ReferenceCollection refParent = Parent as ReferenceCollection;
					if (refParent != null && newChild != null)
					{
						bResult = refParent.canAddReference(newChild, newRef);
					}
				}
			}
			return bResult;
		} // end of CanPaste

		
		private Reference GetShortcut(Element elem)
		{
			// When no reference came with the element, the first reference to it that is not
			// itself a shortcut is used as the source of its design properties.
			Reference reference = GetReference(elem);
			if (reference == null)
			{
				Entity childEntity = elem as Entity;
				ReferenceEnumeration referenceEnumeration =
					ModelSearchHelper.GetReferencesByOrigin(childEntity);
				while(referenceEnumeration.hasMoreElements())
				{
					Reference candidateReference = referenceEnumeration.next();
					if (!bool.TrueString.Equals(candidateReference.getPropertyValue("Shortcut")))
					{
						reference = candidateReference;
						break;
					}
				}
			}
			return reference;
		} // end of GetShortcut

		private void CopyDesignProperies(Reference newReference, Reference oldReference,
			bool copyChildShortcuts)
		{
			// Nothing is copied unless both references exist, e.g. when GetShortcut finds no
			// suitable reference.
			if (newReference != null && oldReference != null)
			{
				CopyDesignProperies(newReference, oldReference);
				if (copyChildShortcuts)
				{
					// Old child references are keyed by entity id so each new child can find the
					// old one for the same entity. A new child with no match gets null, and the
					// two-argument copy is called with it.
					Hashtable mapping = new Hashtable();
					ReferenceEnumeration oldChildren = oldReference.references();
					while(oldChildren.hasMoreElements())
					{
						Reference oldChild = oldChildren.next();
						mapping[oldChild.getEntity().getUniqueName().getID()] = oldChild;
					}
    
					ReferenceEnumeration newChildren = newReference.references();
					while(newChildren.hasMoreElements())
					{
						Reference newChild = newChildren.next();
						Reference oldChild = mapping[newChild.getEntity().getUniqueName().getID()] as Reference;
						CopyDesignProperies(newChild, oldChild);
					}
				}
			}
		}
		#endregion
	} // end of DMPasteShortcutPerformer
} // end of namespace Elrevia.Together.ModelBasics.BasicPerformers
