/*
 * Defines fixed strings as public constants, one group per class: three "DSMetadata."-prefixed
 * method names, and the column names of method, method-parameter and package listings. Each of the
 * four classes also carries the same set of TObject-style members. The instance members pass this,
 * the static ones pass a class reference, and all of them forward to Elrevia.Delphi.TObjectHelper.
 * Every static constructor runs the ZaldeTix.Units.DSNames type initializer, so touching any one
 * of these classes first brings that unit up. The runtime runs that initializer once, however many
 * of the classes trigger it.
 */
namespace ZaldeTix {
    using Elrevia.Delphi;
    using ZaldeTix;
    using ZaldeTix.Common;
    using Elrevia.Vcl.Units;
    using Elrevia.Vcl;
    using global::System.Runtime.InteropServices;
    using Elrevia.Delphi.Units;
    using ZaldeTix.Units;
    using System.Data;
    using global::System.Reflection;
    using System;
    using TDSMetadataMethodsClass = Elrevia.Delphi.ClassReference;
    using TDSMethodColumnsClass = Elrevia.Delphi.ClassReference;
    using TDSMethodParametersColumnsClass = Elrevia.Delphi.ClassReference;
    using TDSPackageColumnsClass = Elrevia.Delphi.ClassReference;
    
    
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DSNames")]
    public partial class TDSMetadataMethods {
        
        /// <summary>
        /// C# const values are copied into every caller at build time, so changing one of these
        /// strings takes effect only in assemblies rebuilt against it. Compare whole names, since
        /// all three share the "DSMetadata." prefix.
        /// </summary>
        public const string GetDatabase = "DSMetadata.GetDatabase";
        
        public const string GetProcedures = "DSMetadata.GetProcedures";
        
        public const string GetProcedureParameters = "DSMetadata.GetProcedureParameters";
        
        /// <summary>
        /// Release is left to TObjectHelper.Free. The class adds no cleanup of its own here.
        /// </summary>
        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
        
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType() {
            Elrevia.Delphi.ClassReference result = Elrevia.Delphi.TObjectHelper.ClassType(this);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(TDSMetadataMethodsClass Self) {
            string result = Elrevia.Delphi.TObjectHelper.ClassName(Self);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(TDSMetadataMethodsClass Self, [global::System.Runtime.InteropServices.In()] string Name) {
            bool result = Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(TDSMetadataMethodsClass Self) {
            Elrevia.Delphi.ClassReference result = Elrevia.Delphi.TObjectHelper.ClassParent(Self);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static global::System.Type ClassInfo(TDSMetadataMethodsClass Self) {
            global::System.Type result = Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(TDSMetadataMethodsClass Self, Elrevia.Delphi.ClassReference AClass) {
            bool result = Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static global::System.Reflection.MemberInfo MethodAddress(TDSMetadataMethodsClass Self, [global::System.Runtime.InteropServices.In()] string AName) {
            global::System.Reflection.MemberInfo result = Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(TDSMetadataMethodsClass Self, global::System.Reflection.MemberInfo ACode) {
            string result = Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
            return result;
        }
        
        /// <summary>
        /// The field is looked up by name on this instance, and the result is typed only as object.
        /// </summary>
        public object FieldAddress([global::System.Runtime.InteropServices.In()] string AName) {
            object result = Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
            return result;
        }
        
        /// <summary>
        /// Message is passed by ref, so TObjectHelper.Dispatch can replace the caller's object.
        /// Read it again after the call.
        /// </summary>
        public void Dispatch(ref object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Runs the DSNames unit initializer before any member of this class is first used.
        /// </summary>
        static TDSMetadataMethods() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DSNames).TypeHandle);
        }
    }
    
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DSNames")]
    public partial class TDSMethodColumns {
        
        /// <summary>
        /// Column names for a method listing. MethodAlias and ServerClassName hold the same strings
        /// as in TDSMethodParametersColumns, so rows from both listings can be matched on those two
        /// columns.
        /// </summary>
        public const string MethodAlias = "MethodAlias";
        
        public const string ServerClassName = "ServerClassName";
        
        /// <summary>
        /// The string stored here is "MethodName", not "ServerMethodName", so code that reads a
        /// column by name must use this constant's value.
        /// </summary>
        public const string ServerMethodName = "MethodName";
        
        /// <summary>
        /// RoleName appears only in the method listing and has no counterpart among the parameter
        /// columns.
        /// </summary>
        public const string RoleName = "RoleName";
        
        /// <summary>
        /// Forwards to TObjectHelper.Free exactly as the other three classes do.
        /// </summary>
        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
        
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType() {
            Elrevia.Delphi.ClassReference result = Elrevia.Delphi.TObjectHelper.ClassType(this);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(TDSMethodColumnsClass Self) {
            string result = Elrevia.Delphi.TObjectHelper.ClassName(Self);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(TDSMethodColumnsClass Self, [global::System.Runtime.InteropServices.In()] string Name) {
            bool result = Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(TDSMethodColumnsClass Self) {
            // Forwards unchanged, so the parent reported is whatever TObjectHelper finds for Self.
            Elrevia.Delphi.ClassReference result = Elrevia.Delphi.TObjectHelper.ClassParent(Self);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static global::System.Type ClassInfo(TDSMethodColumnsClass Self) {
            global::System.Type result = Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(TDSMethodColumnsClass Self, Elrevia.Delphi.ClassReference AClass) {
            // The same forwarding as the InheritsFrom above, with the parameter typed through this
            // class's alias.
            bool result = Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static global::System.Reflection.MemberInfo MethodAddress(TDSMethodColumnsClass Self, [global::System.Runtime.InteropServices.In()] string AName) {
            global::System.Reflection.MemberInfo result = Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(TDSMethodColumnsClass Self, global::System.Reflection.MemberInfo ACode) {
            string result = Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
            return result;
        }
        
        /// <summary>
        /// Returns object, so callers must cast the result to the type they expect.
        /// </summary>
        public object FieldAddress([global::System.Runtime.InteropServices.In()] string AName) {
            object result = Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
            return result;
        }
        
        /// <summary>
        /// The helper may replace Message through ref, as in the other classes.
        /// </summary>
        public void Dispatch(ref object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Triggers the same DSNames initializer as the other three classes, so whichever class is
        /// used first runs it.
        /// </summary>
        static TDSMethodColumns() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DSNames).TypeHandle);
        }
    }
    
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DSNames")]
    public partial class TDSMethodParametersColumns {
        
        /// <summary>
        /// Column names for a method-parameter listing. Each row is identified by MethodAlias and
        /// ServerClassName, shared with TDSMethodColumns, plus the method and parameter name.
        /// </summary>
        public const string MethodAlias = "MethodAlias";
        
        public const string ServerClassName = "ServerClassName";
        
        /// <summary>
        /// This stores "MethodName", the same string as TDSMethodColumns.ServerMethodName.
        /// </summary>
        public const string ServerMethodName = "MethodName";
        
        /// <summary>
        /// The parameter's name column is stored as just "Name". A lookup using the identifier
        /// "ParameterName" would not find it.
        /// </summary>
        public const string ParameterName = "Name";
        
        /// <summary>
        /// ParameterTypeName and ParameterTypeUnit are separate columns, so a parameter's type is
        /// read as two strings.
        /// </summary>
        public const string ParameterTypeName = "ParameterTypeName";
        
        public const string ParameterTypeUnit = "ParameterTypeUnit";
        
        /// <summary>
        /// ParameterDirection and DbxParameterDirection are two distinct columns with different
        /// strings. Pick the one matching the value wanted.
        /// </summary>
        public const string ParameterDirection = "ParameterDirection";
        
        /// <summary>
        /// The string stored here is "DBXType", not "DbxDataType".
        /// </summary>
        public const string DbxDataType = "DBXType";
        
        public const string DbxParameterDirection = "DBXParameterDirection";
        
        /// <summary>
        /// Delegates to TObjectHelper.Free like the rest of this file.
        /// </summary>
        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
        
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType() {
            Elrevia.Delphi.ClassReference result = Elrevia.Delphi.TObjectHelper.ClassType(this);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(TDSMethodParametersColumnsClass Self) {
            string result = Elrevia.Delphi.TObjectHelper.ClassName(Self);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(TDSMethodParametersColumnsClass Self, [global::System.Runtime.InteropServices.In()] string Name) {
            // Name carries the In attribute and is passed straight through for the comparison.
            bool result = Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(TDSMethodParametersColumnsClass Self) {
            Elrevia.Delphi.ClassReference result = Elrevia.Delphi.TObjectHelper.ClassParent(Self);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static global::System.Type ClassInfo(TDSMethodParametersColumnsClass Self) {
            // Returns a System.Type through TObjectHelper.ClassInfo.
            global::System.Type result = Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(TDSMethodParametersColumnsClass Self, Elrevia.Delphi.ClassReference AClass) {
            bool result = Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static global::System.Reflection.MemberInfo MethodAddress(TDSMethodParametersColumnsClass Self, [global::System.Runtime.InteropServices.In()] string AName) {
            // The MemberInfo returned here is the input MethodName expects.
            global::System.Reflection.MemberInfo result = Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(TDSMethodParametersColumnsClass Self, global::System.Reflection.MemberInfo ACode) {
            string result = Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
            return result;
        }
        
        public object FieldAddress([global::System.Runtime.InteropServices.In()] string AName) {
            // The field is looked up by name on this instance through TObjectHelper.
            object result = Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
            return result;
        }
        
        public void Dispatch(ref object Message) {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Shares the DSNames initializer with the other classes. Its effects are already done if
        /// another of them ran first.
        /// </summary>
        static TDSMethodParametersColumns() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DSNames).TypeHandle);
        }
    }
    
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DSNames")]
    public partial class TDSPackageColumns {
        
        /// <summary>
        /// The package listing has a single named column here, "PackageName".
        /// </summary>
        public const string PackageName = "PackageName";
        
        public void Free() {
            Elrevia.Delphi.TObjectHelper.Free(this);
        }
        
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType() {
            Elrevia.Delphi.ClassReference result = Elrevia.Delphi.TObjectHelper.ClassType(this);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(TDSPackageColumnsClass Self) {
            // Works from a class reference alone, so no TDSPackageColumns instance is needed.
            string result = Elrevia.Delphi.TObjectHelper.ClassName(Self);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(TDSPackageColumnsClass Self, [global::System.Runtime.InteropServices.In()] string Name) {
            bool result = Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(TDSPackageColumnsClass Self) {
            // Parent lookup on Self through TObjectHelper.ClassParent.
            Elrevia.Delphi.ClassReference result = Elrevia.Delphi.TObjectHelper.ClassParent(Self);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static global::System.Type ClassInfo(TDSPackageColumnsClass Self) {
            global::System.Type result = Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(TDSPackageColumnsClass Self, Elrevia.Delphi.ClassReference AClass) {
            // Same forwarding as the other InheritsFrom members, with Self typed as
            // TDSPackageColumnsClass.
            bool result = Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static global::System.Reflection.MemberInfo MethodAddress(TDSPackageColumnsClass Self, [global::System.Runtime.InteropServices.In()] string AName) {
            global::System.Reflection.MemberInfo result = Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
            return result;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(TDSPackageColumnsClass Self, global::System.Reflection.MemberInfo ACode) {
            // Maps a MemberInfo from MethodAddress back to a name.
            string result = Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
            return result;
        }
        
        public object FieldAddress([global::System.Runtime.InteropServices.In()] string AName) {
            object result = Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
            return result;
        }
        
        public void Dispatch(ref object Message) {
            // Message may come back changed through ref.
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        /// <summary>
        /// Running the DSNames unit initializer here keeps its effects in place before the first
        /// use of PackageName through this class.
        /// </summary>
        static TDSPackageColumns() {
            global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DSNames).TypeHandle);
        }
    }
}
