/*
 * Supplies a fresh DependencyLinkUpdater each time an updater is requested.
 */
using Elrevia.Together.OpenAPI3.Diagram;

namespace Elrevia.Together.DiagramClass.Update
{
    public class DependencyLinkUpdaterFactory : IUpdaterFactory
    {
        public IElementUpdater createUpdater()
        {
            return new DependencyLinkUpdater();
        }
    }
}
