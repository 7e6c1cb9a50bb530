using System;

using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Undo;

namespace Elrevia.Together.InternalAPI.Util.Undo 
{
    /// <summary>
    /// This class provides some commands to work with undo command.
    /// </summary>
	public sealed class UndoUtils 
	{
		private UndoUtils()
		{
		}

        /// <summary>
        /// Enables an undo command for 'Copy'.
        /// </summary>
		public static void CopyElements(Element[] elements, Entity container, Entity template) 
		{
             // The command is handed to the command processor, which runs Execute.
             CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(new CopyCommand(elements, container, template));
        }

        /// <summary>
        /// Enables an undo command for 'Move'.
        /// </summary>
		public static void MoveElements(Element[] elements, Entity container, Entity template) 
		{
			CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(new MoveCommand(elements, container, template));
		}

        /// <summary>
        /// Enables an undo command for 'Paste as Shortcut'.
        /// </summary>
        public static void PasteShortcuts(Element[] elements, Entity container, Entity template) 
		{
			CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(new PasteShortcutCommand(elements, container, template));
		}		

		private class CopyCommand : IUndoableCommand 
		{
			private Entity _container;
			private Entity _template;
			private Element[] _elements;
			private string _description;
			/// <summary>
			/// No undo context is reported for copy, move or paste as shortcut.
			/// </summary>
			private static IUndoContext[] _emptyContext = new IUndoContext[0];

            /// <summary>
            /// The constructor.
            /// </summary>
            /// <param name="elements">The array of elements.</param>
            /// <param name="container">The target container.</param>
            /// <param name="template">The template.</param>
			public CopyCommand(Element[] elements, Entity container, Entity template) 
			{
				_container = container;
				// The array is stored by reference, so later changes by the caller show up when
				// the command runs.
				_elements = elements;
				_template = template;
				// The description is read once, when the command is created.
				_description = ResourcesAccess.ResManager.CoreResourceProvider().GetString("Command.Copy.Text");
			}
			
			public string Description 
			{
				get 
				{
					return _description;
				}
			}
			
			public IUndoContext[] GetUndoContexts() 
			{
				return _emptyContext;
			}
			
			public void Execute() 
			{
				ICopyHelper copyHelper = ModelAccess.getInstance().getCopyHelper();
				// The copy itself is done by the model's copy helper.
				copyHelper.CopyTo(_elements, _container, _template);
			}
		}

		private class MoveCommand : IUndoableCommand 
		{
			private Entity _container;
			private Entity _template;
			private Element[] _elements;
			private string _description;
			private static IUndoContext[] _emptyContext = new IUndoContext[0];

			/// <summary>
			/// The constructor
			/// </summary>
			/// <param name="elements">The array of elements</param>
			/// <param name="container">The parent UML-container element.</param>
			/// <param name="template">The template.</param>
			public MoveCommand(Element[] elements, Entity container, Entity template) 
			{
				_container = container;
				_elements = elements;
				_template = template;
				_description = ResourcesAccess.ResManager.CoreResourceProvider().GetString("Command.Move.Text");
			}
			
			public string Description 
			{
				get 
				{
					return _description;
				}
			}
			
			public IUndoContext[] GetUndoContexts() 
			{
				return _emptyContext;
			}
			
			public void Execute() 
			{
				ICopyHelper copyHelper = ModelAccess.getInstance().getCopyHelper();
				// Same as copy, but the elements are moved into the container.
				copyHelper.MoveTo(_elements, _container, _template);
			}
		}

        private class PasteShortcutCommand : IUndoableCommand 
		{
			private Entity _container;
			private Entity _template;
			private Element[] _elements;
			private string _description;
			private static IUndoContext[] _emptyContext = new IUndoContext[0];

			/// <summary>
			/// The constructor
			/// </summary>			 
			/// <param name="elements">The array of elements.</param>
			/// <param name="container">The parent container represents UML-element.</param>
			/// <param name="template">The template.</param>
			public PasteShortcutCommand(Element[] elements, Entity container, Entity template) 
			{
				_container = container;
				_elements = elements;
				_template = template;
				_description = ResourcesAccess.ResManager.CoreResourceProvider().GetString("Command.PasteShortcut.Text");
			}
			
			public string Description 
			{
				get 
				{
					return _description;
				}
			}
			
			public IUndoContext[] GetUndoContexts() 
			{
				return _emptyContext;
			}
			
			public void Execute() 
			{
				ICopyHelper copyHelper = ModelAccess.getInstance().getCopyHelper();
				// Creates shortcuts to the elements in the container.
				copyHelper.PasteShortcut(_elements, _container, _template);
			}
		}
	}
}
