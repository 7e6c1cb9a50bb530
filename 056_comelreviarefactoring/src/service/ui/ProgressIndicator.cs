/*
 * Progress callback for long work: start with a total, increment per step, post messages, stop at
 * the end, and poll isCancelRequested to detect cancellation.
 */
using com.ms.vjsharp.cor;

namespace com.elrevia.refactoring.service.ui
{
    [JavaInterface()]
    public interface ProgressIndicator
    {
        void start(int total);

        void increment();

        void message(string text);

        void stop();

        bool isCancelRequested();
    }
}
