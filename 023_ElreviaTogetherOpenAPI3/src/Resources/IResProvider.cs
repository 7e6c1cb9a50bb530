using System.Drawing;
using System.Windows.Forms;

namespace Elrevia.Together.OpenAPI3.Resources
{
    /// <summary>
    /// Reads the resources of one assembly in the current culture.
    /// </summary>
    public interface IResProvider
    {
        string GetString(string sKey);
        object GetObject(string sKey);
        Bitmap GetBitmap(string sKey);
        Icon GetIcon(string sKey);
        ImageList GetImageList(string sKey);
        string ErrorString { get; }
    }
}
