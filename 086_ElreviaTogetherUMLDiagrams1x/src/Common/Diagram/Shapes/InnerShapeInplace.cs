/*
 * Provides in-place text editing for diagram shapes, routed through undoable commands.
 * InnerShapeInplace shows the element's "$inplace_string" property and, when editing ends, passes
 * the new text to SetInplaceStringCommand through the command processor. InplaceCommand instead
 * applies a table of property names and values to the element's entity. It redirects "$name" to
 * "Alias" when an alias exists and skips "@visibility" for members whose parent is an Interface.
 * Both commands write a property only when its value changes, and they show a VetoException in a
 * message box instead of letting it escape.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Basics.Diagram.ShapeInplace;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Shapes.Node;
using Elrevia.Together.InternalAPI.Util.Undo;
using Elrevia.Together.OpenAPI3.Commands;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Undo;
using System;
using System.Collections;
using CommandProcessorAccess = Elrevia.Together.OpenAPI3.Commands.CommandProcessorAccess;
using IUndoableCommand = Elrevia.Together.OpenAPI3.Commands.IUndoableCommand;
using IUndoContext = Elrevia.Together.OpenAPI3.Undo.IUndoContext;

namespace Elrevia.Together.UMLDiagrams1x.Common.Diagram.Shapes
{
	public class InnerShapeInplace : PropertyShapeInplace
	{
			public InnerShapeInplace(IDiagramElement diagel, INodeShape shape) : base(diagel, shape, null)
			{
			}

			public override void OnEditFinished(string newValue) 
			{
				string oldValue = Text;
			  
				// An edit that leaves a non-empty value unchanged issues no command. A null or
				// empty old value always reaches the command, which compares again.
				if (oldValue != null && oldValue.Length != 0 && oldValue.Equals(newValue))
				{
					return;
				}

				CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(new SetInplaceStringCommand(Reference, newValue));
			}

			public override string Text
			{
				get
				{
					string propValue = Reference.getPropertyValue("$inplace_string");
					// Text is the converted display value, whereas Execute compares the new value
					// with the raw stored property.
					var retVal = (PropertyConverter == null) ? propValue : PropertyConverter.ConvertToDisplayValue(propValue);
					return retVal;
				}
			}
	}
	public class SetInplaceStringCommand : IUndoableCommand
	{
		private Reference reference;
		private string propValue;
		private IUndoContext[] undoContext;
		private string description;
		private readonly string INPLACE_STRING_PROP_NAME = "$inplace_string";

		public SetInplaceStringCommand(Reference reference, string propValue)
		{
			this.reference = reference;
			this.propValue = propValue;

			description = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("InplaceEdit.Command.Description");

			// The undo context is taken from the reference's collection once, when the command is
			// built.
			undoContext = new IUndoContext[] {UndoContext.CreateContextForDiagram(reference.getReferenceCollection())};
		}

		public string Description
		{
			get
			{
				return description;
			}
		}

		public IUndoContext[] GetUndoContexts()
		{
			return undoContext;
		}

		public void Execute()
		{
			string oldValue = reference.getPropertyValue(INPLACE_STRING_PROP_NAME);

			// If the stored value is "A" and the new one is "A", nothing is written; if the stored
			// value is null, the new value is always written.
			if ((oldValue == null) || (oldValue.Equals(propValue) == false))
			{
				try
				{
					reference.setPropertyValue(INPLACE_STRING_PROP_NAME, propValue);
				}
				catch (VetoException e)
				{
					InplaceUtils.ShowMessageBox(e.Message);
				}
			}
		}
	}

	internal class InplaceCommand : IUndoableCommand
	{
		private Entity entity;
		private Hashtable parameters;
		private IUndoContext[] undoContext;
		private string description;


		public InplaceCommand(Reference reference, Hashtable parameters)
		{
			entity = reference.getEntity();
			this.parameters = parameters;

			description = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString("InplaceEdit.Command.Description");

			undoContext = new IUndoContext[] {UndoContext.CreateContextForDiagram(reference.getReferenceCollection())};
		}

		public string Description
		{
			get
			{
				return description;
			}
		}

		public IUndoContext[] GetUndoContexts()
		{
			return undoContext;
		}

		public void Execute()
		{
			IDictionaryEnumerator enumerator = parameters.GetEnumerator();
			while (enumerator.MoveNext())
			{
				// Keys or values that are not strings become null through the as casts.
				string key = enumerator.Key as string;
				string obj = enumerator.Value as string;
				// name ( name and alias )
				if ("$name" == key)
				{//name
					string checkalias = entity.getPropertyValue("Alias");
					// When the entity has a non-empty Alias, a name edit changes the alias, which
					// matches a name label that shows the alias first.
					if(checkalias!= null && checkalias.Length > 0)
					{
						setProperty("Alias", obj);
					}
					else 
					{
						setProperty("$name",obj);
					}
				} 
					// visibility with checker
				else if ("@visibility" == key)
				{
					// Visibility edits are ignored when the owning element's metaclass is
					// "Interface".
					if ("Interface" != ((Element)((Element)entity).getParent()).getUniqueName().getMetaclass())
					{
						setProperty(key, obj);
					}
				}
				else
				{
					setProperty(key, obj);
				}
			}
		}


		private void setProperty(string property, string p_value)
		{
			string oldValue = entity.getPropertyValue(property);
            
			try
			{
				if ((oldValue == null) || (oldValue.Equals(p_value) == false))
				{
					entity.setPropertyValue(property, p_value);
				}
			}
			catch (VetoException e)
			{
				InplaceUtils.ShowMessageBox(e.Message);
			}
		}

        
	}
}
