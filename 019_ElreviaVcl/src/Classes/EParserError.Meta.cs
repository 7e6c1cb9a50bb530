using System;

namespace Elrevia.Vcl.Classes
{
public partial class EParserError
{
    /// <summary>
    /// The class reference of EParserError that TParser raises its errors through.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MetaEParserError : Elrevia.Delphi.ClassReference
    {
        public static readonly MetaEParserError Instance = new MetaEParserError();
        public MetaEParserError()
        {
            FInstanceTypeHandle = typeof(EParserError).TypeHandle;
        }
    }
}
}
