/*
 * Gives the Model API a way to obtain a BasicCreateRefCollectionPerformer through the
 * PerformerFactory interface.
 */
using Elrevia.Together.DesignModel.DSModel;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
using Elrevia.Together.OpenAPI3.Model.Utils.Common;
using Elrevia.Together.OpenAPI3.Model.Utils.LockUtils;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.ModelBasics.BasicPerformers
{
    public class BasicCreateRefCollectionPerformerFactory : PerformerFactory
    {
        /// <summary>
        ///     Creates a performer instance.
        /// </summary>
        /// <returns>Performer instance which is a <code>BasicCreateRefCollectionPerformer</code> instance.</returns>
        public Performer createPerformer()
        {
            // A new instance per call, so no performer state is shared between the performers this
            // factory hands out.
            return new BasicCreateRefCollectionPerformer();
        }
    }
}
