/*
 * Holds an application window handle and its window procedure.
 */
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.Forms
{
    public class TApplicationResources
    {
        internal uint FHandle;
        internal TFNWndProc FWndProc;
    }
}
