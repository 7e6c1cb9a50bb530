/*
 * Boxes a writer class reference as an object, so that TDBXMetaDataWriterFactory can store it
 * beside a dialect name in its string list and read it back through FClass when creating a writer.
 * The remaining members forward object and class queries to TObjectHelper, and the static
 * constructor first runs the DBXMetaDataWriterFactory unit class's static constructor.
 */
namespace ZaldeTix
{
    using System;
    using Elrevia.Delphi;

    internal partial class TWriterClassEntry
    {
        /// <summary>
        /// Set once by the constructor; CreateWriter reads it to build the 'ZaldeTix.' plus
        /// class-name key for the class registry.
        /// </summary>
        internal ClassReference FClass;

        internal TWriterClassEntry([Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))] ClassReference WriterClass)
        {
            FClass = WriterClass;
        }

        // Destructor
        public void Free()
        {
            // FreeWriterRegistry frees each entry through TObjectHelper.Free, the same call this
            // method makes.
            Elrevia.Delphi.TObjectHelper.Free(this);
        }

        // ClassType
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return Elrevia.Delphi.TObjectHelper.ClassType(this);
        }

        // ClassName
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string ClassName(nb Self)
        {
            // Each class-level query casts Self to ClassReference and forwards it to
            // TObjectHelper.
            return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
        }

        // ClassNameIs
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(nb Self, [System.Runtime.InteropServices.In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
        }

        // ClassParent
        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(nb Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
        }

        // ClassInfo
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(nb Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
        }

        // InheritsFrom
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(nb Self, ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
        }

        // MethodAddress
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(nb Self, [System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
        }

        // MethodName
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(nb Self, System.Reflection.MemberInfo ACode)
        {
            return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
        }

        // FieldAddress
        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
        }

        // Dispatch
        public void Dispatch(ref object Message)
        {
            Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
        }
        
        static TWriterClassEntry()
        {
            // Makes the DBXMetaDataWriterFactory unit class's static constructor run before this
            // class is first used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataWriterFactory).TypeHandle);
        }
    }
}
