/*
 * Starts a progress operation and returns its IIdeProgress handle. Each overload adds parameters
 * to the one before: first cancelable, total and label format, then a delay, then an animation
 * flag.
 */
using Elrevia.Together.OpenAPI3.IDECore.Progress;

namespace Elrevia.Together.OpenAPI3.IDECore.Progress
{
    public interface IIdeProgressIndicator
    {
        IIdeProgress Start(
            bool cancelable,
            int total,
            string labelFormat);

        IIdeProgress Start(
            bool cancelable,
            int total,
            string labelFormat,
            int delay);

        IIdeProgress Start(
            bool cancelable,
            int total,
            string labelFormat,
            int delay,
            bool animated);
    }
}
