/*
 * Narrows the element chooser to class and interface elements: the base dialog enables OK and
 * accepts a double-click only when CanSelectElement approves, and this override approves an
 * element only when its unique-name metaclass is one of the four listed names.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.InternalAPI.UI.Choosers
{
   /// <summary>
   /// Summary description for ClassChooser.
   /// </summary>
   public class ClassChooser : ElementChooser
   {
      public ClassChooser(Element element, String title, String help)
          : base(title, help, element)
      {
      }

      protected override bool CanSelectElement(Element element)
      {
         bool result = false;

         // A null element is rejected.
         if (element != null)
         {
            String metaclass = element.getUniqueName().getMetaclass();
            if ("Class".Equals(metaclass) 
                  || "Interface".Equals(metaclass)
                  || "Class20".Equals(metaclass)
                  || "Interface20".Equals(metaclass))
            {
               result = true;
            }
         }
         return result;
      }
   }
}
