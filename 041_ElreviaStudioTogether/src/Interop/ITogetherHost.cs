/*
 * Defines the COM callbacks the diagram side calls on its host: opening a diagram, activating,
 * showing the model view and setting up images.
 */
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Together.Interop
{
   [ComVisible(true)]
   [Guid("6660E422-05F7-4c2d-B5BF-7314A4EBB40B")]
   public interface ITogetherHost {
      void OpenDiagram(string fileName);
      void Activate();
      void ForceShowModelView();
          void SetupImages();
   }
}
