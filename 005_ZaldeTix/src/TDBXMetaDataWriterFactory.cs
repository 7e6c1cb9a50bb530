/*
 * Keeps a process-wide list of metadata writer classes by dialect name and makes opened writers
 * from it. RegisterWriter adds the dialect to FProviderRegistry with its class reference boxed in
 * a TWriterClassEntry, and registers the class in the shared class registry. CreateWriter finds
 * the dialect, creates an instance through that registry and opens it. FreeWriterRegistry frees
 * the entries and then the list. The remaining members forward object and class queries to
 * TObjectHelper.
 */
namespace ZaldeTix
{
    using System;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using Elrevia.Vcl.Units;

    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXMetaDataWriterFactory")]
    public partial class TDBXMetaDataWriterFactory
    {
        /// <summary>
        /// Maps each dialect name to a TWriterClassEntry stored as the item's object;
        /// RegisterWriter and CreateWriter need it to exist, and FreeWriterRegistry sets it to
        /// null.
        /// </summary>
        internal static Elrevia.Vcl.Classes.TStringList FProviderRegistry;

        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void RegisterWriter(na Self, string DialectName, [Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))] ClassReference WriterClass)
        {
            // The list entry is added on every call; the class-registry entry below is added only
            // when its key is absent.
            FProviderRegistry.AddObject(DialectName, (System.Object) new TWriterClassEntry(WriterClass));
            TClassRegistry registry = ZaldeTix.TClassRegistry.GetClassRegistry(null);
            // This key, 'ZaldeTix.' plus the class name, is the one CreateWriter uses to create
            // instances.
            string name = "ZaldeTix." + Elrevia.Delphi.TObjectHelper.ClassName(WriterClass);
            if ( !registry.HasClass(name) )
            {
                registry.RegisterClass(name, WriterClass, System.Reflection.Assembly.GetCallingAssembly());
            }
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void UnRegisterWriter(na Self, string DialectName, [Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))] ClassReference WriterClass)
        {
            // Removes the class-registry entry under the 'ZaldeTix.' plus class-name key.
            ZaldeTix.TClassRegistry.GetClassRegistry(null).UnregisterClass("ZaldeTix." + Elrevia.Delphi.TObjectHelper.ClassName(WriterClass));
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static void FreeWriterRegistry(na Self)
        {
            // Each boxed entry is freed before the list, since the list is the only place it is
            // held; the field is then cleared.
            int Count = ((TStrings)FProviderRegistry).Count;
            for (int Index = 0; Index < Count; Index++)
            {
                Elrevia.Delphi.TObjectHelper.Free((System.Object)((TStrings)FProviderRegistry).get_Objects(Index));
            }
            
            ((TStrings)FProviderRegistry).Free();
            FProviderRegistry = null;
        }
        
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static ZaldeTix.TDBXMetaDataWriter CreateWriter(na Self, string DialectName)
        {
            const int NoMetaDataProviderErrorCode = 22;
            // Looks up the dialect with the list's IndexOf; a missing dialect throws TDBXError
            // with code 22 and a message that names the dialect and lists driver units to add.
            int Index = FProviderRegistry.IndexOf(DialectName);
            ZaldeTix.TDBXMetaDataWriter Result = default(ZaldeTix.TDBXMetaDataWriter);
            if ( Index < 0 )
            {
                throw new TDBXError(NoMetaDataProviderErrorCode, Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SNoMetadataProvider"), new object []{DialectName}) + "  Add driver unit to your uses (DbxInterBase or DbxDb2 or DbxMsSql or DBXMySQL or DbxOracle or DbxSybaseASA or DbxSybaseASE)");
            }
            
            TWriterClassEntry Box = (TWriterClassEntry)(System.Object)((TStrings)FProviderRegistry).get_Objects(Index);
            // Creates the writer through the class registry by the class-name key, so the writer
            // class must still be registered there; the writer is opened before the caller gets
            // it.
            Result = (TDBXMetaDataWriter)(TClassRegistry.GetClassRegistry(null).CreateInstance("ZaldeTix." + Elrevia.Delphi.TObjectHelper.ClassName(Box.FClass)));
            (Result).Open();
            return Result;
        }
        
        // Destructor
        public void Free()
        {
            // Free and the class-level methods below forward to TObjectHelper, passing either this
            // instance or Self cast to ClassReference.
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
        public static string ClassName(na Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
        }

        // ClassNameIs
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool ClassNameIs(na Self, [System.Runtime.InteropServices.In] string Name)
        {
            return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
        }

        // ClassParent
        [Elrevia.Delphi.TMethodAttribute(4u)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))]
        public static ClassReference ClassParent(na Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
        }

        // ClassInfo
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Type ClassInfo(na Self)
        {
            return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
        }

        // InheritsFrom
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static bool InheritsFrom(na Self, ClassReference AClass)
        {
            return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
        }

        // MethodAddress
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static System.Reflection.MemberInfo MethodAddress(na Self, [System.Runtime.InteropServices.In] string AName)
        {
            return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
        }

        // MethodName
        [Elrevia.Delphi.TMethodAttribute(4u)]
        public static string MethodName(na Self, System.Reflection.MemberInfo ACode)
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
        
        static TDBXMetaDataWriterFactory()
        {
            // Runs the DBXMetaDataWriterFactory unit class's static constructor before this class
            // is used; RunClassConstructor does nothing if it has already run.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXMetaDataWriterFactory).TypeHandle);
        }
    }
}
