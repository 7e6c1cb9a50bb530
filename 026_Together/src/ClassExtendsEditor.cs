/*
 * Lets the user pick a base class in a chooser dialog and returns it as a fully qualified name.
 * The constructor looks up the dialog title once from a resource key. EditValue maps the current
 * text to a class, opens the chooser, and converts the selection back to a name. The chooser asks
 * the edited element whether each candidate is a valid ExtendsText value.
 */
using System;
using System.Windows.Forms;
using Elrevia.Together.InternalAPI.UI.Choosers;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

internal class ClassExtendsEditor : PropertyEditor, IExternalPropertyEditor
{
   private Element element;
   private String title;

   public ClassExtendsEditor(Element element, String dialogTitle)
      : base("$editor.class.extends", PropertyEditorType.EDITOR_DIALOG)
   {
      this.element = element;
      // dialogTitle is a resource key, not display text; it is resolved here through the core
      // resource provider.
      this.title = ResManager.CoreResourceProvider().GetString(dialogTitle);
   }

   /// <summary>EditValue shows a dialog for setting a property value.</summary>
   /// <param name = "sValue">current value of the property</param><Returns> new value of the property</Returns>
   public String EditValue(String sValue) 
   {
      String result = null;
      String text = (sValue == null) ? "" : sValue;

      Element currentElement = SciHelper.FindClassByFQName(text, element);

      // The edited element is passed to the chooser as its anchor. The class resolved from the
      // current text is used only for the initial selection.
      ElementChooser elementChooser = new ClassExtendsChooser(this, currentElement, title, "Help.Topic.ClassExtendsDialog", element);

      if (elementChooser.ShowDialog() == DialogResult.OK)
      {
         Element selectedElement = elementChooser.SelectedElement;

         if (selectedElement != null)
         {
            result = SciHelper.GetElementFQN(selectedElement);
         }
      }

      // Returns null when the dialog is cancelled or nothing is selected; otherwise returns the
      // selected class's fully qualified name.
      return result;
   }

   private class ClassExtendsChooser : ElementChooser
   {
      private ClassExtendsEditor editor;
      public ClassExtendsChooser(ClassExtendsEditor editor, Element element, string title, string help, Element anchor)
         : base(title, help, anchor)
      {
         this.editor = editor;
         if (element != null)
         {
            SetSelection(element.getUniqueName().getID());
         }
      }

      protected override bool CanSelectElement(Element element)
      {
         bool can = false;
         if (element != null)
         {
            string parentFqn = SciHelper.GetElementFQN(element);
            // No metaclass filter is applied here, so selectability rests entirely on whether the
            // edited element accepts the candidate's name as ExtendsText.
            can = editor.element.canSetPropertyValue("ExtendsText", parentFqn);
         }
         return can;
      }
   }
}
