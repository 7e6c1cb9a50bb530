/*
 * Provides inspector properties that are hidden for subroutines and not hidden otherwise.
 * CreateProperty binds the property to the element's entity, and visibility depends only on that
 * entity's $issubroutine flag.
 */
using System;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

/// <summary>
/// Inspector property factory for properties that are hidden for subroutines
/// </summary>
internal class SubroutineHiddenPropertyFactory : PropertyFactory
{
   public SubroutineHiddenPropertyFactory(string id, 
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
      return new SubroutineHiddenProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
   }
   
   private class SubroutineHiddenProperty : ParentEntityProperty
   {
      public SubroutineHiddenProperty(IPropertyDescriptor descriptor, Element element, String propertyName)
         : base(descriptor, element, propertyName)
      {
      }

      protected override bool IsHidden()
      {
         // Hidden exactly when $issubroutine is "True"; the inherited visibility rule is not
         // consulted.
         return bool.TrueString.Equals(ModelElement.getPropertyValue("$issubroutine"));
      }
   }
}
