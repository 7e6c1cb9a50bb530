/*
 * Names a TStringList subclass that adds no members; its constructor only runs the base one.
 */
using System;

namespace Elrevia.Vcl
{
    // TTabList

    public class TTabList : TStringList
    {
        public TTabList()
        {
        }
    }
}
