/*
 * Alias descriptor whose GetOriginalType returns TComboExItem.mq, the type named by the TAliasType
 * attribute on GetItemClass.
 */
using System;
using BorCLX = Elrevia.Vcl;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Delphi;

namespace Elrevia.Vcl.ComCtrls
{
    public class TComboExItemClass : TAliasTypeBase
    {
        public Type GetOriginalType() {
            return(typeof(TComboExItem.mq));
        }
    }
}
