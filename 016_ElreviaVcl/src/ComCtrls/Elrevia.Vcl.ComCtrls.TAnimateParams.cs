/*
 * Groups the values that name a source: a file name, a TCommonAVI value, or a resource handle with
 * a name or numeric id. LayoutKind.Auto lets the runtime order the fields as it chooses.
 */
using System.Runtime.InteropServices;
using System;
using System.Runtime.CompilerServices;

namespace Elrevia.Vcl.ComCtrls {
    [StructLayout(LayoutKind.Auto)]
    internal struct TAnimateParams {
        public  String     FileName;
        public  TCommonAVI CommonAVI;
        public  int        ResHandle;
        public  String     ResName;
        public  int        ResId;
        static TAnimateParams() {
            RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
