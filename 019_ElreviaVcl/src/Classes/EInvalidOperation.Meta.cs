using System;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Classes
{
    /// <summary>
    /// EInvalidOperation's class reference under the hashed name the controls raise it by
    /// (EInvalidOperation.CreateFmt), with its one instance.
    /// </summary>
    public partial class EInvalidOperation
    {
        [CLSCompliant(false), ComVisible(false)]
        public class __n2638342b4b50bc1af2eb73ee : EInvalidOperationClass
        {
            public static readonly __n2638342b4b50bc1af2eb73ee Instance = new __n2638342b4b50bc1af2eb73ee();
        }
    }
}
