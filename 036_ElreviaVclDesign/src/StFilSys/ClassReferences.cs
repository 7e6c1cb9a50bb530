// The class reference (metaclass) of the StFilSys unit's TStringsFileSystem, under the name its
// class methods take it by; the frame record its Open hands to DoExceptionCantFindComponent; and
// the fields of the open property file and its stream, under the names their bodies read.
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Design.StFilSys
{
    public partial class TStringsFileSystem
    {
        [CLSCompliant(false), ComVisible(false)]
        public class TMetaClass : ClassReference
        {
            public TMetaClass() { FInstanceTypeHandle = typeof(TStringsFileSystem).TypeHandle; }
        }

        /// <summary>The file name being opened, as the error reports it.</summary>
        internal struct TRedirectedRecord
        {
            public string FileName;
        }
    }

    public partial class TActiveTStringsProperty
    {
        internal Component og;                  // the component whose property is edited
        internal string oh;                     // the property's name
        internal IOTAModule oi;                 // the file's module in the IDE
        internal IOTAFormEditor oj;             // the component's form editor
        internal int FID;                       // the index in the file system's FIDs
        internal int b;                         // the file's age (DiskAge)
        internal bool Disposed_;
        public static TActiveTStringsProperty_class_impl TActiveTStringsProperty_class;
    }

    public partial class TStringsStream
    {
        internal Component ol;                  // the component whose property is edited
        internal TActiveTStringsProperty oo;    // the open property file
        internal TStrings om;                   // the property's strings
        internal bool op;                       // written to since it was opened
        public static TStringsStream_class_impl TStringsStream_class;
    }
}
