using System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.ComCtrls
{
    /// <summary>
    /// Alias descriptor for the status panel class type.
    /// </summary>
    public class TStatusPanelClass : TAliasTypeBase
    {
        public Type GetOriginalType() {
            return(typeof(TStatusPanel.nn));
        }
    }
}
