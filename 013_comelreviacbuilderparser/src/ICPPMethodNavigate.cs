/*
 * Moves an editor view between methods of a named file, in a direction set by navType.
 */
namespace com.elrevia.cbuilder.parser {
    [com.ms.vjsharp.cor.JavaInterface]
    [System.Runtime.InteropServices.GuidAttribute("F1D0A90B-C0DC-4A9B-9C63-CFE504EDCEF2")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface ICPPMethodNavigate {
        /// <summary>
        /// navType takes one of these four values, 0 to 3.
        /// </summary>
        public const int ntUp = 0;
        public const int ntDown = 1;
        public const int ntHome = 2;
        public const int ntEnd = 3;
        bool Navigate(Elrevia.Studio.ToolsAPI.IOTAEditView editView, string fileName, int navType, bool classLock);
    }
}
