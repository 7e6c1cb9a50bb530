/*
 * Hands the performer framework a new AssociationLinkPropertyPerformer on each createPerformer
 * call.
 */
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

namespace Elrevia.Together.ModelPerformers
{
    public class AssociationLinkPropertyPerformerFactory : PerformerFactory
    {
        public Performer createPerformer()
        {
            return new AssociationLinkPropertyPerformer();
        }
    }
}
