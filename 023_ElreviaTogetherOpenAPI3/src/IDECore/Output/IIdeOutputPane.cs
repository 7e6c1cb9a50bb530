/*
 * Writes text to one output pane, optionally activating it, and can also activate or clear the
 * pane.
 */
using System;

namespace Elrevia.Together.OpenAPI3.IDECore.Output
{
    public interface IIdeOutputPane
    {
        void OutputText(String sText);
        void OutputText(String sText, bool blnActivate);

        void Activate();
        void Clear();
    }
}
