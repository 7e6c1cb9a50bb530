/*
 * Base inspector property that can find the entity containing its element and adds a read-only
 * rule for msil elements. The factory properties in this program build their visibility and
 * editability checks on top of it.
 */
using System;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;

/// <summary>
/// Inspector property that knows the entity containing its element
/// </summary>
internal class ParentEntityProperty : InspectorProperty
{
   public ParentEntityProperty(IPropertyDescriptor descriptor, Element element, String propertyName)
      : base(descriptor, element, propertyName)
   {
   }

   protected Entity GetParentEntity()
   {
      Entity result = null;

      if (ModelElement is Reference)
      {
         Reference reference = ModelElement as Reference;
         if (reference != null)
         {
            // For a Reference, the parent is taken from the referenced entity rather than from the
            // reference itself.
            result = reference.getEntity().getParent();
         }
      }
      else
      {
         result = ModelElement.getParent();
      }

      return result;
   }

   protected override bool IsReadOnly()
   {
      // Elements whose $language is "msil" are read-only in addition to anything the base rule
      // makes read-only.
      return base.IsReadOnly() || ModelElement.getPropertyValue("$language") == "msil";
   }
}
