/*
 * Values are 1, 2 and 4, so they can be combined into a mask, e.g. NewElements | DeletedElements =
 * 5.
 */
namespace Elrevia.Together.OpenAPI3.Model.Extension.PostProcess
{
    public enum PostProcessorCategory
    {
        NewElements = 1,
        ChangedElements = 2,
        DeletedElements = 4
    }
}
