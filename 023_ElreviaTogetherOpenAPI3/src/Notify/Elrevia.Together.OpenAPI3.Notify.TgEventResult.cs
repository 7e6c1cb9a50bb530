/*
 * Outcome codes: -1 failed, 0 stop, 1 forward. The listener methods return a plain int, not this
 * enum.
 */
namespace Elrevia.Together.OpenAPI3.Notify
{
    public enum TgEventResult
    {
        ER_Failed = -1,
        ER_Stop = 0,
        ER_Forward = 1
    }
}
