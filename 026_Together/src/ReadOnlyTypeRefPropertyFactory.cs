/*
 * Provides inspector properties that stay read-only unless the property is already set or the
 * referenced type has certain members. IsReadOnly first checks the property's own value. It then
 * looks up the type whose id is stored in TypeRefElement and uses the two private helpers to
 * search that type for qualifying members. The search also covers the entities reached through its
 * Generalization Link children.
 */
using System;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Structures.Long;
using Elrevia.Together.OpenAPI3.Model.Utils;
/// <summary>
/// Inspector property factory for properties that depend on the referenced type
/// </summary>
internal class ReadOnlyTypeRefPropertyFactory : PropertyFactory
{
   
   public ReadOnlyTypeRefPropertyFactory(string id, 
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
      return new ReadOnlyTypeRefProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
   }

   private class ReadOnlyTypeRefProperty : ParentEntityProperty
   {
      public ReadOnlyTypeRefProperty(IPropertyDescriptor descriptor, Element element, String propertyName)
         : base(descriptor, element, propertyName)
      {
      }
      
      protected override bool IsReadOnly()
      {
         bool result = true;
         
            // If the property's own value is "True", it is editable at once and no type lookup
            // happens.
            if(bool.TrueString== ModelElement.getPropertyValue(PropertyName)){
                result = false;
            } else {
               int dtRef =  -1;
               try{
                  // TypeRefElement is parsed as a numeric element id. A missing or non-numeric
                  // value is swallowed and leaves dtRef at -1.
                  dtRef = Int32.Parse(ModelElement.getPropertyValue("TypeRefElement"));
                  }catch(Exception){}
               Entity type = ModelAccess.getInstance().findElement(dtRef) as Entity;
               
               // When the lookup yields no Entity, the property stays read-only.
               if(type != null){
                  // The property stays read-only only when neither check finds anything. A single
                  // hit, in the type or along its generalization links, makes it editable.
                  result = !containsConstants(type) && !containsNestedTypes(type);
               }
            }
         
         return result;
      }
      
      private bool containsNestedTypes(Entity type)
      {
         bool result = false;

         // Walks the direct child entities and follows only those that are not deleted and have
         // the metaclass "Generalization Link".
         EntityEnumeration visibleEntities =type.childEntities(); 
         while (visibleEntities.hasMoreElements())
         {
            Entity entity = visibleEntities.next();
            
            if(!entity.isDeleted() && ("Generalization Link".Equals(entity.getUniqueName().getMetaclass())))
            {
               Entity destination = ((Link)entity).Destination as Entity;
               if (destination != null)
               {
                  // Recurses into each link's destination, so the search follows chains of links
                  // until a hit stops it. Example: if A links to B, B links to C, and C has a
                  // public Event, the result for A is true.
                  if (containsConstants(destination) || containsNestedTypes(destination))
                  {
                     result = true;
                     break;
                  }
               }
            }
         }
         return result;
      }
      
      private bool containsConstants(Entity type)
      {
         bool result = false;

         EntityEnumeration visibleEntities =type.childEntities(); 
         while (visibleEntities.hasMoreElements())
         {
            Entity entity = visibleEntities.next();
            
            // Only non-deleted children with the metaclass "Event" are considered.
            if(!entity.isDeleted() && ("Event".Equals(entity.getUniqueName().getMetaclass())))
            {
               string vis = entity.getPropertyValue("Visibility");
               // This is an exact, case-sensitive match on three visibility strings. Private,
               // protected or a missing value does not count.
               if (vis == "public" || vis =="internal" || vis=="protected internal")
               {
                  result = true;
                  break;
               }
            }
         }
         return result;
      }
   }
}
