/*
 * Reads a form file into a byte array. If the extension is .DFM or .NFM and the first byte is 255,
 * the file's bytes are returned unchanged. Other files with those extensions are converted with
 * Classes.Unit.ObjectTextToResource into a memory stream, whose contents are returned. Any other
 * extension gives an empty array. The file stream is freed in every case, including when an
 * exception is thrown.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.DfmConvert
{
    /// <summary>
    /// Class TConvert
    /// </summary>
    public class TConvert
    {
        /// <summary>
        /// Class reference for TConvert: its static constructor creates the single Instance and
        /// then forces TConvert's static constructor to run.
        /// </summary>
        [CLSCompliant(false)]
        [ComVisible(false)]
        public class MetaTConvert : ClassReference
        {
            internal static MetaTConvert Instance;
            public MetaTConvert()
            {
                FInstanceTypeHandle = typeof(TConvert).TypeHandle;
            }
            static MetaTConvert()
            {
                Instance = new MetaTConvert();
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TConvert).TypeHandle);
            }
            /// <summary>
            /// Returns a fresh TConvert built with the parameterless constructor.
            /// </summary>
            virtual public object __n44d8890f883820620ec58307()
            {
                return new TConvert();
            }
        }
#pragma warning disable 108
        /// <summary>static GetBytes</summary>
        public static byte[] GetBytes([In] string FileName)
        {
            TStream SS = new TFileStream(FileName, 32);
            byte[] result = default;
            byte B = default;
            try
            {
                string E = Elrevia.Vcl.Units.SysUtils.ExtractFileExt(FileName);
                TStream TS;
                // AnsiCompareFileName is used for the comparison, so ".dfm" also matches. The last
                // else below pairs with this if, not with the inner one.
                if ((Elrevia.Vcl.Units.SysUtils.AnsiCompareFileName(E, ".DFM") == 0) || (Elrevia.Vcl.Units.SysUtils.AnsiCompareFileName(E, ".NFM") == 0))
                if ((SS.Read(ref B, 1) == 1) && (B == 255))
                {
                    // The test read moved the position to 1, so it is rewound to copy the whole
                    // file, first byte included.
                    SS.Position = 0L;
                    result = new byte[System.Math.Max((int)SS.Size, 0)];
                    SS.ReadBuffer(result, result.Length);
                }
                else
                {
                    // Also reached for an empty file, because Read then returns 0. Rewinding lets
                    // the conversion start from the first byte.
                    SS.Position = 0L;
                    TS = new TMemoryStream();
                    Classes.Unit.ObjectTextToResource(SS, TS);
                    // Rewound so the copy starts at the first byte the conversion wrote.
                    TS.Position = 0L;
                    result = new byte[System.Math.Max((int)TS.Size, 0)];
                    TS.ReadBuffer(result, result.Length);
                }
                else
                {
                    result = new byte[0];
                }
            }
            finally
            {
                SS.Free();
            }
            return result;
        }

#pragma warning restore 108
    }
}
