/*
 * Extends InterfaceHiddenPropertyFactory so that its properties are hidden for members of
 * interfaces, structs and modules. CreateProperty builds the nested property on the element's
 * entity. That property replaces the inherited visibility rule with a check of the parent entity's
 * metaclass.
 */
using System;
using Elrevia.Together.DiagramClass.Properties;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Structures.Long;
using Elrevia.Together.OpenAPI3.Model.Utils;

/// <summary>
/// Inspector property factory for members that are hidden inside interfaces, structs and modules
/// </summary>
internal class TypeHiddenPropertyFactory : InterfaceHiddenPropertyFactory
{
   
   public TypeHiddenPropertyFactory(string id, 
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
      return new TypeHiddenPropertyFactory.TypeHiddenProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
   }
   
   private class TypeHiddenProperty : InterfaceHiddenPropertyFactory.InterfaceHidenProperty
   {
      public TypeHiddenProperty(IPropertyDescriptor descriptor, Element element, String propertyName)
         : base(descriptor, element, propertyName)
      {
      }

      protected override bool IsHidden()
      {
         // Without a parent entity, the property stays hidden.
         bool result = true;

         if (GetParentEntity() != null)
         {
            String type = GetParentEntity().getUniqueName().getMetaclass();
            // Example: a member of an Interface, Struct or Module is hidden, while a member of a
            // Class is shown. The inherited IsHidden is not called.
            result = "Interface".Equals(type) || "Struct".Equals(type) || "Module".Equals(type);
         }

         return result;
      }
   }
}
