/*
 * A clipboard item identified only by an int element id.
 */
namespace Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard
{
    public interface IModelClipboardItem
    {
        int ElementId { get; }
    }
}
