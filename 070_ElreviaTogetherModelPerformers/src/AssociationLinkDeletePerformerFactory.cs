/*
 * Hands the performer framework a new AssociationLinkDeletePerformer on each createPerformer call.
 */
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Elements;
 
 
namespace Elrevia.Together.ModelPerformers
{
    public class AssociationLinkDeletePerformerFactory : PerformerFactory
    {
        public Performer createPerformer()
        {
            return new AssociationLinkDeletePerformer();
        }
    }
}
