/*
 * Declares the COM contract a host uses to drive the diagram side. Through it the host registers
 * itself and fetches the model view window and diagram documents. It also reports activation
 * changes and asks for a refresh.
 */
using System.Runtime.InteropServices;
using Elrevia.Studio.Interop;
using Elrevia.Studio.Together.Document;

namespace Elrevia.Studio.Together.Interop
{
   [ComVisible(true)]
   [Guid("67C097B2-00E3-4229-AE75-08A497178DCF")]
   public interface ITogetherInterop
    {
        void SetHost(ITogetherHost host);
        IInteropWindow GetModelView();
        IBDSDiagramDocument GetDiagramDocument(string fileName);
        void NotifyModelViewActivated();
        void NotifyModelViewDeactivated();
        void NotifyDiagramActivated(string fileName);
        void NotifyDiagramDeactivated(string fileName);
        bool IsDiagramFile(string fileName);
        string GetPaletteStateName();
        void DelphiPartLoaded();
        void Update();
    }
}
