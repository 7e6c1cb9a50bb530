namespace Elrevia.Vcl.WinUtils
{
    // The class references of the WinUtils classes, named as their class methods call them, and
    // the safe-array error's constructor from an HRESULT.

    internal partial class ESafeArrayError
    {
        internal partial class jc : Elrevia.Delphi.ClassReference
        {
            public jc() { FInstanceTypeHandle = typeof(ESafeArrayError).TypeHandle; }
        }

        public ESafeArrayError([Elrevia.Vcl.Windows.HRESULT] int AResult, [System.Runtime.InteropServices.In, System.Runtime.InteropServices.DefaultParameterValue("")] string AMessage) : base(AMessage)
        {
            FErrorCode = AResult;
        }
    }

    internal partial class TObjectInstance
    {
        internal partial class ja : Elrevia.Delphi.ClassReference
        {
            public ja() { FInstanceTypeHandle = typeof(TObjectInstance).TypeHandle; }
        }
    }
}
