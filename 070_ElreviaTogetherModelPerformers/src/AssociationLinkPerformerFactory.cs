/*
 * Hands the performer framework a new AssociationLinkPerformer on each createPerformer call.
 */
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

namespace Elrevia.Together.ModelPerformers
{
    public class AssociationLinkPerformerFactory : PerformerFactory
    {
        public Performer createPerformer()
        {
            return new AssociationLinkPerformer();
        }
    }
}
