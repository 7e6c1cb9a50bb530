/*
 * Moves the caret of a file's first edit view to a given line and character index, converting that
 * character position to an editor position first. If the file has no open module, source editor or
 * view, nothing happens.
 */
namespace Elrevia.CSharp
{
  using Elrevia.Studio.ToolsAPI;
  using Elrevia.Studio.Interop;
  
  class EditorActions
  {
    static internal void ShowInEditor(string fileName, int lineNum, int col)
    {
      IOTAModuleServices moduleServices = (IOTAModuleServices) ElreviaIDE.GetService(typeof(IOTAModuleServices));
      IOTAModule module = moduleServices.FindModule(fileName);
      if (module != null) {
        using (module as System.IDisposable) {
          IOTASourceEditor srcEd = module.CurrentEditor as IOTASourceEditor;
          if (srcEd != null) {
            IOTAEditView edView = srcEd.GetEditView(0);
            if (edView != null) {
              using (edView as System.IDisposable) {
                OTACharPos asLocation;
                OTAEditPos edPos;
                // edPos starts at 0,0, so the caret moves only if ConvertPos sets both its column
                // and line above zero.
                edPos.Col = (short)0; edPos.Line = 0;
                // col is narrowed to short, so only values up to 32767 keep their meaning.
                asLocation.CharIndex = (short)col; asLocation.Line = lineNum;
                edView.ConvertPos(false, ref edPos, ref asLocation);
                if (edPos.Col > 0 && edPos.Line > 0) {
                  IOTAEditPosition pos = edView.Position;
                  using (pos as System.IDisposable)
                    pos.Move(edPos.Line, edPos.Col);
                }
                // Repaints even when the caret was not moved.
                edView.Paint();
              }
            }
          }
        }
      }
    }
  }
}
