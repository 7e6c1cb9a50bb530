/*
 * COM-visible interface with a fixed GUID that the component uses to ask its host to open, close
 * or activate diagrams.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Together
{
    [ComVisible(true)]
    [Guid("295F81ED-D42A-4280-B369-8BF0420153E7")]
    public interface ITogetherHost
    {
        void OpenDiagram(String diagramRef);
        void CloseDiagram(String diagramRef);
        void CloseAllDiagrams();
        void Activate();
    }
}
