/*
 * Wraps a source string and a timestamp so they can be handed over as an IOTAFile. Both values are
 * fixed when the object is built. The TDateTime is converted to System.DateTime once, in the
 * constructor, so Age always returns that same moment. Source and Age are explicit interface
 * implementations, so callers reach them only through an IOTAFile reference, not through a
 * TOTAFile variable. The object keeps no other state.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;

namespace Elrevia.Vcl.Design.StrEdit {
    internal class TOTAFile : IOTAFile {
        internal string FSource;
        internal System.DateTime FAge;
        public TOTAFile([In] string ASource, TDateTime AAge) {
            FSource = ASource;
            // An explicit cast, so the result depends on the conversion TDateTime defines.
            FAge = (System.DateTime)AAge;
        }
        string IOTAFile.Source {
            get { return FSource; }
        }
        System.DateTime IOTAFile.Age {
            get { return FAge; }
        }
        /// <summary>
        /// These members only forward to TObjectHelper with this object or the given Type converted
        /// to a ClassReference.
        /// </summary>
        public void Free() {
            TObjectHelper.Free(this);
        }
        [return: TAliasType(typeof(TClass))]
        public Elrevia.Delphi.ClassReference ClassType() {
            return TObjectHelper.ClassType(this);
        }
        public static string ClassName(Type Self) {
            return TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
        }
        public static bool ClassNameIs(Type Self, [In] string Name) {
            return TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
        }
        [return: TAliasType(typeof(TClass))]
        public static Elrevia.Delphi.ClassReference ClassParent(Type Self) {
            return TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
        }
        public static System.Type ClassInfo(Type Self) {
            return TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
        }
        public static bool InheritsFrom(Type Self, Elrevia.Delphi.ClassReference AClass) {
            return TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
        }
        public static MemberInfo MethodAddress(Type Self, [In] string AName) {
            return TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
        }
        public static string MethodName(Type Self, MemberInfo ACode) {
            return TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
        }
        public object FieldAddress([In] string AName) {
            return TObjectHelper.FieldAddress(this, AName);
        }
        public void Dispatch(ref object Message) {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
