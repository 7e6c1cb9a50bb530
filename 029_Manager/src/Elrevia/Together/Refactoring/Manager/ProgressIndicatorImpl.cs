/*
 * Drives the IDE progress bar for refactoring work. start must come first: before it, message,
 * increment and stop do nothing and isCancelRequested returns false. Each call pumps pending
 * window messages with Application.DoEvents. This lets the IDE repaint and a cancel request
 * register while the work runs on the UI thread.
 */
using System;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Progress;
using System.Windows.Forms;
using com.elrevia.refactoring.service.ui;

namespace Elrevia.Together.Refactoring.Manager
{
  class ProgressIndicatorImpl : ProgressIndicator
  {
    private IIdeProgress _progress;
    private String _text;
    private int _total;

    public ProgressIndicatorImpl(String text)
    {
      _text = text;
    
    }

    public void message(String text){
      if (_progress != null)
      {
        // Replaces the text while keeping the current count.
        _progress.SetProgress(_progress.Count, text);
        Application.DoEvents();
      }
    }

    public void increment()
    {
      // Caps the count at the total given to start; with a total of 3, a fourth increment leaves
      // Count at 3.
      if (_progress != null && _progress.Count < _total) {
        _progress.Count = _progress.Count + 1;
        Application.DoEvents();
      }
    }
    

    public void start(int total){
      // Stored so that increment can cap the count.
      _total = total;
      Application.DoEvents();
      _progress = IdeCoreAccess.IdeProgressIndicator.Start(true, total, _text + " {3}%");
      Application.DoEvents();
    }

    public void stop(){
      if (_progress != null)
      {
        _progress.Stop();
        Application.DoEvents();
      }
    }

    public bool isCancelRequested()
    {
      if (_progress != null)
      {
        Application.DoEvents();
        return _progress.CancelRequested;
      }
      else
      {
        return false;
      }
    }
  }
}
