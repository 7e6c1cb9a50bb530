/*
 * Provides inspector properties that are read-only for non-static, non-constant members of
 * structs. CreateProperty binds the property to the element's entity. The nested property combines
 * the parent's metaclass with the member's Const and Static flags.
 */
using System;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Structures.Long;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;

/// <summary>
/// Inspector property factory for properties that are read-only for non-static, non-const struct members
/// </summary>
internal class StructMemberPropertyFactory : PropertyFactory
{
   
   public StructMemberPropertyFactory(string id, 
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
      return new StructMemberProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
   }
   
   private class StructMemberProperty : ParentEntityProperty
   {
      public StructMemberProperty(IPropertyDescriptor descriptor, Element element, String propertyName)
         : base(descriptor, element, propertyName)
      {
      }

      protected override bool IsReadOnly()
      {
         bool result = false;

         // All three conditions must hold: a "Struct" parent, Const not "True", and Static not
         // "True". Example: a struct field with Static "True" stays editable, and so does any
         // member of a Class. This override replaces the msil rule inherited from
         // ParentEntityProperty.
         if (GetParentEntity().getUniqueName().getMetaclass() == "Struct"
            && bool.TrueString != ModelElement.getPropertyValue("Const")
            && bool.TrueString != ModelElement.getPropertyValue("Static"))
         {
         	  result = true;
         }
         
         return result;
      }
   }
}
