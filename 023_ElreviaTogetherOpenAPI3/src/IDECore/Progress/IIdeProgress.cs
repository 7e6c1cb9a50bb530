/*
 * Handle for a running progress operation: it reports whether it has started, can be stopped,
 * tracks a count and a label, and exposes whether cancellation was requested.
 */
using System;

namespace Elrevia.Together.OpenAPI3.IDECore.Progress
{
    public interface IIdeProgress
    {
        bool Started
        {
            get;
        }

        void Stop();

        int Count
        {
            get;
            set;
        }

        #region Admittedly, these API's are fifty percent syntactic sugar
        string Label
        {
            get;
            set;
        }

        void SetProgress(int count, string label);
        #endregion

        bool CancelRequested
        {
            get;
        }
    }
}
