/*
 * Builds inspector properties for a model property that holds several values under one name.
 * Reading joins all stored values into one comma-separated string, converted for display when the
 * editor has a converter. Writing splits the edited text, converts and validates each piece, and
 * replaces the values through an undoable ChangePropertyCommand. When Ctrl is held, the new values
 * are added to the existing ones.
 */
namespace Elrevia.Together.InternalAPI.Inspector
{
   using Elrevia.Together.InternalAPI.Util;
   using System;
   using System.Text;
   using System.Windows.Forms;

   using OTCommands = Elrevia.Together.OpenAPI3.Commands;
   using OTElements = Elrevia.Together.OpenAPI3.Model.Elements;
   using OTEnums = Elrevia.Together.OpenAPI3.Model.Enums;
   using OTInspector = Elrevia.Together.OpenAPI3.Inspector;
   using OTResources = Elrevia.Together.OpenAPI3.Resources;

   public class MultiValuePropertyFactory : OTInspector.Basics.PropertyFactory
   {
      public MultiValuePropertyFactory(string id, string propertyName, string editorId, string categoryId, string displayName, string description,
                                       OTResources.IResProvider resProvider)
         : base(id, propertyName, editorId, categoryId, displayName, description, resProvider)
      {
      }

      public MultiValuePropertyFactory(string id, string propertyName, string categoryId, string displayName, string description,
                                       OTResources.IResProvider resProvider)
         : base(id, propertyName, categoryId, displayName, description, resProvider)
      {
      }

      public override OTInspector.IProperty CreateProperty(OTElements.Element element)
      {
         // The property is bound to the entity that ModelSearchHelper.GetEntity returns for the
         // element, not directly to the element passed in.
         return new MultiValueInspectorProperty(this, Elrevia.Together.OpenAPI3.Model.Utils.ModelSearchHelper.GetEntity(element), base.PropertyName);
      }

      public class MultiValueInspectorProperty : OTInspector.Basics.InspectorProperty
      {
         public MultiValueInspectorProperty(OTInspector.IPropertyDescriptor descriptor, OTElements.Element element, string propertyName)
            : base(descriptor, element, propertyName)
         {
         }

         protected override string GetValue()
         {
            StringBuilder buffer = new StringBuilder();
            OTEnums.PropertyEnumeration iter = base.ModelElement.properties(base.PropertyName);
            while (iter.hasMoreElements())
            {
               string val = iter.next().getValue();
               if (this.Editor != null && this.Editor.Converter != null)
               {
                  val = this.Editor.Converter.ConvertToDisplayValue(val);
               }
               buffer.Append(val);
               buffer.Append(",");
            }

            // Drops the trailing separator, so the values "a" and "b" give "a,b". With no values
            // the result is "".
            if (buffer.Length > 0)
            {
               buffer.Remove(buffer.Length - 1, 1);
            }

            return buffer.ToString();
         }

         protected override void SetValue(string val)
         {
            Hashset toAdd = new Hashset();
            // Only Ctrl alone counts; Ctrl+Shift gives a different ModifierKeys value. When it
            // matches, the set is seeded with the current values so that the edit adds to them.
            if (Control.ModifierKeys == Keys.Control)
            {
               OTEnums.PropertyEnumeration iter = base.ModelElement.properties(base.PropertyName);
               while (iter.hasMoreElements())
               {
                  OTElements.Property each = iter.next();
                  toAdd.Add(each.getValue());
               }
            }

            if (val != null)
            {
               // Pieces are not trimmed, so "a, b" yields "a" and " b". Empty pieces from ",," are
               // kept.
               string[] splits = val.Split(",".ToCharArray());
               foreach (string split in splits)
               {
                  string cand = split;
                  if (this.Editor != null && this.Editor.Converter != null)
                  {
                     cand = this.Editor.Converter.ConvertFromDisplayValue(cand);
                  }

                  // A single rejected piece abandons the whole edit, so no command is issued and
                  // the values stay unchanged.
                  if (this.Editor != null && this.Editor.Validator != null && !this.Editor.Validator.CanSetValue(cand))
                  {
                     return;
                  }

                  if (!toAdd.Contains(cand))
                  {
                     toAdd.Add(cand);
                  }
               }
            }

            // The command processor runs the command, which applies the full value list: the
            // existing values plus the new ones when Ctrl was held, otherwise only the new ones.
            OTCommands.CommandProcessorAccess.CommandProcessor.ExecuteUndoableCommand(new ChangePropertyCommand(this, (string[])toAdd.ToArray(typeof(string))));
         }

         /// <summary>
         /// The description is built once, from two resource strings, the property's display name
         /// and the element's "$name" value. No undo contexts are reported.
         /// </summary>
         private class ChangePropertyCommand : OTCommands.IUndoableCommand
         {
            private static OTResources.IResProvider provider { get { return OTResources.ResourcesAccess.ResManager.CoreResourceProvider(); } }
            private OTInspector.Basics.InspectorProperty property;
            private string[] toAdd;
            private string description;

            public ChangePropertyCommand(OTInspector.Basics.InspectorProperty property, string[] toAdd)
            {
               this.property = property;
               this.toAdd = toAdd;
               string setPropertyText1 = provider.GetString("Command.SetProperty.Text1");
               string setPropertyText2 = provider.GetString("Command.SetProperty.Text2");
               string elemName = this.property.ModelElement.getPropertyValue("$name");
               this.description = setPropertyText1 + " \"" + this.property.DisplayName + "\" " + setPropertyText2 + " " + elemName;
            }

            public string Description
            {
               get
               {
                  return this.description;
               }
            }

            public Elrevia.Together.OpenAPI3.Undo.IUndoContext[] GetUndoContexts()
            {
               return undoContexts;
            }

            /// <summary>
            /// A VetoException is shown to the user as a message box; any other exception
            /// propagates to the command processor.
            /// </summary>
            public void Execute()
            {
               try
               {
                  PropertyUtils.ChangeMultiProperty(this.property.ModelElement, this.property.PropertyName, this.toAdd);
               }
               catch (OTElements.VetoException)
               {
                  MessageBox.Show(provider.GetString("PropertiesImpl.Error.Text"), provider.GetString("PropertiesImpl.Error.Caption"));
               }
            }

            private static readonly Elrevia.Together.OpenAPI3.Undo.IUndoContext[] undoContexts = new Elrevia.Together.OpenAPI3.Undo.IUndoContext[] { };
         }
      }
   }
}
