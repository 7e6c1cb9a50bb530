/*
 * After a project property is set, asks the design model to rename references from the old value
 * to the new one. propName is not checked, so every property routed to this performer triggers the
 * rename.
 */
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.DesignModel.DSModel;

namespace Elrevia.Together.ModelPerformers.Properties
{
    public class PostProjectPropertyPerformer : BasicPostPropertyPerformer
    {
        #region Overridable BasicPropertyPerformer implementation
        protected override void PostSetValue(Element element, string propName, string newValue, string oldValue)
        {
            DesignModelAccess.Model.RenameProjectReferences(oldValue, newValue);
        }
        #endregion Overridable BasicPropertyPerformer implementation
    }
}
