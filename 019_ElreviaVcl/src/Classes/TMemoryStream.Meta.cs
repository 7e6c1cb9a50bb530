/*
 * Metaclass for TMemoryStream, which extends TCustomMemoryStream. It links to
 * MetaTCustomMemoryStream's singleton as its parent and overrides the parameterless __Create.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Classes
{
public partial class TMemoryStream : TCustomMemoryStream
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MetaTMemoryStream : TCustomMemoryStream.MetaTCustomMemoryStream
    {
        public MetaTMemoryStream()
        {
            FInstanceTypeHandle = typeof(TMemoryStream).TypeHandle;
            FClassParent = TCustomMemoryStream.MetaTCustomMemoryStream.Instance;
        }
        static MetaTMemoryStream()
        {
            Instance = new TMemoryStream.MetaTMemoryStream();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMemoryStream).TypeHandle);
        }
        /// <summary>
        /// Replaces the inherited Activator-based creator with a direct constructor call, so a
        /// MetaTCustomMemoryStream reference to this singleton yields a TMemoryStream.
        /// </summary>
        public override object __Create()
        {
            return new TMemoryStream();
        }
    }
}
}
