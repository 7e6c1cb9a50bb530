// The class reference (metaclass) of the ToolUtils unit's TOTAClass, under the name its class methods take it by.
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design.ToolUtils
{
    public partial class TOTAClass
    {
        [CLSCompliant(false), ComVisible(false)]
        public class TMetaClass : ClassReference
        {
            public TMetaClass()
            {
                FInstanceTypeHandle = typeof(TOTAClass).TypeHandle;
            }
        }
    }
}
