/*
 * Helpers built on the installed UiFactory: a single call that shows a message box, and a progress
 * indicator that does nothing.
 */
using com.elrevia.refactoring.service.ui;
using com.ms.vjsharp.cor;
using System;

namespace com.elrevia.refactoring.service.ui
{
    public class UiUtils
    {
        /// <summary>
        /// Builds a new box from the installed UiFactory on each call, and sets the caption,
        /// message and type before show, so the box is complete when it appears.
        /// </summary>
        public static void messageBox(string message, string caption, MessageBox.Type type)
        {
            MessageBox messageBox = UiFactoryAccess.getFactory().createMessageBox();
            messageBox.setCaption(caption);
            messageBox.setMessage(message);
            messageBox.setType(type);
            messageBox.show();
        }

        /// <summary>
        /// Returns a new no-op indicator on each call, so work can run without visible progress.
        /// Its isCancelRequested always returns false.
        /// </summary>
        public static ProgressIndicator getDummyProgressIndicator()
        {
            return (ProgressIndicator)new UiUtils.DummyProgressIndicatorImpl();
        }

        [JavaInterfaces("1;com/elrevia/refactoring/service/ui/ProgressIndicator;")]
        [JavaFlags(42)]
        private class DummyProgressIndicatorImpl : ProgressIndicator
        {
            public virtual void message(string message)
            {
            }

            public virtual void increment()
            {
            }

            public virtual void start(int total)
            {
            }

            public virtual void stop()
            {
            }

            /// <summary>
            /// Always false, so any loop that polls for cancellation runs to the end.
            /// </summary>
            public virtual bool isCancelRequested()
            {
                return false;
            }

            [JavaFlags(2)]
            public DummyProgressIndicatorImpl()
            {
            }
        }
    }
}
