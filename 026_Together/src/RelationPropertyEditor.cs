/*
 * Base for dialog editors that edit a comma-separated list of related classes or interfaces.
 * EditValue parses the current text into elements, shows a multi-select chooser seeded with them,
 * and formats the chosen elements back into text. ParseElements and FormatElements handle the two
 * directions of that conversion. The chooser filters candidates through the edited element and the
 * property name supplied by the subclass, and shows each item by its fully qualified name.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using Elrevia.Together.InternalAPI.UI.Choosers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Utils;
using System.Text;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;

internal abstract class RelationPropertyEditor : PropertyEditor, IExternalPropertyEditor
{
   private String title;
   private String help;
   private Element element;
   private String propertyName;

   public RelationPropertyEditor(String editorId, Element element, String sTitleKey, String helpKeyWord,
      String propertyName)
      : base(editorId, PropertyEditorType.EDITOR_DIALOG) {
      // The title key is resolved once here through the core resource provider.
      title = ResManager.CoreResourceProvider().GetString(sTitleKey);
      this.help = helpKeyWord;
      this.element = element;
      this.propertyName= propertyName;
   }

   public String EditValue(String sValue) 
   {
      String result = null;
      String text = (sValue == null) ? "" : sValue;

      // Names in the current text that do not resolve to a class are dropped before the chooser
      // opens.
      RelationChooser elementChooser = new RelationChooser(this, title, ParseElements(text, element), help, propertyName, element);
      if (DialogResult.OK == elementChooser.ShowDialog())
      {
         // Example: confirming a selection of A.I and B.J yields "A.I,B.J".
         result = FormatElements(elementChooser.SelectedElements);
      }
      // The chooser is disposed whether or not the user confirmed; the selection has already been
      // read at this point.
      elementChooser.Dispose();
         
      // Null after a cancel means no change. Pressing OK with an empty selection yields an empty
      // string instead.
      return result;
   }
   
   protected class RelationChooser : AdvancedElementChooser
   {
      private RelationPropertyEditor editor;
      private String propertyName;
      public RelationChooser(RelationPropertyEditor editor, String title, ElementEnumeration selected, String help, 
                  String propertyName, Element element)
         :base(title, selected, help, element)
      {
         this.editor = editor;
         this.propertyName = propertyName;
      }

      protected override IAdvancedListBoxItem CreateListBoxItem(Element element)
      {
         return new RelationChooserItem(ModelSearchHelper.GetEntity(element));
      }
      
      protected override bool CanAddToSelected(Element element)
      {

         bool result = false;

         // The element being edited can never be added to its own list, and the base chooser's
         // check must also pass.
         if(ModelSearchHelper.GetEntity(element) != ModelSearchHelper.GetEntity(this.editor.element ) && base.CanAddToSelected(element)){
            String type = element.getUniqueName().getMetaclass();
            // Only interfaces and classes qualify, and among them only names that the edited
            // element accepts for this editor's property.
            if("Interface".Equals(type) || "Class".Equals(type))
            {
               string fqn = SciHelper.GetElementFQN(element);
               result = editor.element.canSetPropertyValue(this.propertyName, fqn);
            }   

         }
         return result;
      }

      protected class RelationChooserItem : AdvancedElementChooser.ElementListItem
      {
         public RelationChooserItem(Element element)
            : base(element)
         {}

         public override string Text
         {
            get
            {
               // Each item shows the fully qualified name of its entity.
               return SciHelper.GetElementFQN(ModelElementAsEntity);
            }
         }
      }
   }
   
   
   protected ElementEnumeration ParseElements(String text, Element context)
   {
      IList elements = new ArrayList();
      // Null, empty or whitespace-only text gives an empty enumeration.
      if(text != null && text.Trim().Length > 0){
         foreach(String name in text.Split(new char[] {','})){
            // Example: " A.I , B.J,Missing" splits into three trimmed names; if Missing is not
            // found, the result holds only A.I and B.J.
            String newName = name.Trim();
            Element element = SciHelper.FindClassByFQName(newName, context);

            if(element !=null){
               elements.Add(element);
            }
         }
      }
      // The cast holds because the list was created as an ArrayList above.
      return EnumerationConverter.CreateElementEnumeration((ArrayList)elements);
   }
   
   protected String FormatElements(ElementEnumeration enumeration)
   {
      StringBuilder result = new StringBuilder();
      if(enumeration != null){
         while(enumeration.hasMoreElements())
         {
            Element element = enumeration.next();
            result.Append(SciHelper.GetElementFQN(element));
            result.Append(',');
         }
         
         if(result.Length >0){
            // Removes the comma appended after the last name, so "A.I,B.J," becomes "A.I,B.J".
            // Names are joined without spaces.
            result.Remove(result.Length-1, 1);
         }
      }
      // A null or empty enumeration gives an empty string.
      return result.ToString();
   }
}
