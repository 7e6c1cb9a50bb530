using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.InternalAPI.Util;

namespace Elrevia.Together.Model3.Elements.Clipboard
{
	/// <summary>
	/// Summary description for ModelClipboard.
	/// </summary>
	internal class ModelClipboard : IModelClipboard
	{
		private IModelEx m_model	= null;

		/** "copy" flag */
		private bool copy		= false;
		/** tempopary holder of elements in clipboard */
		private Hashset hashids	= new Hashset();

		public ModelClipboard(IModelEx model)
		{
			m_model = model;
		}

		/// <summary>
		/// Empty flag. True if no one element in clipboard buffer exist or all elements deleted in UI.
		/// </summary>
		public bool IsEmpty
		{
			get
			{
				return GetContent().Length == 0;
			}
		}

		/// <summary>
		/// Copy mode flag. If true then latest element(s) added to the clipboard was added using "Copy" method.
		/// </summary>
		public bool IsCopied
		{
			get
			{
				return copy;
			}
		}

		/// <summary>
		/// Clear clipboard. This methox can be used termporary while performing "cut" or "copy" commands for a couple of elements.
		/// Like in Windows Explorer.
		/// </summary>
		public void Clear()
		{
			// Clearing runs through the command processor so it executes as a command, unlike the
			// direct ClearElements call used inside CutCommand.
			CommandProcessorAccess.CommandProcessor.ExecuteCommand(new ClearCommand(this));
		}

		/// <summary>
		/// Fetch clipboard's elements
		/// </summary>
		public Element[] GetContent()
		{
			var list = new ArrayList();

			Element element;
			// Iterates over a clone because ids of missing or deleted elements are removed from
			// hashids during the loop; removing from the set being enumerated would break the
			// enumeration.
			foreach (int id in hashids.Clone())
			{
				element = m_model.findElement(id);
				// Reading the content also prunes it, so IsEmpty, CanPaste and Paste never see
				// elements that were deleted after being added.
				if (element == null || element.isDeleted())
				{
					hashids.Remove(id);
				}
				else
				{
					list.Add(element);
				}
			}

			return (Element[])list.ToArray(typeof(Element));
		}

		/// <summary>
		/// Checks if specified element can be copied to the clipboard
		/// </summary>
		public bool CanCopy(Element element)
		{
			bool accepted = false;

			// check element
			accepted = m_model.Launcher.CanCopy(element);

			return accepted;
		}

		/// <summary>
		/// Checks if specified elements can be copied to the clipboard
		/// </summary>
		public bool CanCopy(Element[] elements)
		{
			bool accepted = false;

			if (elements != null && elements.Length > 0)
			{
				accepted = true;
				// Stops at the first element that is refused, so the result is true only when
				// every element is accepted; a null or empty array gives false.
				for (int i = 0; i < elements.Length && accepted != false; i++)
				{
					accepted = CanCopy(elements[i]);
				}
			}
			return accepted;
		}

		/// <summary>
		/// Copy operations are for UI copy-paste actions & for protection of original elements taking part of copy action 
		/// </summary>		
		public bool Copy(Element element)
		{
			bool copied = false;

			// clear content
			Clear();

			if (element != null)
			{
				// set copy mode
				copy = true;

				// copy element
				copied = AddForCopy(element);
			}

			return copied;
		}

		/// <summary>
		/// Copy operations are for UI copy-paste actions & for protection of original elements taking part of copy action
		/// </summary> 
		public bool Copy(Element[] elements)
		{
			bool copied = false;

			// clear clipboard
			Clear();

			// check elements
			if (elements != null && elements.Length > 0)
			{
				// set copy mode
				copy	= true;

				// copy array of elements
				copied	= true;
				// Adding stops at the first refused element, but the elements already added stay
				// in the clipboard and the copy flag stays true.
				for (int i = 0; i < elements.Length && copied != false; i++)
				{
					copied = AddForCopy(elements[i]);
				}
			}

			return copied;
		}

		/// <summary>
		/// Checks if specified element can be cut to the clipboard
		/// </summary>
		public bool CanCut(Element element)
		{
			bool accepted = false;

			// check element
			accepted = m_model.Launcher.CanCut(element);

			return accepted;
		}

		/// <summary>
		/// Checks if specified elements can be cut to the clipboard
		/// </summary>
		public bool CanCut(Element[] elements)
		{
			bool accepted = false;

			if (elements != null && elements.Length > 0)
			{
				accepted = true;
				for (int i = 0; i < elements.Length && accepted != false; i++)
				{
					accepted = CanCut(elements[i]);
				}
			}
			return accepted;
		}

		/// <summary>
		/// Cut operations are for UI copy-paste actions & for removal of element from one parent to another
		/// </summary>
		public bool Cut(Element element)
		{
			bool cut = false;

			// clear content
			Clear();

			if (element != null)
			{
				// cut element
				cut = AddForCut(element);
			}
				
			// Cut never sets copy to true, and the preceding Clear has reset it, so the content is
			// treated as a move on paste.
			return cut;
		}

		/// <summary>
		/// Cut operations are for UI copy-paste actions & for removal of element from one parent to another
		/// </summary>
		public bool Cut(Element[] elements)
		{
			CutCommand command = new CutCommand(elements, this);

			CommandProcessorAccess.CommandProcessor.ExecuteCommand(command);

			return command.Result;
		}

		/// <summary>
		/// Checks if elements in clipboard can be copied or moved to the specified (container,template) pair.
		/// </summary>
		public bool CanPaste(Entity container, Entity template)
		{
			bool canPaste = false;

			// The check uses hashids.Count before GetContent prunes it, so a clipboard holding
			// only deleted ids still gets past this test.
			if (container != null && hashids.Count > 0)
			{
				ICopyHelper helper = m_model.getCopyHelper();

				canPaste =	IsCopied ?
					helper.CanCopyTo(GetContent(), container, template) :
					helper.CanMoveTo(GetContent(), container, template);
			}
			
			return canPaste;
		}

		/// <summary>
		/// Paste elements(copy or move) to the specified (container,template) pair.
		/// </summary>
		public bool Paste(Entity container, Entity template)
		{
			bool pasted = false;

			if (container != null && hashids.Count > 0)
			{
				ICopyHelper helper = m_model.getCopyHelper();

				pasted =	IsCopied ?
					helper.CopyTo(GetContent(), container, template) :
					helper.MoveTo(GetContent(), container, template);
			}

			// clear if elments are cut
			if (pasted && !IsCopied)
			{
				Clear();
			}

			return pasted;
		}

		/// <summary>
		/// Checks which of content in clipboard can be shortcutted to the specified parent.
		/// </summary>
		public bool CanPasteShortcut(Entity container, Entity template)
		{
			bool canPaste = false;

			// A container that is itself marked as cut cannot receive shortcuts; the cast assumes
			// every container passed here is an Element.
			if (container != null && hashids.Count > 0 && !((Element)container).IsCut())
			{
				CopyHelper helper = m_model.getCopyHelper() as CopyHelper;

				canPaste = helper.CanPasteShortcut(GetContent(), container, template);
			}
			
			return canPaste;
		}

		/// <summary>
		/// Pastes specified shortcuts to the specified parent
		/// </summary>
		public bool PasteShortcut(Entity container, Entity template)
		{
			bool shortcut = false;

			if (container != null && hashids.Count > 0 && !((Element)container).IsCut())
			{
				CopyHelper helper = m_model.getCopyHelper() as CopyHelper;

				shortcut = helper.PasteShortcut(GetContent(), container, template);
			}

			// clear if elments are cut
			if (shortcut && !IsCopied)
			{
				ElementImpl element;
				foreach (Element each in GetContent())
				{
					element = each as ElementImpl;
					if (element.IsCut())
					{
						element.SetIsCut(false);
					}
					element.delete();
				}
				// clear clipboard
				hashids.Clear();
				// set flag
				copy = false;
			}

			return shortcut;
		}

		/// <summary>
		/// Unmarks every live cut element before emptying the set and resets copy mode; elements
		/// already deleted are not unmarked.
		/// </summary>
		private void ClearElements()
		{
			ElementImpl element;
			foreach(Element each in GetContent())
			{
				element = each as ElementImpl;
				if (element.IsCut())
				{
					element.SetIsCut(false);
				}
			}
			// clear clipboard
			hashids.Clear();
			// set flag
			copy = false;
		}

		private bool AddForCut(Element element)
		{
			bool cut = false;

			cut = m_model.Launcher.AcceptCut(element);
			if (cut)
			{
				// add element
				hashids.Add(element.getUniqueName().getID());

				// mark element
				ElementImpl target = GetEntity(element) as ElementImpl;
				if (target != null)
				{
					target.SetIsCut(true);
				}
			}

			return cut;
		}

		private bool AddForCopy(Element element)
		{
			bool copy = false;

			copy = m_model.Launcher.AcceptCopy(element);
			if (copy)
			{
				hashids.Add(element.getUniqueName().getID());
			}

			return copy;
		}  

		/// <summary>
		/// Fetch element's entity
		/// </summary>
		protected Entity GetEntity(Element element)
		{
			// A Reference resolves to the entity it points to; any other element is returned only
			// if it is itself an Entity, otherwise null.
			Entity entity = element is Reference ? (element as Reference).getEntity() as Entity : element as Entity;
			return entity;
		}


		/// <summary>
		/// Cut command
		/// </summary> 
		private class CutCommand : ICommand
		{
			private bool result = false;
			private Element[] elements;
			private ModelClipboard clipboard;

			public CutCommand(Element[] elements, ModelClipboard clipboard)
			{
				this.elements	= elements;
				this.clipboard	= clipboard;
			}

			/// <summary>
			/// Drops the previous content and cut marks first, then adds the elements in order
			/// until one is refused; a null or empty array leaves the clipboard empty with a false
			/// result.
			/// </summary>
			public void Execute()
			{
				bool cut = false;

				// clear clipboard
				clipboard.ClearElements();

				// cut array of elements
				if (elements != null && elements.Length > 0)
				{
					cut = true;
					for (int i = 0; i < elements.Length && cut != false; i++)
					{
						cut = clipboard.AddForCut(elements[i]);
					}
				}

				result = cut;
			}

			public bool Result
			{
				get { return result; }
			}
		}

		/// <summary>
		/// Clear clipboard command
		/// </summary>
		private class ClearCommand : ICommand
		{
			private ModelClipboard clipboard;

			public ClearCommand(ModelClipboard clipboard)
			{
				this.clipboard = clipboard;
			}

			public void Execute()
			{
				clipboard.ClearElements();
			}
		}
	}
}
