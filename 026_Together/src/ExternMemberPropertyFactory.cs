/*
 * Provides inspector properties for members of classes and structs that become read-only once the
 * member is marked extern. CreateProperty binds the property to the element's entity. The nested
 * property hides itself when the parent is anything else, and uses the Extern flag to decide
 * editability.
 */
using System;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Structures.Long;
using Elrevia.Together.OpenAPI3.Model.Utils;

/// <summary>
/// Inspector property factory for properties of class and struct members that are read-only when extern
/// </summary>
internal class ExternMemberPropertyFactory : PropertyFactory
{
   
   public ExternMemberPropertyFactory(string id, 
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
      return new ExternMemberProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
   }
   
   private class ExternMemberProperty : ParentEntityProperty
   {
      public ExternMemberProperty(IPropertyDescriptor descriptor, Element element, String propertyName)
         : base(descriptor, element, propertyName)
      {
      }

      protected override bool IsReadOnly()
      {
         // This override replaces the base read-only rule rather than adding to it, so the msil
         // check in ParentEntityProperty does not apply. Only an Extern value of exactly "True"
         // locks the property.
         return bool.TrueString == ModelElement.getPropertyValue("Extern");
      }

      protected override bool IsHidden()
      {
         // Hidden by default; it shows only when the parent entity is a Class or a Struct.
         bool result = true;

         String type = GetParentEntity().getUniqueName().getMetaclass();
         if("Class".Equals(type) || "Struct".Equals(type))
         {
            result = false;
         }
         
         return result;
      }
   }
}
