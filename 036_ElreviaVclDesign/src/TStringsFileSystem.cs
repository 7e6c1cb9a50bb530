/*
 * Exposes string-list properties of design-time components to the IDE as named files, implementing
 * IOTAFileSystem. GetTStringsProperty keeps one TActiveTStringsProperty per identifier in a string
 * list. It creates the property on the first request and links it to the module that the IDE's
 * module services find under that identifier. FileExists and FileAge answer from that registry,
 * while the rename, delete and naming calls return fixed results. GetFileStream resolves a file
 * name to a component and property name and throws if no component is found.
 */
namespace Elrevia.Vcl.Design {
    using Elrevia.Vcl.Design.Units;
    using System;
    using System.ComponentModel;
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TUnitName("Elrevia.Vcl.Design.StFilSys")]
    public partial class TStringsFileSystem : Elrevia.Studio.ToolsAPI.IOTAFileSystem, IDisposable
    {
        #region Fields
        /// <summary>
        /// Registry from identifier to property. The strings hold the identifiers and the objects
        /// hold the TActiveTStringsProperty instances; FileAge, FileExists and GetTStringsProperty
        /// all look names up here.
        /// </summary>
        internal TStringList FActiveTStringsProperties;

        #endregion

        #region Fields

        /// <summary>
        /// Guards Dispose so that the registry is freed only once.
        /// </summary>
        protected internal bool Disposed_;

        #endregion

        #region Constructors

        public TStringsFileSystem()
        {
            FActiveTStringsProperties = new TStringList();
        }

        #endregion

        #region Methods

        public virtual void Dispose()
        {
            if (!Disposed_)
            {
                FActiveTStringsProperties.Free();
                Disposed_ = true;
            }
        }
        
        /// <summary>
        /// Returns the property registered for IDent, or creates and registers one. Later calls
        /// with the same identifier reuse it and ignore AComponent and APropertyName.
        /// </summary>
        public TActiveTStringsProperty GetTStringsProperty([In] string IDent, Component AComponent, [In] string APropertyName)
        {
            TActiveTStringsProperty result;
            int I;
            Elrevia.Studio.ToolsAPI.IOTAModuleServices ModuleServices;
            I = FActiveTStringsProperties.IndexOf(IDent);
            if (I > -1)
            {
                result = FActiveTStringsProperties.get_Objects(I) as TActiveTStringsProperty;
            }
            else
            {
                // New properties are created with the global Application as owner.
                result = new TActiveTStringsProperty(Elrevia.Vcl.Units.Forms.Application, AComponent, APropertyName);
                ModuleServices = (Elrevia.Studio.ToolsAPI.IOTAModuleServices)(Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAModuleServices)));
                // Links the property to the module found under the same identifier, using the
                // IDE's module services.
                result.Module = ModuleServices.FindModule(IDent);
                // Stores the position that AddObject reports in the property's FIndex, so the
                // property knows its slot in the registry.
                result.FIndex = FActiveTStringsProperties.AddObject(IDent, result);
            }
            return result;
        }
        

        /// <summary>
        /// Splits the file name into a component and a property name through
        /// StFilSys.FindFormAndComponent. A null component means the name did not resolve, and an
        /// exception naming the file is raised.
        /// </summary>
        public System.IO.Stream GetFileStream(string FileName, int Mode)
        { 
            System.IO.Stream result = null;
            Component Component = null;
            string PropertyName = null;
            
            // The name is wrapped in a holder so that the raising helper can take it by reference.
            FileNameHolder V;
            V.FileName = FileName;
            StFilSys.FindFormAndComponent(V.FileName, ref Component, ref PropertyName);
            if (Component == null)
            {
                RaiseUnableToFindComponent(ref V);
            };
            
        	return result; 
        }
            
        
        /// <summary>
        /// Returns the registered property's DiskAge, or -1 for a name with no registered property.
        /// </summary>
        public int FileAge(string FileName)
        { 
            int result;
            int Index;
            Index = FActiveTStringsProperties.IndexOf(FileName);
            if (Index > -1)
            {
                TActiveTStringsProperty AProp;
                
                AProp = FActiveTStringsProperties.get_Objects(Index) as TActiveTStringsProperty;
                result = AProp.DiskAge;
            }
            else
            {
                result = -1;
            };
            
        	return result; 
        }
        

        public bool RenameFile(string OldName, string NewName) { bool result = true; return result; }
        

        public bool IsReadonly(string FileName) { bool result = false; return result; }
        

        /// <summary>
        /// Reports that these files are not disk-based.
        /// </summary>
        public bool IsFileBased() { bool result = false; return result; }
        

        public bool DeleteFile(string FileName) { bool result = true; return result; }
        

        /// <summary>
        /// A name exists only if it is registered in the property registry.
        /// </summary>
        public bool FileExists(string FileName)
        { 
            bool result;
            result = FActiveTStringsProperties.IndexOf(FileName) != -1;

        	return result; 
        }
            
        
        /// <summary>
        /// Temp and backup names are both the file name itself, unchanged.
        /// </summary>
        public string GetTempFileName(string FileName) { string result = FileName; return result; }
        

        public string GetBackupFileName(string FileName) { string result = FileName; return result; }
        

        /// <summary>
        /// Fixed identifier string for this file system.
        /// </summary>
        public string GetIDString() { string result = "Delphi.TStringsFileSystem"; return result; }
        

        public Elrevia.Studio.ToolsAPI.IOTAFileFilter GetFilter() { Elrevia.Studio.ToolsAPI.IOTAFileFilter result = null; return result; }
        

        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference result;
            result = TObjectHelper.ClassType(this);
            return result;
        }
        
        [TMethod(MethodKind.mkClassFunction)]
        public static string ClassName(StringsFileSystemRef Self)
        {
            string result;
            result = TObjectHelper.ClassName(Self);
            return result;
        }
        
        [TMethod(MethodKind.mkClassFunction)]
        public static bool ClassNameIs(StringsFileSystemRef Self, [In] string Name)
        {
            bool result;
            result = TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }
        
        [TMethod(MethodKind.mkClassFunction)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(StringsFileSystemRef Self)
        {
            ClassReference result;
            result = TObjectHelper.ClassParent(Self);
            return result;
        }
        
        [TMethod(MethodKind.mkClassFunction)]
        public static Type ClassInfo(StringsFileSystemRef Self)
        {
            Type result;
            result = TObjectHelper.ClassInfo(Self);
            return result;
        }
        
        [TMethod(MethodKind.mkClassFunction)]
        public static bool InheritsFrom(StringsFileSystemRef Self, ClassReference AClass)
        {
            bool result;
            result = TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }
        
        [TMethod(MethodKind.mkClassFunction)]
        public static System.Reflection.MemberInfo MethodAddress(StringsFileSystemRef Self, [In]
            string AName)
        {
            System.Reflection.MemberInfo result;
            result = TObjectHelper.MethodAddress(Self, AName);
            return result;
        }
        
        [TMethod(MethodKind.mkClassFunction)]
        public static string MethodName(StringsFileSystemRef Self, System.Reflection.MemberInfo ACode)
        {
            string result;
            result = TObjectHelper.MethodName(Self, ACode);
            return result;
        }
        
        public object FieldAddress([In] string AName)
        {
            object result;
            result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }
        
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Builds an Exception from the SUnableToFindComponent resource string, formatted with the
        /// file name, and throws it, so the caller never continues past this call.
        /// </summary>
        private static void RaiseUnableToFindComponent([In] ref FileNameHolder Holder)
        {
            ClassReference ExceptionClass;
            string Format;
            ExceptionClass = Elrevia.Delphi.Units.System.ClassReferenceOf(typeof(Exception).TypeHandle);
            Format = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Elrevia.Vcl.Design.Units.StFilSys), "Elrevia.Vcl.Design.StFilSys:SUnableToFindComponent");
            throw ExceptionHelper.CreateFmt(ExceptionClass, Format, new object[] { Holder.FileName });
        }

        #endregion

        /// <summary>
        /// Runs the class constructor of the StFilSys unit type before this type's members are
        /// used.
        /// </summary>
        static TStringsFileSystem()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Design.Units.StFilSys).TypeHandle);
        }

    }
}
