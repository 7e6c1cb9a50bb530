/*
 * Tracks one installed package: its file location, names, enabled and delay-load flags, and a
 * case-insensitive table of TRegClass entries keyed by class name. Enabling it runs
 * RegisterPackage, which loads the assembly (falling back to TypeResolutionService), checks its
 * package attribute, and loads referenced assemblies through a temporary AssemblyResolve handler.
 * It then reads the title and invokes every public static parameterless Register method on types
 * whose namespace ends in "Units.", and drops entries still lacking a class. Disabling, unloading
 * or invalidation undo this, with FRegisterCalled guarding against doing either twice. State
 * round-trips through ISerializable, with the component table kept only for disabled or
 * delay-loaded packages.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Threading;
using System.Windows.Forms.Design;

using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Elrevia.Studio.Host;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design
{
    [Serializable]
    [TUnitNameAttribute("Elrevia.Vcl.Design.ComponentReg")]
    public partial class TInstalledPackage : IOTAPackageInformation, ISerializable
    {
        /// <summary>
        /// Changed through set_Enabled, which registers or unregisters the package as a side
        /// effect; the public constructor starts it true.
        /// </summary>
        private bool FEnabled;
        private string FPackageLocation;
        private string FPackageName;
        private string FDisplayName;
        /// <summary>
        /// Case-insensitive table from class name to TRegClass, so "TButton" and "tbutton" share
        /// one entry.
        /// </summary>
        private Hashtable FComponents;
        private bool FDelayLoad;
        private bool FTouched;
        /// <summary>
        /// Guard shared by RegisterPackage, LoadAssembly, UnRegisterPackage and
        /// InvalidateReferences; true while the package counts as registered.
        /// </summary>
        private bool FRegisterCalled;
        private Assembly FAssembly;
        /// <summary>
        /// The one name this package added to TypeResolutionService itself, so
        /// RemoveDynamicAssembly can take it out again.
        /// </summary>
        private AssemblyName FDynamicAssemblyName;
        /// <summary>
        /// Assemblies of the classes passed to AddClass; AssemblyUnloaded checks it to decide
        /// whether this package is affected.
        /// </summary>
        private ArrayList FReferencedAssemblies;
        /// <summary>
        /// The referenced assembly currently being loaded by LoadDependentPackages;
        /// OnAssemblyResolve reads it to decide which requests to answer.
        /// </summary>
        private AssemblyName FDynamicLoading;
        /// <summary>
        /// Dependency assembly names added to TypeResolutionService by OnAssemblyResolve, removed
        /// again in InvalidateReferences.
        /// </summary>
        private ArrayList FDynamicAssemblies;

        private void AddDynamicAssembly(AssemblyName Name)
        {
            FDynamicAssemblyName = Name;
            TypeResolutionService.DefaultResolution.AddDynamicAssembly(Name);
        }

        /// <summary>
        /// Removes entries whose FClassRef is still null after the Register methods ran, such as
        /// entries restored from a stream that no AddClass call filled. Names are collected first
        /// and removed after the loop because changing a Hashtable while enumerating its Values
        /// invalidates the enumerator.
        /// </summary>
        private void DropUnregisteredComponents()
        {
            ArrayList RemoveComps = null;
            if (FComponents.Count > 0)
            {
                int i;
                TRegClass RegClass = null;
                IEnumerator enumerator = FComponents.Values.GetEnumerator();
                while (enumerator.MoveNext())
                {
                    RegClass = (enumerator.Current as TRegClass);
                    if (RegClass.FClassRef == null)
                    {
                        if (RemoveComps == null)
                            RemoveComps = new ArrayList();
                        RemoveComps.Add(RegClass.ClassName);
                    }
                }
                if (RemoveComps != null)
                {
                    for (i = 0; i <= RemoveComps.Count - 1; i++)
                        FComponents.Remove(RemoveComps[i] as string);
                }
            }
        }

        /// <summary>
        /// Does nothing when no name was added; clearing the field makes a second call harmless.
        /// </summary>
        private void RemoveDynamicAssembly()
        {
            if (FDynamicAssemblyName != null)
            {
                TypeResolutionService.DefaultResolution.RemoveDynamicAssembly(FDynamicAssemblyName);
                FDynamicAssemblyName = null;
            }
        }

        /// <summary>
        /// Looks for an AssemblyTitleAttribute in the satellite assembly for the current UI
        /// culture, then in the main assembly. GetSatelliteAssembly throws when no satellite
        /// exists, which is swallowed. If neither has a title the display name ends up empty,
        /// replacing any value given to the constructor.
        /// </summary>
        private void UpdatePackageNames()
        {
            if (FAssembly != null)
            {
                FDisplayName = "";
                object[] attrs;
                try
                {
                    // First try the satellite assembly
                    Assembly satelliteAsm = FAssembly.GetSatelliteAssembly(Thread.CurrentThread.CurrentUICulture);
                    attrs = satelliteAsm.GetCustomAttributes(typeof(AssemblyTitleAttribute),false);
                    if ((attrs != null ? attrs.Length : 0) > 0)
                        FDisplayName = (attrs[0] as AssemblyTitleAttribute).Title;
                }
                catch (Exception)
                {
                }
                // No Title found for the locale, look in the Assembly:
                if (System.String.Compare(FDisplayName, "") == 0)
                {
                    attrs = FAssembly.GetCustomAttributes(typeof(AssemblyTitleAttribute),false);
                    if ((attrs != null ? attrs.Length : 0) > 0)
                        FDisplayName = (attrs[0] as AssemblyTitleAttribute).Title;
                }
            }
        }

        /// <summary>
        /// Each referenced assembly name is handed in turn to ComponentManager.LoadImplicitPackage
        /// while OnAssemblyResolve is attached, so a failed resolve during those loads can find the
        /// file beside this package. The finally detaches the handler even when a load throws;
        /// removal with a new delegate works because delegates compare by target and method.
        /// </summary>
        private void LoadDependentPackages()
        {
            AssemblyName[] AssemblyNames = FAssembly.GetReferencedAssemblies();
            
            AppDomain.CurrentDomain.AssemblyResolve += new ResolveEventHandler(OnAssemblyResolve);
            try
            {
                for(int i = 0; i <= (AssemblyNames != null ? AssemblyNames.Length : 0) - 1; i++)
                {
                    // Set before each load so the handler knows which reference is being resolved.
                    FDynamicLoading = AssemblyNames[i];
                    Units.ComponentReg.ComponentManager.LoadImplicitPackage(FDynamicLoading);
                }
            }
            finally
            {
                AppDomain.CurrentDomain.AssemblyResolve -= new ResolveEventHandler(OnAssemblyResolve);
            }
        }

        /// <summary>
        /// Answers only requests whose name is an ordinal substring of the reference currently
        /// loading. The file is registered with TypeResolutionService and resolved; success records
        /// it in FDynamicAssemblies for later removal, while a null result or an exception removes
        /// it again. Returning null leaves the request to other handlers or to the runtime's normal
        /// failure.
        /// </summary>
        private Assembly OnAssemblyResolve(object Sender, ResolveEventArgs Args)
        {
            AssemblyName FName;
            Assembly Result = null;
            if (!string.IsNullOrEmpty(Args.Name) && FDynamicLoading.FullName.IndexOf(Args.Name, StringComparison.Ordinal) >= 0)
            {
                // For FPackageLocation "C:\pkgs\Main.dll" and a reference named "Dep" this gives
                // "C:\pkgs\Dep.dll"; the concatenation relies on the returned path ending with its
                // separator.
                string packageFile = SysUtils.ExtractFilePath(FPackageLocation) + FDynamicLoading.Name + ".dll";
                if (File.Exists(packageFile))
                {
                    FName = null;
                    try
                    {
                        FName = AssemblyName.GetAssemblyName(packageFile);
                        TypeResolutionService.DefaultResolution.AddDynamicAssembly(FName);
                        Result = TypeResolutionService.DefaultResolution.ResolveAssembly(FName.Name);
                        if (Result != null)
                            FDynamicAssemblies.Add(FName);
                        else
                            TypeResolutionService.DefaultResolution.RemoveDynamicAssembly(FName);
                    }
                    catch (Exception)
                    {
                        // FName is still null when GetAssemblyName threw, in which case nothing
                        // was added and nothing needs removing.
                        if (FName != null)
                            TypeResolutionService.DefaultResolution.RemoveDynamicAssembly(FName);
                    }
                }
            }
            return Result;
        }

        /// <summary>
        /// The five scalar values are always written; the component table only when the package is
        /// disabled or delay-loaded. The assembly, referenced and dynamic assemblies, the manager
        /// and the Touched and registration flags are not stored.
        /// </summary>
        protected void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Enabled", FEnabled);
            info.AddValue("PackageName", FPackageName);
            info.AddValue("PackageLocation", FPackageLocation);
            info.AddValue("DelayLoad", FDelayLoad);
            info.AddValue("DisplayName", FDisplayName);
            if (!(FEnabled) || FDelayLoad)
                info.AddValue("Components", FComponents, typeof(Hashtable));
        }

        /// <summary>
        /// Explicit interface implementation forwarding to the protected method, so derived classes
        /// can call or extend it.
        /// </summary>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            this.GetObjectData(info, context);
        }

        /// <summary>
        /// Must test the same condition as GetObjectData: reading "Components" when it was not
        /// written throws a SerializationException. Restored TRegClass entries get their Package
        /// back through FixupRegClassChildren.
        /// </summary>
        protected TInstalledPackage(SerializationInfo info, StreamingContext context)
        {
            FEnabled = info.GetBoolean("Enabled");
            FPackageName = info.GetString("PackageName");
            FDisplayName = info.GetString("DisplayName");
            FPackageLocation = info.GetString("PackageLocation");
            FDelayLoad = info.GetBoolean("DelayLoad");
            if (!(FEnabled) || FDelayLoad)
                FComponents = info.GetValue("Components", typeof(Hashtable)) as Hashtable;
            else
                FComponents = new Hashtable(CaseInsensitiveHashCodeProvider.Default,CaseInsensitiveComparer.Default);
            // These lists are never serialized, so they start empty after deserialization.
            FReferencedAssemblies = new ArrayList();
            FDynamicAssemblies = new ArrayList();
        }

        /// <summary>
        /// Registers an assembly the caller already has loaded: no file load, attribute check or
        /// dependency loading is done, and entries without a class are not dropped afterwards.
        /// </summary>
        protected void RegisterPackage(Assembly AAssembly)
        {
            if (!(FRegisterCalled))
            {
                FRegisterCalled = true;
                FAssembly = AAssembly;
                UpdatePackageNames();
                CallRegister();
            }
        }

        /// <summary>
        /// Publishes this package as ComponentManager.RegisteringPackage while the Register methods
        /// run, so code they call can reach it. The finally restores the previous value, so nested
        /// registration of another package leaves the outer one in place. GetTypes exceptions
        /// propagate unchanged.
        /// </summary>
        protected void CallRegister()
        {
            Debug.Assert(FRegisterCalled, "FRegisterCalled should have been set!!");
            Debug.Assert(FAssembly != null, "Fassembly should have been set!");
            FRegisterCalled = true;
            TInstalledPackage Save = Units.ComponentReg.ComponentManager.RegisteringPackage;
            try
            {
                Units.ComponentReg.ComponentManager.RegisteringPackage = this;
                Type[] AllTypes = FAssembly.GetTypes();
                for (int i = 0; i <= (AllTypes != null ? AllTypes.Length : 0) - 1; i++)
                {
                    string NS = AllTypes[i].FullName;
                    // Strips the simple name from the full name to get the namespace prefix:
                    // "Acme.Units.Buttons" minus "Buttons" leaves "Acme.Units.", which qualifies.
                    // A type without a namespace leaves "" and is skipped; a nested
                    // "Acme.Units.Outer+Inner" leaves "Acme.Units.Outer+", which does not match.
                    NS = NS.Remove(NS.Length - AllTypes[i].Name.Length, AllTypes[i].Name.Length);
                    if ((System.String.Compare(NS, "") != 0) && NS.EndsWith("Units."))
                    {
                        // Every public static member named Register is returned, overloads
                        // included; only the parameterless ones are invoked, with no target.
                        MemberInfo[] MethodInfos = AllTypes[i].GetMember("Register", BindingFlags.Public | BindingFlags.Static);
                        for (int j = 0; j <= ((MethodInfos != null ? MethodInfos.Length : 0) - 1); j++)
                        {
                            MethodInfo MethodInfo = (MethodInfo)(MethodInfos[j]);
                            if (MethodInfo != null)
                            {
                                ParameterInfo[] AttrArr = MethodInfo.GetParameters();
                                if ((AttrArr != null ? AttrArr.Length : 0) == 0)
                                    MethodInfo.Invoke(null, new object[]{});
                            }
                        }
                    }
                }
            }
            finally
            {
                Units.ComponentReg.ComponentManager.RegisteringPackage = Save;
            }
            
        }

        /// <summary>
        /// Sets up an enabled, empty package; nothing is loaded until RegisterPackage is called.
        /// </summary>
        public TInstalledPackage(TComponentManager AManager, [In] string APackageLocation, [In] string APackageName, [In] string ADisplayName)
        {
            FManager = AManager;
            FPackageLocation = APackageLocation;
            FPackageName = APackageName;
            FDisplayName = ADisplayName;
            FEnabled = true;
            FComponents = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);
            FReferencedAssemblies = new ArrayList();
            FDynamicAssemblies = new ArrayList();
        }

        /// <summary>
        /// Leaves every field at its default, including null collections.
        /// </summary>
        public TInstalledPackage()
        {
        }

        public string get_DisplayName()
        {
            string Result = FDisplayName;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public bool get_Enabled()
        {
            bool Result = FEnabled;
            return Result;
        }

        [System.Runtime.CompilerServices.SpecialName]
        public string get_PackageLocation()
        {
            string Result = FPackageLocation;
            return Result;
        }

        /// <summary>
        /// Snapshot of the table values; Hashtable gives no defined order.
        /// </summary>
        public IOTAPackageComponent[] get_Components()
        {
            IOTAPackageComponent[] Result = new IOTAPackageComponent[FComponents.Values.Count];
            FComponents.Values.CopyTo(Result, 0);
            return Result;
        }

        /// <summary>
        /// Acts only when the value changes. If enabling fails with validation on, the flag reverts
        /// to false and the error is shown instead of thrown; otherwise the exception is rethrown
        /// with FEnabled left true. Disabling calls UnRegisterPackage.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public void set_Enabled(bool value)
        {
            if (FEnabled != value)
            {
                FEnabled = value;
                if (FEnabled)
                {
                    try
                    {
                        RegisterPackage();
                    }
                    catch (Exception __exception)
                    {
                        Exception e = __exception;
                        if (AssemblyValidateHelper.doValidate)
                        {
                            FEnabled = false;
                            // The message goes through the IDE's IUIService.
                            IUIService ui = (IUIService)ElreviaIDE.GetService(typeof(IUIService));
                            ui.ShowMessage(e.Message);
                        }
                        else
                            throw;
                    }
                }
                else
                    UnRegisterPackage();
            }
        }

        [System.ComponentModel.Browsable(false)]
        public TComponentManager Manager
        {
            get
            {
                TComponentManager Result = FManager;
                return Result;
            }
            set
            {
                FManager = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public string PackageName
        {
            get
            {
                string Result = FPackageName;
                return Result;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public bool DelayLoad
        {
            get
            {
                bool Result = FDelayLoad;
                return Result;
            }
            set
            {
                FDelayLoad = value;
            }
        }

        [System.ComponentModel.Browsable(false)]
        public Assembly PackageAssembly
        {
            get
            {
                Assembly Result = FAssembly;
                return Result;
            }
        }

        /// <summary>
        /// Uses the same condition as serialization, so it touches only entries that came from a
        /// stream, giving each its back-reference to this package.
        /// </summary>
        public void FixupRegClassChildren()
        {
            if (!(FEnabled) || FDelayLoad)
            {
                if (FComponents.Count > 0)
                {
                    IEnumerator enumerator = FComponents.Values.GetEnumerator();
                    while (enumerator.MoveNext())
                        ((enumerator.Current) as TRegClass).Package = this;
                }
            }
        }

        /// <summary>
        /// An existing entry keeps its original page and just receives the new class reference, so
        /// APage only applies to new entries. The class's assembly is recorded once so
        /// AssemblyUnloaded can react to it.
        /// </summary>
        public void AddClass([TAliasType(typeof(ClassReference))] ClassReference AClassRef, [In] string APage)
        {
            Assembly CompAssembly;
            string CompCaption = TObjectHelper.ClassName(AClassRef);
            TRegClass RegClass = FComponents[CompCaption] as TRegClass;
            if (RegClass == null)
            {
                RegClass = new TRegClass(this, AClassRef, APage);
                RegClass.RegisterClass();
                FComponents[CompCaption] = RegClass;
            }
            else
            {
                RegClass.ClassRef = AClassRef;
                RegClass.RegisterClass();
            }
            CompAssembly = TObjectHelper.ClassInfo(AClassRef).Assembly;
            if (!FReferencedAssemblies.Contains(CompAssembly))
                FReferencedAssemblies.Add(CompAssembly);
        }

        /// <summary>
        /// Looks up by AClass's name and unregisters the entry stored there, which may be a
        /// different TRegClass object from AClass.
        /// </summary>
        public void RemoveClass([In] TRegClass AClass)
        {
            TRegClass RegClass = FComponents[AClass.ClassName] as TRegClass;
            if (RegClass != null)
            {
                FComponents.Remove(AClass.ClassName);
                RegClass.UnregisterClass();
            }
        }

        /// <summary>
        /// Case-insensitive lookup; returns null both for unknown names and for entries whose class
        /// reference was cleared by InvalidateReferences.
        /// </summary>
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference FindComponent([In] string ClassName)
        {
            ClassReference Result = default(ClassReference);
            TRegClass RegClass = FComponents[ClassName] as TRegClass;
            if (RegClass != null)
                Result = RegClass.ClassRef;
            else
                Result = null;
            return Result;
        }

        /// <summary>
        /// Runs the formatter, which calls GetObjectData, and Base64-encodes the bytes so the
        /// result can be stored as text.
        /// </summary>
        public string Serialize()
        {
            MemoryStream MS = new MemoryStream();
            Units.ComponentReg.Formatter().Serialize(MS, this);
            string R = Convert.ToBase64String(MS.ToArray());
            return R;
        }

        [System.ComponentModel.Browsable(false)]
        public bool Touched
        {
            get
            {
                bool Result = FTouched;
                return Result;
            }
            set
            {
                FTouched = value;
            }
        }

        /// <summary>
        /// Unlike UnRegisterPackage, keeps the entries without calling UnregisterClass, clears
        /// their class references and also removes the dependency assemblies. Resetting
        /// FRegisterCalled lets the next RegisterPackage reload everything.
        /// </summary>
        public void InvalidateReferences()
        {
            RemoveDynamicAssembly();
            FRegisterCalled = false;
            FReferencedAssemblies.Clear();
            if (FComponents != null)
            {
                IEnumerator enumerator = FComponents.Values.GetEnumerator();
                while (enumerator.MoveNext())
                    ((enumerator.Current) as TRegClass).ClassRef = null;
            }
            IEnumerator enumerator2 = FDynamicAssemblies.GetEnumerator();
            while (enumerator2.MoveNext())
                TypeResolutionService.DefaultResolution.RemoveDynamicAssembly(enumerator2.Current as AssemblyName);

            FDynamicAssemblies.Clear();
        }

        /// <summary>
        /// Order matters: load the assembly, check its package attribute, load dependencies, read
        /// the title, run the Register methods, then drop entries that none of them filled.
        /// </summary>
        public void RegisterPackage()
        {
            if (!(FRegisterCalled))
            {
                // Set once the file is found so a re-entrant call during loading or registration
                // does nothing; a refused package resets it so a later enable tries again.
                TPackageAttribute PackageAttr;
                // GetAssemblyName throws for a missing or non-assembly file before any state
                // changes.
                AssemblyName AssemblyName = AssemblyName.GetAssemblyName(FPackageLocation);
                FRegisterCalled = true;
                // Clearing FAssembly makes LoadAssembly load again instead of reusing a stale
                // assembly.
                FAssembly = null;
                LoadAssembly(AssemblyName);
                PackageAttr = Units.ComponentReg.GetPackageAttribute(FAssembly);
                // The flag is reset before either exception below, so a rejected package can be
                // retried.
                if (PackageAttr == null || ((int)PackageAttr.Flags & 4) != 0)
                    FRegisterCalled = false;
                if (PackageAttr == null)
                    throw ExceptionHelper.CreateFmt(EInstalledPackageError.InstalledPackageErrorFactory.Instance, Units.ComponentReg.sNotDelphiAssembly, new object[] { FPackageLocation });
                if (((int)PackageAttr.Flags & 4) != 0)
                    throw ExceptionHelper.CreateFmt(EInstalledPackageError.InstalledPackageErrorFactory.Instance, Units.ComponentReg.sRuntimeOnlyPackage, new object[] { FPackageLocation });
                // Dependencies load before the Register methods run, and dropping happens only
                // after every Register method has had the chance to fill entries.
                LoadDependentPackages();
                UpdatePackageNames();
                CallRegister();
                DropUnregisteredComponents();
            }
        }

        /// <summary>
        /// Does nothing for a package that is not registered; the entries stay in the table but
        /// each is unregistered.
        /// </summary>
        public void UnRegisterPackage()
        {
            if (FRegisterCalled)
            {
                RemoveDynamicAssembly();
                FRegisterCalled = false;
                FReferencedAssemblies.Clear();
                if (FComponents != null)
                {
                    IEnumerator enumerator = FComponents.Values.GetEnumerator();
                    while (enumerator.MoveNext())
                        ((enumerator.Current) as TRegClass).UnregisterClass();
                }
            }
        }

        /// <summary>
        /// Tries Assembly.Load by full name, swallowing failures, then falls back to
        /// TypeResolutionService by simple name; if both fail the added name is removed and an
        /// error thrown. When FAssembly is already set, loading is skipped but validation still
        /// runs.
        /// </summary>
        public void LoadAssembly(AssemblyName Name)
        {
            if (FAssembly == null)
            {
                try
                {
                    FAssembly = Assembly.Load(Name.FullName);
                }
                catch (Exception)
                {
                }
                if (FAssembly == null)
                {
                    // Needed for .net Profile assemblies.
                    AddDynamicAssembly(Name);
                    FAssembly = TypeResolutionService.DefaultResolution.ResolveAssembly(Name.Name);
                    if (FAssembly == null)
                    {
                        RemoveDynamicAssembly();
                        FRegisterCalled = false;
                        throw new EInstalledPackageError(Units.ComponentReg.sFailedAssemblyLoad);
                    }
                }
            }
            // A rejected assembly resets the guard; while loading from the registry the package is
            // also disabled and a silent exception raised, otherwise an ordinary package error.
            if (AssemblyValidateHelper.doValidate && !FManager.AsmValidator.ValidateAssembly(FAssembly))
            {
                FRegisterCalled = false; // Exception raised, reset.
                if (FManager.LoadingFromRegistry)
                {
                    FEnabled = false;
                    throw new ESilentPackageLoadException(AssemblyValidateHelper.validationErrorMessage);
                }
                else
                    throw new EInstalledPackageError(AssemblyValidateHelper.validationErrorMessage);
            }
        }

        /// <summary>
        /// Invalidates when the unloaded assembly is this package's own or one supplying any added
        /// class.
        /// </summary>
        public void AssemblyUnloaded(Assembly AAssembly)
        {
            if (FReferencedAssemblies.Contains(AAssembly) || object.Equals(AAssembly, FAssembly))
                InvalidateReferences();
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// These static helpers take the factory instance as Self and forward to TObjectHelper, as
        /// the instance methods around them do with this.
        /// </summary>
        [TMethod(4u)]
        static public string ClassName(InstalledPackageFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(4u)]
        static public bool ClassNameIs(InstalledPackageFactory Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        static public ClassReference ClassParent(InstalledPackageFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(4u)]
        static public Type ClassInfo(InstalledPackageFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(4u)]
        static public bool InheritsFrom(InstalledPackageFactory Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(InstalledPackageFactory Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(4u)]
        public static string MethodName(InstalledPackageFactory Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
    }
}
