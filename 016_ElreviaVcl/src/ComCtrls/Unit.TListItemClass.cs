/*
 * Alias descriptor whose GetOriginalType reports TListItem.mu, the same pattern as the combo item
 * alias classes.
 */
using System;
using BorCLX = Elrevia.Vcl;
using Elrevia.Vcl.ComCtrls;
using Elrevia.Vcl.Controls;
using Elrevia.Delphi;

namespace Elrevia.Vcl.ComCtrls
{
    public class TListItemClass : TAliasTypeBase
    {
        public Type GetOriginalType() {
            return(typeof(TListItem.mu));
        }
    }
}
