/*
 * Lists model ids, fetches a model by integer id and returns the delta between two models.
 */
using System.Collections;

namespace Elrevia.Together.OpenAPI3.Model.Elements
{
    public interface ModelBroker
    {
        /// <returns>An IdEnumerator</returns>
        IEnumerator getModelIds();

        Model getModel(int modelId);

        ElementDelta getDelta(Model model1, Model model2);
    }
}
