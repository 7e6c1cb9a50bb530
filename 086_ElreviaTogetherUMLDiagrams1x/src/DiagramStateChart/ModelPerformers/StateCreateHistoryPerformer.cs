/*
 * Narrows node creation so that a parent already holding a "History" child refuses another one.
 * The sibling scan runs only after the base check passes, and only when no template with a
 * DSElement value is given.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramStateChart.ModelPerformers {
    public class StateCreateHistoryPerformer : DMCreateNodePerformer {
        protected override bool CanCreate(Entity parent, string childMetaclass, Entity template) {
            bool can = base.CanCreate(parent, childMetaclass, template);
            if (!can) {
                return false;
            }
            // A template carrying a DSElement value skips the sibling scan entirely.
            Object shape = template == null ? null : (Object)template.getObjectPropertyValue("DSElement");
            if (shape == null) {
                // The cast requires the parent to be a Container. A null enumeration leaves
                // creation allowed.
                EntityEnumeration it = ((Container)parent).childEntities();
                if (null!=it){
                  while (it.hasMoreElements()){
                    Entity entity = it.next();
                    // The first History child found ends the scan and blocks creation.
                    if ("History" == entity.getUniqueName().getMetaclass()){
                      can = false;
                      break;
                    }
                  }
                }
            }
            return can;
        }
    }
}
