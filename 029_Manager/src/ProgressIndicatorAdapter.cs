/*
 * Adapts the engine's progress callbacks to the IDE progress indicator. It pumps Windows messages
 * around each call so the UI repaints and cancel requests are noticed during long work. start must
 * run first; until then message, increment and stop do nothing and isCancelRequested returns
 * false.
 */
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Progress;

using com.elrevia.refactoring.api;
using com.elrevia.refactoring.service.ui;

using System;



internal class ProgressIndicatorAdapter : ProgressIndicator
{
    private IIdeProgress progress;
    private string title;
    private int maximum;

    public ProgressIndicatorAdapter(string text)
    {
        title = text;
    }
    

    public void message(System.String text)
    {
        if (progress != null)
        {
            progress.SetProgress(progress.Count, text);
            System.Windows.Forms.Application.DoEvents();
        }
    }

    public void increment()
    {
        // Count is capped at the total given to start. For example, with a total of 5, a sixth
        // increment is ignored.
        if (progress != null && progress.Count<maximum)
        {
            progress.Count = progress.Count + 1;
            System.Windows.Forms.Application.DoEvents();
        }
    }

    public void start(int total)
    {
        maximum = total;
        System.Windows.Forms.Application.DoEvents();
        
        progress = IdeCoreAccess.IdeProgressIndicator.Start(true, total, title+" {3}%");
        System.Windows.Forms.Application.DoEvents();
    }

    public void stop()
    {
        if (progress != null)
        {
            progress.Stop();

            System.Windows.Forms.Application.DoEvents();
        }
    }

    public bool isCancelRequested()
    {
        if (progress != null)
        {
            // Messages are pumped before reading the flag so that a pending cancel click is
            // processed first.
            System.Windows.Forms.Application.DoEvents();

            bool cancelRequested = progress.CancelRequested;
            return cancelRequested;
        }
        else
            return false;
    }
}
