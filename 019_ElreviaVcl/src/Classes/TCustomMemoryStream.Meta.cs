/*
 * Metaclass for the abstract TCustomMemoryStream, linked to MetaTStream's singleton as its parent;
 * MetaTMemoryStream in turn names this singleton as its own parent.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Classes
{
public abstract partial class TCustomMemoryStream : TStream
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MetaTCustomMemoryStream : TStream.MetaTStream
    {
        public MetaTCustomMemoryStream()
        {
            FInstanceTypeHandle = typeof(TCustomMemoryStream).TypeHandle;
            FClassParent = TStream.MetaTStream.Instance;
        }
        static MetaTCustomMemoryStream()
        {
            Instance = new TCustomMemoryStream.MetaTCustomMemoryStream();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomMemoryStream).TypeHandle);
        }
        /// <summary>
        /// Unlike the other metaclasses here, this override builds its result through
        /// Activator.CreateInstance on TCustomMemoryStream rather than a constructor call.
        /// MetaTMemoryStream overrides it again to return a TMemoryStream.
        /// </summary>
        public override object __Create()
        {
            return Activator.CreateInstance(typeof(TCustomMemoryStream));
        }
    }
}
}
