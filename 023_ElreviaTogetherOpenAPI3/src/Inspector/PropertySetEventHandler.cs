/*
 * Delegate for property-set events; it receives the property that raised the event.
 */
namespace Elrevia.Together.OpenAPI3.Inspector
{
    public delegate void PropertySetEventHandler(IProperty sender);
}
