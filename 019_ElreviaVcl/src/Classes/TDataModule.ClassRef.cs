using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Classes
{
    /// <summary>
    /// TDataModule's class reference under the name its callers take it by (036's form container
    /// registers its custom module for it, 087's standard actions module derives from it).
    /// </summary>
    public partial class TDataModule
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __ncd3e8ee23cdc877b289c611b : ClassReference
        {
            public static __ncd3e8ee23cdc877b289c611b __nb235c1e93c71e7796b98d39c = new __ncd3e8ee23cdc877b289c611b();
            public __ncd3e8ee23cdc877b289c611b() { FInstanceTypeHandle = typeof(TDataModule).TypeHandle; }
            public virtual object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
            {
                return new TDataModule(AOwner, 0, TCreateNewMarker.CreateNew);
            }
        }
    }
}
