/*
 * Provides inspector properties that are read-only for members of modules and editable elsewhere.
 * CreateProperty binds the property to the element's entity. The nested property derives
 * editability solely from the parent entity's metaclass.
 */
using System;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Structures.Long;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;

/// <summary>
/// Inspector property factory for properties that are read-only for module members
/// </summary>
internal class ModuleReadOnlyPropertyFactory : PropertyFactory
{
   
   public ModuleReadOnlyPropertyFactory(string id, 
         string propertyName, 
         string editorId, 
         string categoryId, 
         string displayName, 
         string description
         ) : base(id, propertyName, editorId, categoryId, displayName, description)
   {
   }
   
   public override IProperty CreateProperty(Element element)
   {
      return new ModuleReadOnlyProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
   }
   
   private class ModuleReadOnlyProperty : ParentEntityProperty
   {
      public ModuleReadOnlyProperty(IPropertyDescriptor descriptor, Element element, String propertyName)
         : base(descriptor, element, propertyName)
      {
      }

      protected override bool IsReadOnly()
      {
         // This override does not call the inherited rule, so the msil language check in
         // ParentEntityProperty is not applied. A member is read-only exactly when its parent's
         // metaclass is "Module".
         return ("Module" == GetParentEntity().getUniqueName().getMetaclass());
      }
   }

}
