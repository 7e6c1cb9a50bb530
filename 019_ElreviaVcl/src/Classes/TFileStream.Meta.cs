/*
 * Metaclass for TFileStream, which extends TCLRStreamWrapper. It overrides the inherited
 * stream-based creator and adds two virtual __Create overloads that open by file name and mode,
 * one of them also taking a rights value.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;

namespace Elrevia.Vcl.Classes
{
public partial class TFileStream : TCLRStreamWrapper
{
    [System.Runtime.InteropServices.ComVisible(false)]
    [System.CLSCompliant(false)]
    public partial class MetaTFileStream : TCLRStreamWrapper.MetaTCLRStreamWrapper
    {
        public MetaTFileStream()
        {
            FInstanceTypeHandle = typeof(TFileStream).TypeHandle;
            FClassParent = TCLRStreamWrapper.MetaTCLRStreamWrapper.Instance;
        }
        static MetaTFileStream()
        {
            Instance = new TFileStream.MetaTFileStream();
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TFileStream).TypeHandle);
        }
        /// <summary>
        /// Mode and Rights are passed through as raw UInt16 and UInt32 values; no flags are checked
        /// or combined here.
        /// </summary>
        public virtual object __Create([System.Runtime.InteropServices.In] string FileName, UInt16 Mode)
        {
            return new TFileStream(FileName, Mode);
        }
        public virtual object __Create([System.Runtime.InteropServices.In] string FileName, UInt16 Mode, UInt32 Rights)
        {
            return new TFileStream(FileName, Mode, Rights);
        }
        /// <summary>
        /// Lets callers holding a MetaTCLRStreamWrapper reference get a TFileStream when that
        /// reference is this singleton.
        /// </summary>
        public override object __Create(System.IO.Stream AHandle)
        {
            return new TFileStream(AHandle);
        }
    }
}
}
