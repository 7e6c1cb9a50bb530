/*
 * Alias descriptor whose GetOriginalType returns TComboExItems.mp, the type named by the
 * TAliasType attribute on GetItemsClass.
 */
using System;
using BorCLX = Elrevia.Vcl;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Delphi;

namespace Elrevia.Vcl.ComCtrls
{
    public class TComboExItemsClass : TAliasTypeBase
    {
        public Type GetOriginalType() {
            return(typeof(TComboExItems.mp));
        }
    }
}
