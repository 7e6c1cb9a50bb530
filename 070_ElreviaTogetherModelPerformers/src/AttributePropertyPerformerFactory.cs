/*
 * Hands the performer framework a new AttributePropertyPerformer on each createPerformer call.
 */
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

namespace Elrevia.Together.ModelPerformers
{
    public class AttributePropertyPerformerFactory : PerformerFactory
    {
        public Performer createPerformer()
        {
            return new AttributePropertyPerformer();
        }
    }
}
