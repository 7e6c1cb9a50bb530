namespace Elrevia.Vcl.Design.ComponentReg
{
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing.Design;
using System.IO;
using System.Reflection;
using System.Security.Policy;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using WinForms = System.Windows.Forms;
using Elrevia.Studio.Host;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.Interop;
using Elrevia.Vcl.Design.ComponentDesigner;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Delphi;
using _TClass = Elrevia.Delphi.ClassReference;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Windows;
[Serializable()]
    public partial class TInstalledPackage : IOTAPackageInformation, ISerializable
    {
        [NonSerialized()]
        private bool FPackageEnabled;
        [NonSerialized()]
        private string FPackageLocation;
        [NonSerialized()]
        private string FPackageName;
        [NonSerialized()]
        private string FDisplayName;
        /// <summary>
        /// Only this table is streamed, and only for disabled or delay-loaded packages; every other
        /// field is rebuilt from the serialization info or left at its default after deserializing.
        /// </summary>
        private Hashtable FRegisteredClasses;
        [NonSerialized()]
        private bool FDelayLoad;
        [NonSerialized()]
        private bool FTouched;
        [NonSerialized()]
        private bool FRegisterCalled;
        [NonSerialized()]
        private Assembly FAssembly;
        [NonSerialized()]
        private AssemblyName FOurHintAssemblyResolution;
        [NonSerialized()]
        private ArrayList FReferencedPackages;
        [NonSerialized()]
        private AssemblyName FPackageReference;
        [NonSerialized()]
        private ArrayList FImplicitPackageLoads;
        
        private void AddManifest(AssemblyName Name)
        {
            FOurHintAssemblyResolution = Name;
            TypeResolutionService.DefaultResolution.AddDynamicAssembly(Name);
        }
        
        /// <summary>
        /// Drops every registered class whose class reference is still null after the package's
        /// Register routine ran, so the table keeps only classes the loaded assembly actually
        /// supplied.
        /// </summary>
        private void CheckClasses()
        {
            ArrayList BadKeys;
            TRegClass RegClass = default(TRegClass);
            int Index = 0;
            
            if (FRegisteredClasses.Count > 0)
            {
                BadKeys = default(ArrayList);
                var _enum1 = FRegisteredClasses.Values.GetEnumerator();
                while (_enum1.MoveNext())
                {
                    RegClass = _enum1.Current as TRegClass;
                    // Reads the field rather than the ClassRef property, because the property
                    // would try to load the package again and could remove entries from the table
                    // while it is being enumerated.
                    if (RegClass.FClassRef == null)
                    {
                        if (BadKeys == null)
                            BadKeys = new ArrayList();
                        BadKeys.Add(RegClass.ClassName);
                    }
                }
                // Removal is deferred to a second pass because a Hashtable cannot be changed while
                // its values are being enumerated.
                if (BadKeys != null)
                {
                    
                    var _to2 = BadKeys.Count-1;
                    for (Index = 0; Index <= _to2; Index++)
                    {
                        FRegisteredClasses.Remove(BadKeys[Index] as string);
                    }
                }
            }
        }
        
        /// <summary>
        /// Undoes AddManifest; it does nothing if no manifest entry was added, so it can be called
        /// more than once.
        /// </summary>
        private void ClearManifest()
        {
            if (FOurHintAssemblyResolution != null)
            {
                TypeResolutionService.DefaultResolution.RemoveDynamicAssembly(FOurHintAssemblyResolution);
                FOurHintAssemblyResolution = null;
            }
        }
        
        private void FindTitle()
        {
            object[] Attributes;
            
            if (FAssembly != null)
            {
                Attributes = FAssembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // The title is only replaced when the assembly carries an AssemblyTitleAttribute;
                // otherwise the display name given at construction stays.
                if ((Attributes != null ? Attributes.Length : 0) > 0)
                    FDisplayName = (Attributes[0] as AssemblyTitleAttribute).Title;
            }
        }
        
        /// <summary>
        /// Hands every assembly this package references to the implicit loader, with a resolve hook
        /// in place so references that sit beside the package file can still be found.
        /// </summary>
        private void LoadImplicitPackages()
        {
            int Index = 0;
            AssemblyName[] References;
            
            //  Assembly LoadImplicitPackages need never check package version or
            //  that the assembly has already been loaded.
            if (FAssembly == null)
                throw new Exception("Assertion failure");
            
            References = FAssembly.GetReferencedAssemblies();
            // The handler is attached only for the length of the loop and is always detached in
            // the finally block, so it never answers resolve requests for other packages.
            AppDomain.CurrentDomain.AssemblyResolve += OurLoadReferenceHelper;
            try
            {
                
                var _to1 = (References != null ? References.Length : 0)-1;
                for (Index = 0; Index <= _to1; Index++)
                {
                    // We need to make this assembly reference available for our a
                    // assembly manifest file, and for the LoadImplicitPackage event
                    // to allow new package to be resolved. Use the event above for this.
                    FPackageReference = References[Index];
                    
                    Unit.ComponentManager.LoadImplicitPackage(FPackageReference);
                }
            }
            finally
            {
                AppDomain.CurrentDomain.AssemblyResolve -= OurLoadReferenceHelper;
            }
        }
        
        /// <summary>
        /// AssemblyResolve handler: answers only for the reference currently being loaded, looking
        /// for a file named after it in the package's own folder, e.g. the folder of the package
        /// plus "Name.dll".
        /// </summary>
        private Assembly OurLoadReferenceHelper(object Sender, ResolveEventArgs Args)
        {
            AssemblyName Resolution;
            Assembly Result = null;
            
            // Any other assembly name is left for other resolvers by returning null.
            if (Delphi.Units.System.Pos(Args.Name, FPackageReference.FullName) > 0)
            {
                string FileName = Elrevia.Vcl.Units.SysUtils.ExtractFilePath(FPackageLocation) + FPackageReference.Name + ".dll";
                if (File.Exists(FileName))
                {
                    Resolution = null;
                    try
                    {
                        Resolution = AssemblyName.GetAssemblyName(FileName);
                        TypeResolutionService.DefaultResolution.AddDynamicAssembly(Resolution);
                        Result = TypeResolutionService.DefaultResolution.ResolveAssembly(Resolution.Name);
                        // Successful resolutions are remembered so InvalidateReferences can remove
                        // them again; a failed one is removed at once so it leaves no entry
                        // behind.
                        if (Result != null)
                            FImplicitPackageLoads.Add(Resolution);
                        else
                            TypeResolutionService.DefaultResolution.RemoveDynamicAssembly(Resolution);
                    }
                    catch (Exception)
                    {
                        // A load failure is swallowed and null is returned, which lets the runtime
                        // report the reference as unresolved.
                        if (Resolution != null)
                            TypeResolutionService.DefaultResolution.RemoveDynamicAssembly(Resolution);
                    }
                }
            }
            return Result;
        }
        
        // *************************************************************
        // *
        // *  Serialize support - may need to install serialize hooks and redirect
        // * to the plugin's serialization helper class.
        // *
        // *************************************************************
        protected void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Enabled", FPackageEnabled);
            info.AddValue("PackageName", FPackageName);
            info.AddValue("PackageLocation", FPackageLocation);
            info.AddValue("DelayLoad", FDelayLoad);
            info.AddValue("DisplayName", FDisplayName);
            // The component table is written only when the package will not be loaded at startup,
            // because an enabled package that is not delay-loaded rebuilds it by running Register.
            if ((FPackageEnabled == false) || FDelayLoad)
                info.AddValue("Components", FRegisteredClasses, typeof(Hashtable));
        }
        
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }
        
        // *************************************************************
        // *
        // *  Deserialize support - may need to install serialize hooks and redirect
        // * to the plugin's serialization helper class.
        // *
        // *************************************************************
        protected TInstalledPackage(SerializationInfo info, StreamingContext context)
        {
            FPackageEnabled = info.GetBoolean("Enabled");
            FPackageName = info.GetString("PackageName");
            FDisplayName = info.GetString("DisplayName");
            FPackageLocation = info.GetString("PackageLocation");
            FDelayLoad = info.GetBoolean("DelayLoad");
            // Must test the same condition as GetObjectData, otherwise "Components" would be read
            // when it was never written.
            if ((FPackageEnabled == false) || FDelayLoad)
                FRegisteredClasses = info.GetValue("Components", typeof(Hashtable)) as Hashtable;
            else
                // Build a proper book-keeping hash
                FRegisteredClasses = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);
            FReferencedPackages = new ArrayList();
            FImplicitPackageLoads = new ArrayList();
        }
        
        /// <summary>
        /// Startup path for an assembly that is already loaded: no manifest entry, no package
        /// attribute check and no implicit loads, and no CheckClasses afterwards.
        /// </summary>
        protected void RegisterPackage(Assembly AAssembly)
        {
            //
            // This routine is used for registering a package when we already have the assembly
            // This routine will be used when the app starts
            //
            if (FRegisterCalled == false)
            {
                FRegisterCalled = true;
                FAssembly = AAssembly;
                FindTitle();
                CallRegister();
            }
        }
        
        /// <summary>
        /// Calls every public static parameterless Register method on types named "Unit" (or in a
        /// namespace ending in ".Units") in the assembly; registrations made meanwhile are routed to this package through
        /// RegisteringPackage.
        /// </summary>
        protected void CallRegister()
        {
            Debug.Assert(FRegisterCalled, "FRegisterCalled should have been set!!");
            Debug.Assert(FAssembly != null, "Fassembly should have been set!");
            int Index = 0;
            int RegIndex = 0;
            Type[] Types;
            MemberInfo[] Members;
            MethodInfo MethodInfo;
            
            
            //  This method is called to invoke the Register procedure in a package,
            //  after the file has been loaded.
            
            FRegisterCalled = true;
            // The previous registering package is saved and restored because a Register routine
            // can cause another package to register while this one is in progress.
            TInstalledPackage Saved = Unit.ComponentManager.RegisteringPackage;
            try
            {
                Unit.ComponentManager.RegisteringPackage = this;
                try
                {
                    Types = FAssembly.GetTypes();
                    
                    var _to1 = (Types != null ? Types.Length : 0)-1;
                    for (Index = 0; Index <= _to1; Index++)
                    {
                        // Matches on the simple type name, so a "Unit" type in any namespace of
                        // the assembly is called; a package of the other naming scheme keeps its
                        // units as classes in a namespace ending in ".Units" (017's
                        // Elrevia.Vcl.Units.RegSamples), which are called too.
                        if (Types[Index].Name.CompareTo("Unit") == 0 || (Types[Index].Namespace ?? "").EndsWith(".Units"))
                        {
                            Members = Types[Index].GetMember("Register", BindingFlags.Public | BindingFlags.Static);
                            
                            var _to2 = (Members != null ? Members.Length : 0)-1;
                            for (RegIndex = 0; RegIndex <= _to2; RegIndex++)
                            {
                                // The cast assumes every public static member named Register is a
                                // method; a field or property with that name would make it throw.
                                MethodInfo = (MethodInfo)Members[RegIndex];
                                if (MethodInfo != null)
                                {
                                    ParameterInfo[] _Params = MethodInfo.GetParameters();
                                    if ((_Params != null ? _Params.Length : 0) == 0)
                                        MethodInfo.Invoke(null, new object[0]);
                                }
                            }
                        }
                    }
                }
                catch (TargetInvocationException E)
                {
                    // Unwraps reflection's wrapper so callers see the exception the Register
                    // routine threw; the bare rethrow keeps the original stack when there is no
                    // inner exception.
                    if (E.InnerException != null)
                        throw E.InnerException;
                    else
                        throw;
                }
            }
            finally
            {
                Unit.ComponentManager.RegisteringPackage = Saved;
            }
        }
        
        public TInstalledPackage(TComponentManager AManager, [In()] string APackageLocation, [In()] string APackageName, [In()] string ADisplayName)
        {
            FManager = AManager;
            FPackageLocation = APackageLocation;
            FPackageName = APackageName;
            FDisplayName = ADisplayName;
            FPackageEnabled = true;
            FRegisteredClasses = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);
            FReferencedPackages = new ArrayList();
            FImplicitPackageLoads = new ArrayList();
        }
        
        public TInstalledPackage()
        {
        }
        
        public string get_DisplayName()
        {
            return FDisplayName;
        }
        
        public bool get_Enabled()
        {
            return FPackageEnabled;
        }
        
        public string get_PackageLocation()
        {
            return FPackageLocation;
        }
        
        /// <summary>
        /// Returns a snapshot copy, so callers can keep the array while classes are added or
        /// removed.
        /// </summary>
        public IOTAPackageComponent[] get_Components()
        {
            IOTAPackageComponent[] Result = new IOTAPackageComponent[FRegisteredClasses.Values.Count];
            
            FRegisteredClasses.Values.CopyTo(Result, 0);
            return Result;
        }
        
        /// <summary>
        /// Enabling loads and registers the package; disabling unregisters its classes but keeps
        /// them in the table.
        /// </summary>
        public void set_Enabled(bool value)
        {
            if (FPackageEnabled != value)
            {
                FPackageEnabled = value;
                if (FPackageEnabled)
                    this.RegisterPackage();
                else
                    this.UnRegisterPackage();
            }
        }
        
        [System.ComponentModel.Browsable(false)]
        public TComponentManager Manager { get { return FManager; } set { FManager = value; } }
        /// <summary>
        /// DesignIntg package name of the package
        /// </summary>
        
        [System.ComponentModel.Browsable(false)]
        public string PackageName { get { return FPackageName; } }
        /// <summary>
        /// If the package is DelayLoaded, this flag is true and the package is loaded on demand
        /// </summary>
        
        [System.ComponentModel.Browsable(false)]
        public bool DelayLoad { get { return FDelayLoad; } set { FDelayLoad = value; } }
        /// <summary>
        /// This property is FAssembly and is in place to support outside access
        /// </summary>
        
        [System.ComponentModel.Browsable(false)]
        public Assembly PackageAssembly { get { return FAssembly; } }
        // *************************************************************
        // *
        // * This routine is used to fixup the registration class' package pointers
        // * since they point to the manager. This routine transfers the
        // * FEnabled attribute from the package to each class
        // *
        // *************************************************************
        
        public void FixupRegClassChildren()
        {
            TRegClass RegClass = default(TRegClass);
            
            // Only tables that came from deserialization need this, because only they lose their
            // package pointer, which is not serialized.
            if ((FPackageEnabled == false) || FDelayLoad)
                if (FRegisteredClasses.Count > 0)
                {
                    var _enum1 = FRegisteredClasses.Values.GetEnumerator();
                    while (_enum1.MoveNext())
                    {
                        RegClass = _enum1.Current as TRegClass;
                        RegClass.Package = this;
                    }
                }
        }
        // *************************************************************
        // *
        // * This method is called whenever the package is registering a new class, we need
        // * to track this to ensure paletteness
        // *
        // *************************************************************
        public void AddClass([TAliasType(typeof(TComponentClass))] _TClass AClassRef, [In()] string APage)
        {
            TRegClass RegClass;
            Assembly ClassAssembly;
            
            string AClassName = TObjectHelper.ClassName(AClassRef);
            RegClass = FRegisteredClasses[AClassName] as TRegClass;
            if (RegClass == null)
            {
                RegClass = new TRegClass(this, AClassRef, APage);
                RegClass.RegisterClass();
                FRegisteredClasses[AClassName] = RegClass;
            }
            else
            {
                RegClass.ClassRef = AClassRef;
                RegClass.RegisterClass();
            }
            // The class's own assembly is tracked so AssemblyUnloaded can detect that the assembly
            // backing this class went away.
            ClassAssembly = TObjectHelper.ClassInfo(AClassRef).Assembly;
            if (FReferencedPackages.Contains(ClassAssembly) == false)
                FReferencedPackages.Add(ClassAssembly);
        }
        // *************************************************************
        // *
        // *  This method is called by a class when we call Free on it!!
        // *
        // *************************************************************
        public void RemoveClass([In()] TRegClass AClass)
        {
            // Both the lookup and the removal go by class name, so a different instance with the
            // same name unregisters the stored entry.
            TRegClass Found = FRegisteredClasses[AClass.ClassName] as TRegClass;
            if (Found != null)
            {
                FRegisteredClasses.Remove(AClass.ClassName);
                Found.UnregisterClass();
            }
        }
        // *************************************************************
        // *
        // *  This method finds a class in our registration list
        // *
        // *************************************************************
        [return: TAliasType(typeof(TComponentClass))]
        
        public _TClass FindComponent([In()] string ClassName)
        {
            // The lookup is case-insensitive; reading ClassRef may load the package on demand and
            // may remove this entry when the class no longer exists.
            TRegClass RegClass = FRegisteredClasses[ClassName] as TRegClass;
            
            return RegClass != null ? RegClass.ClassRef : null;
        }
        // *************************************************************
        // *
        // *  This is the default serialization method for a TDesigntimePackage
        // *
        // *************************************************************
        public string Serialize()
        {
            var stream = new MemoryStream();
            Elrevia.Vcl.Design.ComponentReg.Unit.GetBinaryFormatter().Serialize(stream, this);
            return System.Convert.ToBase64String(stream.ToArray());
        }
        
        [System.ComponentModel.Browsable(false)]
        public bool Touched { get { return FTouched; } set { FTouched = value; } }
        // *************************************************************
        // *
        // *  This routine is used to erase our references to the classes we
        // *  have edited. This will make the call to "RegisterPackage" safe.
        // *  NOTE: This method should NOT unregister the classes, since the
        // *  IDE may be about to reload the assembly!
        // *
        // *************************************************************
        public void InvalidateReferences()
        {
            TRegClass RegClass = default(TRegClass);
            
            ClearManifest();
            // Resetting this flag is what allows RegisterPackage to run again.
            FRegisterCalled = false;
            FReferencedPackages.Clear();
            if (FRegisteredClasses != null)
            {
                var _enum1 = FRegisteredClasses.Values.GetEnumerator();
                while (_enum1.MoveNext())
                {
                    RegClass = _enum1.Current as TRegClass;
                    RegClass.ClassRef = null;
                }
            }
            var _enum2 = FImplicitPackageLoads.GetEnumerator();
            while (_enum2.MoveNext())
                TypeResolutionService.DefaultResolution.RemoveDynamicAssembly(_enum2.Current as AssemblyName);
            FImplicitPackageLoads.Clear();
        }
        // *************************************************************
        // *
        // *  RegisterPackage is used from the RegClass objects ONLY. They
        // * don't have an assembly to register with and need us to create one
        // *
        // *************************************************************
        public void RegisterPackage()
        {
            TPackageAttribute AttrRef = default(TPackageAttribute);
            AssemblyName AN = default(AssemblyName);
            
            if (FRegisterCalled == false)
            {
                // Set before loading so a ClassRef read made during registration does not start a
                // second load; LoadAssembly resets it if the load fails. A missing file leaves it
                // unset and a refused package resets it, so that a later enable tries again.
                AN = AssemblyName.GetAssemblyName(FPackageLocation);
                FRegisterCalled = true;
                FAssembly = null;
                this.LoadAssembly(AN);
                //
                // We need to check all of our classes from Manifest and registry and make
                // a list of the ones that we can't create as of yet. The manifest is the
                // necessary part, the registry is used to remove any unnecessary registry
                // entries so the upgrade wizards know we should be using newer classes.
                //
                AttrRef = Unit.GetPackageAttribute(FAssembly);
                // Rejects assemblies without the package attribute, and run-only packages, before
                // any Register code from them runs.
                if (AttrRef == null || (AttrRef.Flags & TPackageInfoFlags.pkRunOnly) != 0)
                    FRegisterCalled = false;
                if (AttrRef == null)
                    throw SysUtils.ExceptionHelper.CreateFmt(EInstalledPackageError.MetaClass.Instance, Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sNotDelphiAssembly"), new object[1] { (object)FPackageLocation });
                if ((AttrRef.Flags & TPackageInfoFlags.pkRunOnly) != 0)
                    throw SysUtils.ExceptionHelper.CreateFmt(EInstalledPackageError.MetaClass.Instance, Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sRuntimeOnlyPackage"), new object[1] { (object)FPackageLocation });
                // The implicit loads must finish before CallRegister so the Register code can
                // resolve the types it depends on.
                LoadImplicitPackages();
                
                FindTitle();
                this.CallRegister();
                // Runs last, so classes that were restored from disk but were not registered again
                // are dropped.
                this.CheckClasses();
            }
        }
        // *************************************************************
        // *
        // *  This is called to invalid our installation of the package
        // *
        // *************************************************************
        public void UnRegisterPackage()
        {
            // The classes stay in the table with null references, so the package can be enabled
            // again and reloaded on demand.
            if (FRegisterCalled)
            {
                ClearManifest();
                FRegisterCalled = false;
                FReferencedPackages.Clear();
                if (FRegisteredClasses != null)
                    foreach (TRegClass _item in FRegisteredClasses.Values)
                        _item.UnregisterClass();
            }
        }
        // *************************************************************
        // *
        // * This method was added so that the manifest file created during "RegisterPackage"
        // * is occurring at the correct time in the loading process
        // *
        // *************************************************************
        public void LoadAssembly(AssemblyName Name)
        {
            // Tries a normal load by full name first; only if that fails is a manifest entry added
            // and the type resolution service asked.
            if (FAssembly == null)
            {
                //
                // First, we need to load the assembly or resolve it from the system. Once we've done
                // that, we need to provide Delphi's binary manifest file so the runtime will be able to
                // pick up and find the assemblies that are necessary
                //
                try
                {
                    FAssembly = Assembly.Load(Name.FullName);
                }
                catch (Exception)
                {
                    // We don't need to do anything here, since we're going to resolve
                    // real, real hard in the logic below!
                }
                if (FAssembly == null)
                {
                    // Ok, first we need to add the manifest entry, since the file
                    // isn't resolved
                    AddManifest(Name);
                    FAssembly = TypeResolutionService.DefaultResolution.ResolveAssembly(Name.Name);
                    if (FAssembly == null)
                    {
                        ClearManifest();
                        // Reset so a later call can try the load again instead of being skipped.
                        FRegisterCalled = false;
                        throw new EInstalledPackageError(Delphi.Units.System.LoadResString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sFailedAssemblyLoad"));
                    }
                }
            }
        }
        // *************************************************************
        // *
        // * This method was added since the IPersist file reloading method
        // * also uses the Assembly class to reload the sustem. It is called
        // * from the CDClient upon detection of loading by the IPersistFile
        // * routine.
        // *
        // *************************************************************
        public void AssemblyUnloaded(Assembly AAssembly)
        {
            // Fires for the package assembly itself or for any assembly that supplied one of its
            // classes.
            if ((FReferencedPackages.Contains(AAssembly)) || ((AAssembly == FAssembly)))
                this.InvalidateReferences();
        }
        
        public void Free()
        {
            TObjectHelper.Free(this);
        }
        
        [return: TAliasType(typeof(TClass))]
        public _TClass ClassType()
        {
            return TObjectHelper.ClassType(this);
        }
        
        public static string ClassName(MetaClass Self)
        {
            return TObjectHelper.ClassName(Self);
        }
        
        public static bool ClassNameIs(MetaClass Self, [In()] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }
        
        [return: TAliasType(typeof(TClass))]
        public static _TClass ClassParent(MetaClass Self)
        {
            return TObjectHelper.ClassParent(Self);
        }
        
        public static Type ClassInfo(MetaClass Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }
        
        public static bool InheritsFrom(MetaClass Self, _TClass AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }
        
        public static MemberInfo MethodAddress(MetaClass Self, [In()] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }
        
        public static string MethodName(MetaClass Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }
        
        public object FieldAddress([In()] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }
        
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Makes sure the Unit type's static initialization has run before this type is used.
        /// </summary>
        static TInstalledPackage()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }
    }
}
