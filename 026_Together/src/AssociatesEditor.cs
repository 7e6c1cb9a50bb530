/*
 * Opens a class chooser dialog for the Associates property and turns the user's choice into a
 * fully qualified name. EditValue resolves the current text to a class, seeds a private chooser
 * with it, and reads back the selected element. The chooser consults the edited element, held in a
 * field, to decide which candidates may be picked.
 */
using Elrevia.Together.OpenAPI3.Inspector;
using System;
using System.Windows.Forms;
using Elrevia.Together.InternalAPI.UI.Choosers;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;
using Elrevia.Together.OpenAPI3.Model.Structures.Long;

/// <summary>
/// Property editor that lets the user choose the associated class
/// </summary>

internal class AssociatesEditor : PropertyEditor, IExternalPropertyEditor
{
   private static readonly string title = ResManager.CoreResourceProvider().GetString(
        "property.editor.associates.title");
   private static readonly string help = "Help.Topic.AssociatedObjectDialog";

   private Element element;
   
   public AssociatesEditor(Element element)
      : base("$editor.associates", PropertyEditorType.EDITOR_DIALOG)
   {
      this.element = element;
   }

   public String EditValue(String sValue)
   {
      String result = null;
      // A null value is treated as empty text, so the name lookup always receives a string.
      String text = (sValue == null) ? "" : sValue;

      Element currentElement = SciHelper.FindClassByFQName(text, element);

      ElementChooser elementChooser = new AssociatesChooser(this, currentElement, title, help);

      if (elementChooser.ShowDialog() == DialogResult.OK)
      {
         Element selectedElement = elementChooser.SelectedElement;

         if (selectedElement != null)
         {
            result = SciHelper.GetElementFQN(selectedElement);
         }
      }
      // Null means no change: cancelling, or pressing OK with nothing selected, both return null.
      return result;
   }

   private class AssociatesChooser : ElementChooser
   {
      private AssociatesEditor editor;
      public AssociatesChooser(AssociatesEditor editor, Element element, string title, string help)
         : base(title, help, element)
      {
         this.editor = editor;
         if (element != null)
         {
            // Preselects the class that matches the current value; when nothing matched, no row is
            // preselected.
            SetSelection(element.getUniqueName().getID());
         }    
      }

      protected override bool CanSelectElement(Element element)
      {
         bool can = false;
         if (element != null)
         {
            Entity entity = ModelSearchHelper.GetEntity(element);
            // bool.TrueString is "True" and Equals is case-sensitive, so only an entity whose
            // $isSourceCode reads exactly "True" qualifies.
            if (entity != null && bool.TrueString.Equals(entity.getPropertyValue("$isSourceCode")))
            {
               string fqn = SciHelper.GetElementFQN(element);
               // The edited element has the final say: a candidate can be selected only if the
               // element would accept this name as its Associates value.
               can = editor.element.canSetPropertyValue("Associates", fqn);
            }
         }
         return can;
      }

   }


}
