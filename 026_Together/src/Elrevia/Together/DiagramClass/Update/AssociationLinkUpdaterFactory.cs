/*
 * Supplies a fresh AssociationLinkUpdater each time an updater is requested.
 */
using Elrevia.Together.OpenAPI3.Diagram;

namespace Elrevia.Together.DiagramClass.Update
{
    public class AssociationLinkUpdaterFactory : IUpdaterFactory
    {

        public IElementUpdater createUpdater()
        {
            return new AssociationLinkUpdater();
        }
    }
}
