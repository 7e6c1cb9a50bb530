/*
 * Gives XML schema translation a base translator and a factory that pairs translator classes with
 * a file extension. Translate records the file name and schema definition; subclasses read them
 * back through the FileName and SchemaDef properties. A factory stores an import class, an export
 * class, an extension and a description. CanImportFile and CanExportFile test a file name against
 * that extension. GetImportTranslator and GetExportTranslator then create a translator from the
 * matching class. Both classes also expose a shared set of object helpers and run Unit's class
 * constructor before first use.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.XmlSchema
{
    public partial class TXMLSchemaTranslator : IXMLSchemaTranslator
    {
        internal string fileName;
        internal IXMLSchemaDef schemaDef;
        /// <summary>
        /// Only stores its arguments, so overrides should call it before reading FileName or
        /// SchemaDef. Until then both properties return null.
        /// </summary>
        protected internal virtual void Translate([In] string FileName, [In] IXMLSchemaDef SchemaDef)
        {
            schemaDef = SchemaDef;
            fileName = FileName;
        }
        /// <summary>
        /// The explicit interface member forwards to the virtual method, so calls made through
        /// IXMLSchemaTranslator still reach a subclass override.
        /// </summary>
        void IXMLSchemaTranslator.Translate(string FileName, IXMLSchemaDef SchemaDef) { this.Translate(FileName, SchemaDef); }
        protected internal string FileName
        {
            get { return fileName; }
        }
        protected internal IXMLSchemaDef SchemaDef
        {
            get { return schemaDef; }
        }
        public TXMLSchemaTranslator() { }
        /// <summary>
        /// These object-model members each delegate to TObjectHelper with this instance or the
        /// given class reference.
        /// </summary>
        public void Free() { TObjectHelper.Free(this); }
        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType() { return TObjectHelper.ClassType(this); }
        public static string ClassName(MetaTXMLSchemaTranslator Self) { return TObjectHelper.ClassName(Self); }
        public static bool ClassNameIs(MetaTXMLSchemaTranslator Self, [In] string Name) { return
        TObjectHelper.ClassNameIs(Self, Name); }
        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(MetaTXMLSchemaTranslator Self) { return TObjectHelper.ClassParent(Self); }
        public static Type ClassInfo(MetaTXMLSchemaTranslator Self) { return TObjectHelper.ClassInfo(Self); }
        public static bool InheritsFrom(MetaTXMLSchemaTranslator Self,
        ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
        public static System.Reflection.MemberInfo MethodAddress(MetaTXMLSchemaTranslator Self, [In] string AName)
        { return TObjectHelper.MethodAddress(Self, AName); }
        public static string MethodName(MetaTXMLSchemaTranslator Self, System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
        public object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress(this, AName); }
        public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
        /// <summary>
        /// Forces Unit's static initialization to run before any member of this type is used.
        /// </summary>
        static TXMLSchemaTranslator() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
    }
    public class TSchemaTranslatorClass : TAliasTypeBase
    {
        public TSchemaTranslatorClass() { }
        /// <summary>
        /// Reports the translator class reference type. It is the alias named by the TAliasType
        /// attributes on the factory constructor's parameters.
        /// </summary>
        public Type GetOriginalType() { return typeof(TXMLSchemaTranslator.MetaTXMLSchemaTranslator); }
    }
    public partial class TXMLSchemaTranslatorFactory : IXMLSchemaTranslatorFactory
    {
        internal string description;
        internal string extension;
        /// <summary>
        /// Either class may be null; the matching CanImportFile or CanExportFile then returns false
        /// for every file name.
        /// </summary>
        internal TXMLSchemaTranslator.MetaTXMLSchemaTranslator importClass;
        internal TXMLSchemaTranslator.MetaTXMLSchemaTranslator exportClass;
        protected internal virtual bool CanExportFile([In] string FileName)
        {
            // Both conditions must hold: CompareText must return zero for the file's extracted
            // extension against the stored one, and an export class must be set. A matching
            // extension with a null exportClass still yields false.
            return Elrevia.Vcl.Units.SysUtils.CompareText(Elrevia.Vcl.Units.SysUtils.ExtractFileExt(FileName), extension) == 0 && (object)exportClass != null;
        }
        bool IXMLSchemaTranslatorFactory.CanExportFile(string FileName) { return this.CanExportFile(FileName); }
        protected internal virtual bool CanImportFile([In] string FileName)
        {
            return Elrevia.Vcl.Units.SysUtils.CompareText(Elrevia.Vcl.Units.SysUtils.ExtractFileExt(FileName), extension) == 0 && (object)importClass != null;
        }
        bool IXMLSchemaTranslatorFactory.CanImportFile(string FileName) { return this.CanImportFile(FileName); }
        protected internal IXMLSchemaTranslator GetExportTranslator()
        {
            // Creates an instance from exportClass. The double as-cast gives null, not an
            // exception, when that instance is not a TXMLSchemaTranslator. Callers should check
            // CanExportFile first, since it is what guards against a null exportClass.
            return exportClass.__n44d8890f883820620ec58307() as TXMLSchemaTranslator as IXMLSchemaTranslator;
        }
        IXMLSchemaTranslator IXMLSchemaTranslatorFactory.GetExportTranslator() { return this.GetExportTranslator
        (); }
        protected internal IXMLSchemaTranslator GetImportTranslator()
        {
            // Mirrors GetExportTranslator for importClass. CanImportFile is the check that rules
            // out a null class.
            return importClass.__n44d8890f883820620ec58307() as TXMLSchemaTranslator as IXMLSchemaTranslator;
        }
        IXMLSchemaTranslator IXMLSchemaTranslatorFactory.GetImportTranslator() { return this.GetImportTranslator
        (); }
        protected internal string GetTranslatorDescription() { return description; }
        string IXMLSchemaTranslatorFactory.GetTranslatorDescription() { return this.GetTranslatorDescription(); }
        /// <summary>
        /// Stores the arguments as given, without validation. The extension must be in the same
        /// form that ExtractFileExt returns for the comparisons in CanImportFile and CanExportFile
        /// to succeed.
        /// </summary>
        public TXMLSchemaTranslatorFactory([TAliasType(typeof(TSchemaTranslatorClass))]
        TXMLSchemaTranslator.MetaTXMLSchemaTranslator ImportClass, [TAliasType(typeof(TSchemaTranslatorClass))]
        TXMLSchemaTranslator.MetaTXMLSchemaTranslator ExportClass, [In] string Extension, [In] string Description)
        {
            importClass = ImportClass;
            exportClass = ExportClass;
            extension = Extension;
            description = Description;
        }
        public void Free() { TObjectHelper.Free(this); }
        [return: TAliasType(typeof(TClass))]
        public ClassReference ClassType() { return TObjectHelper.ClassType(this); }
        public static string ClassName(MetaTXMLSchemaTranslatorFactory Self) { return TObjectHelper.ClassName(Self); }
        public static bool ClassNameIs(MetaTXMLSchemaTranslatorFactory Self, [In] string Name) { return
        TObjectHelper.ClassNameIs(Self, Name); }
        [return: TAliasType(typeof(TClass))]
        public static ClassReference ClassParent(MetaTXMLSchemaTranslatorFactory Self) { return TObjectHelper.ClassParent(Self); }
        public static Type ClassInfo(MetaTXMLSchemaTranslatorFactory Self) { return TObjectHelper.ClassInfo(Self); }
        public static bool InheritsFrom(MetaTXMLSchemaTranslatorFactory Self,
        ClassReference AClass) { return TObjectHelper.InheritsFrom(Self, AClass); }
        public static System.Reflection.MemberInfo MethodAddress(MetaTXMLSchemaTranslatorFactory Self, [In] string AName)
        { return TObjectHelper.MethodAddress(Self, AName); }
        public static string MethodName(MetaTXMLSchemaTranslatorFactory Self, System.Reflection.MemberInfo ACode) { return TObjectHelper.MethodName(Self, ACode); }
        public object FieldAddress([In] string AName) { return TObjectHelper.FieldAddress(this, AName); }
        public void Dispatch(ref object Message) { TObjectHelper.Dispatch(this, ref Message); }
        /// <summary>
        /// Runs Unit's class constructor, as the translator's static constructor does.
        /// </summary>
        static TXMLSchemaTranslatorFactory() { System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle); }
    }
}
