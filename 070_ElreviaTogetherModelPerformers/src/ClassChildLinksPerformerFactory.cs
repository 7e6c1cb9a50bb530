/*
 * Hands the performer framework a new ClassChildLinksPerformer on each createPerformer call.
 */
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;

namespace Elrevia.Together.ModelPerformers
{
    public class ClassChildLinksPerformerFactory : PerformerFactory
    {
        public Performer createPerformer()
        {
            return new ClassChildLinksPerformer();
        }
    }
}
