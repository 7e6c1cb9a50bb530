/*
 * Collects text insertions and deletions for one file in a CodeUpdater and writes them through a
 * virtual-file writer, while tracking whether the file's module in the IDE was modified. If the
 * module is open at construction, it is watched directly. Otherwise the code waits for a
 * file-opened notification with the same name (compared case-insensitively) and then watches the
 * module; when the module closes, it goes back to waiting. CommitChanges writes the edits and
 * records what SaveChanges should do next: close the module, save it, or nothing. SaveChanges acts
 * only on that recorded state, so it must follow CommitChanges.
 */
using System;
using System.Collections;
using System.Text;
using System.Globalization;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Interop;

namespace Elrevia.Studio.Refactoring
{
  public class BufferPositions : IDisposable {
    /// <summary>
    /// Set by CommitChanges and acted on by SaveChanges.
    /// </summary>
    private enum AfterCommitState {
      CloseModule,
      SaveModule,
      DoNothing
    };

    private ArrayList refactorItems;
    private string filename;
    private string description;
    private CodeUpdater updater;
    private bool modified = false;
    private bool isHeaderFile = false;
    private IOTAModule module = null;
    private AfterCommitState state = AfterCommitState.DoNothing;

    public BufferPositions(string filename, string description) {
      refactorItems = new ArrayList();
      this.filename = filename;
      this.description = description;
      WatchFile();
      if (module == null)
        WatchFileOpenEvent();
    }

    public string Filename
    {
      get { return filename; }
    }

    void IDisposable.Dispose()
    {
      if (module != null)
        UnWatchFile();
      else
        UnWatchFileOpenEvent();
    }

    private void WatchFileOpenEvent() {
      ElreviaIDE.OTAService.FileNotification += new FileNotificationHandler(OnFileNotification);
    }

    private void UnWatchFileOpenEvent() {
      ElreviaIDE.OTAService.FileNotification -= new FileNotificationHandler(OnFileNotification);
    }

    /// <summary>
    /// The comparison ignores case under the invariant culture, so "Unit1.PAS" matches "unit1.pas".
    /// </summary>
    private bool SameFileName(string otherFileName) {
      // !!! On file systems which are not case sensitive
      return (string.Compare(otherFileName, filename, true, 
        CultureInfo.InvariantCulture) == 0); 
    }

    private void OnFileNotification(object sender, FileNotificationEventArgs args) {
      // Only an opened notification for this same file switches from waiting to watching the
      // module.
      if ((args.NotifyCode == OTAFileNotification.ofnFileOpened) && 
        (SameFileName(args.FileName))) {
        UnWatchFileOpenEvent();
        WatchFile();
      }
    }

    private void UnWatchFile() {
      if (module!=null) {
        module.Modified -= new EventHandler(OnModified);
        module.Closed -= new EventHandler(OnClosed);
        module.Renamed -= new EventHandler(OnRenamed);
        module = null;
      }
    }

    private void WatchFile() {
      UnWatchFile();

      module = ElreviaIDE.ModuleServices.FindModule(filename);
      if (module == null) {
        // The header check runs only when no module is open, and EndsWith matches
        // case-sensitively, so "a.H" is not treated as a header.
        if (filename.EndsWith(".h") || filename.EndsWith(".hpp") || filename.EndsWith(".hh"))
          isHeaderFile = true;
      }
      if (module != null)
      {
        module.Modified += new EventHandler(OnModified);
        module.Closed += new EventHandler(OnClosed);
        module.Renamed += new EventHandler(OnRenamed);
      }
    }

    private void OnModified(object sender, EventArgs args) {
      modified = true;
    }

    private void OnClosed(object sender, EventArgs args) {
      if (module!=null) {
        // Unsaved editor changes still present at close count as a modification.
        IOTAEditor editor = module.CurrentEditor;
        if (editor != null && editor.IsModified)
          modified = true;
      }
      UnWatchFile();
      WatchFileOpenEvent();
    }

    private void OnRenamed(object sender, EventArgs args) {
      // The stored name follows a rename, so later lookups and writes use the new file name.
      filename = module.FileName;
    }

    public bool Modified {
      get {return modified;}
    }

    public void AddText(int offset,  string text) {
      if (updater == null)
        updater = new CodeUpdater(0);
      updater.Add(offset, text);
    }

    public void DeleteText(int offset, int length) {
      if (updater == null)
        updater = new CodeUpdater(0);
      updater.Delete(offset, length);
    }

    private IOTAEditor EditorForFile() {
      IOTAEditor editor = null;
      // Prefers the module editor whose file name matches this file, and falls back to the
      // module's current editor.
      for (int i = 0; i < module.ModuleFileCount; i++) {
        IOTAEditor e = module.ModuleFileEditors(i);
        if (SameFileName(e.FileName))
        {
          editor = e;
          break;
        }
      }
      if (editor == null)
        editor = module.CurrentEditor;
      return editor;
    }

    public void CommitChanges() {
      // State is reset first, so a commit with no pending edits leaves SaveChanges with nothing to
      // do.
      state = AfterCommitState.DoNothing;

      if (updater != null)
      {
        // With no open module, the state becomes CloseModule unless the file is a header. With an
        // open module, it becomes SaveModule only when the editor is missing or unmodified; an
        // editor with unsaved changes leaves it at DoNothing.
        if (module==null)
        {
          if (!isHeaderFile)
            state = AfterCommitState.CloseModule;
        } 
        else 
        {
          IOTAEditor editor = EditorForFile();
          if ((editor == null) || (!editor.IsModified))
            state = AfterCommitState.SaveModule;
        }

        IOTAFileWriter writer = ElreviaIDE.VirtualFileService.GetWriter(filename);
        if (writer != null)
        {
          try 
          {
            // The writer is closed even if the commit throws. A missing writer raises
            // RefactoringException instead.
            updater.Commit(writer);
          }
          finally 
          {
            writer.Close();
          }
        } 
        else 
          throw new RefactoringException(string.Format(GlobalResources.GetString("strFailedWriter"), filename));
      }
    }

    public void SaveChanges() {
      switch (state) 
      {
        case AfterCommitState.CloseModule:
          // The module was null at commit time, so it is saved and closed only if one has appeared
          // since, for example through the file-opened notification.
          if (module != null) 
          {
            module.Save(false, true);
            module.Close(true);
          }
          break;
        case AfterCommitState.SaveModule:
          // SaveModule was chosen only while a module was watched, and the call relies on it still
          // being set.
          module.Save(false, true);
          break;
      }
    }
  }
}
