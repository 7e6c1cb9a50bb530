/*
 * Processes one element and returns a BatchActionResult.
 */
namespace Elrevia.Together.OpenAPI3.Model.Utils.Batch
{
    public interface BatchActionProcessor
    {
        BatchActionResult ProcessElement(Elrevia.Together.OpenAPI3.Model.Elements.Element objElement);
    }
}
