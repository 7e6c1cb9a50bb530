/*
 * Event source kinds: 0 managed part, 1 unmanaged part.
 */
namespace Elrevia.Together.OpenAPI3.Notify
{
    public enum TgEventSourceKind
    {
        ESK_ManagedPart = 0,
        ESK_UnmanagedPart = 1
    }
}
