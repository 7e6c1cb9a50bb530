/*
 * Reports the active document's full file name and the start of its selection from the IDE's
 * current module. The file name comes from the current editor when there is one, otherwise from
 * the module. The selection start is read from the first edit view's block, converted from row and
 * column to a linear position, and reduced by one.
 */
using System;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.IDECore.SourceCodeEditor;

namespace Elrevia.Studio.Together.Impl {
    public class QUAVABEXIdeSourceCodeEditor : IIdeSourceCodeEditor {

        public String GetActiveDocumentFullName() {
            IOTAModule module = ElreviaIDE.ModuleServices.CurrentModule;
            IOTAEditor activeDoc = module.CurrentEditor;
            if (activeDoc != null) {
                return activeDoc.FileName;
            }
            return module.FileName;
        }

        public int GetActiveDocumentSelectionAbsoluteCharOffset() {
            IOTAModule module = ElreviaIDE.ModuleServices.CurrentModule;
            IOTAEditor editor = module.CurrentEditor;
            IOTASourceEditor edSourceEditor = editor as IOTASourceEditor;
            IOTAEditView edEditView = edSourceEditor.GetEditView(0);
            IOTAEditBlock selBlock = edEditView.Block;
            OTACharPos startPos = new OTACharPos((short)selBlock.StartingColumn, selBlock.StartingRow);
            return edEditView.CharPosToPos(startPos) - 1;
        }
    }
}
