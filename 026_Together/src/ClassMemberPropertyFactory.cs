/*
 * Provides inspector properties that appear only for subroutine members of classes and structs.
 * CreateProperty binds the property to the entity found for the inspected element. The nested
 * property then checks the parent entity's metaclass and the member's $issubroutine flag to decide
 * visibility.
 */
using System;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Structures.Long;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;

/// <summary>
/// Inspector property factory for properties shown only for subroutine members of classes and structs
/// </summary>
internal class ClassMemberPropertyFactory : PropertyFactory
{
   
   public ClassMemberPropertyFactory(string id, 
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
      // The property is bound to the entity that ModelSearchHelper returns for the element, not to
      // the element itself.
      return new ClassMemberProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
   }
   
   private class ClassMemberProperty : ParentEntityProperty
   {
      public ClassMemberProperty(IPropertyDescriptor descriptor, Element element, String propertyName)
         : base(descriptor, element, propertyName)
      {
      }

      protected override bool IsHidden()
      {
         // The property starts hidden; only a Class or Struct parent can make it visible.
         bool result = true;

         String type = GetParentEntity().getUniqueName().getMetaclass();
         if("Class".Equals(type) || "Struct".Equals(type))
         {
            // It is shown only when $issubroutine is exactly "True". Any other value, including
            // null, hides it.
            result = !bool.TrueString.Equals(ModelElement.getPropertyValue("$issubroutine"));
         }
         
         return result;
      }
   }
}
