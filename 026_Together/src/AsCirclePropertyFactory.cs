/*
 * Supplies a boolean design-category inspector property whose visibility depends on how the
 * inspected element sits in the model. The constructor passes fixed ids and localized display
 * texts to the base descriptor. CreateProperty wraps each element in a private property, and that
 * property's only extra rule is when to hide itself.
 */
using System;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Structures.Long;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI.SciHelperAccess;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

/// <summary>
/// Inspector property factory that shows an interface as a circle
/// </summary>
internal class AsCirclePropertyFactory : Elrevia.Together.DiagramBasics.Properties.DesignPropertyFactory
{
   
   public AsCirclePropertyFactory(): base("$property.asCircle",
      "$circleView",
      "$editor.boolean",
      "$property.category.design", 
      ResManager.CallerResourceProvider().GetString("Property.Interface.AsCircle.DisplayName"),
      ResManager.CallerResourceProvider().GetString("Property.Interface.AsCircle.Description"))
   {
   }
   
   public override IProperty CreateProperty(Element element)
   {
      // The factory passes itself as the descriptor, so the property takes its metadata from this
      // object.
      return new AsCircleProperty(this, element, PropertyName);
   }

   private class AsCircleProperty : InspectorProperty
   {
      public AsCircleProperty(IPropertyDescriptor descriptor, Element element, String propertyName)
         : base(descriptor, element, propertyName)
      {
      }

      protected override bool IsHidden()
      {
         bool result = false;
         if(base.IsHidden()){
            result = true;
         }else{
            // Unless the base rule already hides it, the property shows for any element that is
            // not a Reference, and for a Reference whose parent reference is a
            // ReferenceCollection. Any other Reference hides it.
            result = ModelElement is Reference && !(((Reference)ModelElement).getParentReference() is ReferenceCollection);
         }

         return result;
      }
   }
}
