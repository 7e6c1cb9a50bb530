/*
 * Signature for style change events; it carries no arguments at all.
 */
namespace Elrevia.Together.OpenAPI3.Diagram.Shape
{
    public delegate void StyleChangedHandler();
}
