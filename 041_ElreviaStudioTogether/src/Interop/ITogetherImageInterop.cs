/*
 * Defines a COM interface that exposes a count of diagram images, each image by index as a native
 * pointer, and an image index looked up by file name.
 */
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Together.Interop
{
   [ComVisible(true)]
   [Guid("73C46ACA-1E1B-4c84-8295-47CD24238357")]
   public interface ITogetherImageInterop
   {
      int GetDiagramImageCount();

      System.IntPtr GetDiagramImage(int index);

      int GetDiagramImageIndex(string fileName);
   }
}
