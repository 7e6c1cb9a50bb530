/*
 * Batch outcome codes: 0 success, 1 skip, 2 abort.
 */
namespace Elrevia.Together.OpenAPI3.Model.Utils.Batch
{
    public enum BatchActionResult
    {
        Success = 0,
        Skip = 1,
        Abort = 2
    }
}
