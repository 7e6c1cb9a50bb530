/*
 * Metaclass for TCLRStreamWrapper, a TStream subclass whose constructor takes a System.IO.Stream.
 * It names MetaTStream's singleton as its parent and creates wrappers only from a given stream.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Classes
{
public partial class TCLRStreamWrapper : TStream, System.IDisposable
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MetaTCLRStreamWrapper : TStream.MetaTStream
    {
        public MetaTCLRStreamWrapper()
        {
            FInstanceTypeHandle = typeof(TCLRStreamWrapper).TypeHandle;
            FClassParent = TStream.MetaTStream.Instance;
        }
        static MetaTCLRStreamWrapper()
        {
            Instance = new TCLRStreamWrapper.MetaTCLRStreamWrapper();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCLRStreamWrapper).TypeHandle);
        }
        /// <summary>
        /// Declared virtual here and overridden by MetaTFileStream, so calling it through this type
        /// on that singleton returns a TFileStream.
        /// </summary>
        public virtual object __Create(System.IO.Stream AHandle)
        {
            return new TCLRStreamWrapper(AHandle);
        }
    }
}
}
