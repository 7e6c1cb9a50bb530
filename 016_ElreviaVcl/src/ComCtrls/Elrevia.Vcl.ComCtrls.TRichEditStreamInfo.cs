/*
 * Carries what one stream transfer needs: the TConversion, the TStream, the plain-text flag and
 * the Encoding. TRichEditStrings fills one per load or save and pins it with a GCHandle passed as
 * the stream cookie.
 */
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using System;
using System.Text;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;

namespace Elrevia.Vcl.ComCtrls {
    [StructLayout(LayoutKind.Auto)]
    public struct TRichEditStreamInfo {
        public  TConversion Converter;
        public  TStream     Stream;
        public  bool        PlainText;
        public  Encoding    Encoding;
        static TRichEditStreamInfo() {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
