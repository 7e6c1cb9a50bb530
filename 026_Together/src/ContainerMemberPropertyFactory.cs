/*
 * Provides inspector properties that are shown for members whose parent is neither an interface
 * nor a module. Both constructors only forward their arguments to PropertyFactory, and one of them
 * also passes property attributes. CreateProperty binds the property to the element's entity, and
 * visibility is decided from the parent entity's metaclass.
 */
using System;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

/// <summary>
/// Inspector property factory for members that are hidden inside interfaces and modules
/// </summary>
internal class ContainerMemberPropertyFactory : PropertyFactory
{
   public ContainerMemberPropertyFactory(string id, 
         string propertyName, 
         string editorId, 
         PropertyAttributes attributes, 
         string categoryId, 
         string displayName, 
         string description
         ) : base(id, propertyName, editorId, attributes, categoryId, displayName, description)
   {
   }

   public ContainerMemberPropertyFactory(string id, 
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
      return new ContainerMemberProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
   }
   
   private class ContainerMemberProperty : ParentEntityProperty
   {
      public ContainerMemberProperty(IPropertyDescriptor descriptor, Element element, String propertyName)
         : base(descriptor, element, propertyName)
      {
      }

      protected override bool IsHidden()
      {
         // With no parent entity, the property stays hidden.
         bool result = true;

         if (GetParentEntity() != null)
         {
            String type = GetParentEntity().getUniqueName().getMetaclass();
            // Example: a member of an Interface or a Module is hidden, while a member of a Class
            // or Struct is shown.
            result = "Interface".Equals(type) || "Module".Equals(type);
         }

         return result;
      }
   }
}
