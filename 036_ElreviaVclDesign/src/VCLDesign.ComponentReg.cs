/*
 * Loads one installed design-time package and registers the component classes it declares.
 * RegisterPackage reads the assembly name from FPackageLocation, loads and validates the assembly,
 * and requires a package attribute without the runtime-only flag. It then loads referenced
 * assemblies through a temporary AssemblyResolve handler and runs every public static
 * parameterless Register method on types whose namespace ends in "Units.", with the component
 * manager's RegisteringPackage pointing here. Register calls AddClass, which fills a name-keyed
 * table of TRegClass entries. FRegisterCalled guards against double registration; it is cleared on
 * each failure path and by InvalidateReferences or UnRegisterPackage so registration can run
 * again.
 */
#define DEBUG

using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Windows.Forms.Design;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Host;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Design
{
	[Serializable]
	[TUnitNameAttribute("Elrevia.Vcl.Design.ComponentReg")]
	public partial class TInstalledPackage : IOTAPackageInformation, ISerializable
	{
		private bool FEnabled;
		private string FPackageLocation;
		private string FPackageName;
		private string FDisplayName;
		/// <summary>
		/// Maps class name to TRegClass; both constructors that build it make it case-insensitive,
		/// so FindComponent("tbutton") and FindComponent("TButton") find the same entry.
		/// </summary>
		private Hashtable FComponents;
		private bool Fdelayload;
		private bool Ftouched;
		/// <summary>
		/// Set before loading starts and reset on every thrown failure, so a failed RegisterPackage
		/// can be retried.
		/// </summary>
		private bool FRegisterCalled;
		private Assembly Fassembly;
		/// <summary>
		/// The dynamic assembly added by RegisterAssembly, kept so UnregisterAssembly removes
		/// exactly that one.
		/// </summary>
		private AssemblyName AssemblyRegName;
		private ArrayList FReferencedAssemblies;
		/// <summary>
		/// The reference currently being loaded by LoadImplicitPackages; MyModuleResolveEvent reads
		/// it to decide whether a resolve request is for that reference.
		/// </summary>
		private AssemblyName ImplicitAssemblyRegName;
		/// <summary>
		/// Only references that MyModuleResolveEvent actually resolved; InvalidateReferences
		/// removes these from the type resolution service.
		/// </summary>
		private ArrayList FImplicitAssemblies;

		private void RegisterAssembly(AssemblyName asmName)
		{
			// keep track of it so we can undo it later
			AssemblyRegName = asmName;
			// The Dynamic assembly should not live past the 
			// lifetime of the package
			TypeResolutionService.DefaultResolution.AddDynamicAssembly(asmName);
		}

		/// scans through FComponents list removing non existent classes
		/// Note that the implementation of the package already does this
		/// when we load it, but we must do it here again since we may 
		/// be restoring packages that were unloaded when dependant packages
		/// were loaded
		private void ValidateRegClasses()
		{
			if (FComponents.Count > 0)
			{
				ArrayList classes = null;
				TRegClass rc;

				// Names are gathered first and removed afterwards because removing from a
				// Hashtable while enumerating its Values breaks the enumeration.
				foreach (object key in FComponents.Values)
				{
					rc = key as TRegClass;
					// AddClass sets ClassRef and InvalidateReferences clears it, so an entry still
					// null after CallRegister was not added again by any Register method.
					if (rc.ClassRef == null)
					{
						if (classes == null)
							classes = new ArrayList();
						classes.Add(rc.ClassName);
					}
				}

				if (classes != null)
				{
					for (int i = 0; i < classes.Count; i++)
						FComponents.Remove(classes[i] as string);
				}
			}
		}

		/// <summary>
		/// Undo the RegisterAssembly action
		/// </summary>
		private void UnregisterAssembly()
		{
			if (AssemblyRegName != null)
			{
				TypeResolutionService.DefaultResolution.RemoveDynamicAssembly(AssemblyRegName);
				AssemblyRegName = null;
			}
		}

		private void DoLoadDisplayName()
		{
			if (Fassembly != null)
			{
				// Cleared so the fallback below runs when the satellite lookup fails; if neither
				// assembly has a title, any name passed to the constructor is replaced by an empty
				// string.
				FDisplayName = "";
				Assembly  satelliteAssembly;
				object[] attrs;

				try 
				{
					// Throws when no satellite exists for the UI culture; the exception is
					// swallowed and the main assembly's title is used instead.
					satelliteAssembly = Fassembly.GetSatelliteAssembly(System.Threading.Thread.CurrentThread.CurrentUICulture);
					attrs = satelliteAssembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
					if (attrs != null && attrs.Length > 0)
						FDisplayName = (attrs[0] as AssemblyTitleAttribute).Title;
				}
				catch (Exception)
				{
				}

				// Get Description from assembly's title
				if (string.IsNullOrEmpty(FDisplayName))
				{
					attrs = Fassembly.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
					if (attrs != null && attrs.Length > 0)
						FDisplayName = (attrs[0] as AssemblyTitleAttribute).Title;
				}
			}
		}

		private void LoadImplicitPackages()
		{
			AssemblyName[] names = Fassembly.GetReferencedAssemblies();

			// The handler is attached only for this loop and detached in finally, even when
			// LoadImplicitPackage throws.
			AppDomain.CurrentDomain.AssemblyResolve += MyModuleResolveEvent;
			try
			{
				for (int i = 0; i < (names != null ? names.Length : 0); i++)
				{
					// Must be set before the call so a resolve request raised inside it can be
					// matched against this reference.
					ImplicitAssemblyRegName = names[i];
					Units.ComponentReg.ComponentManager.LoadImplicitPackage(ImplicitAssemblyRegName);
				}
			}
			finally
			{
				AppDomain.CurrentDomain.AssemblyResolve -= MyModuleResolveEvent;
			}
		}

		// MyModuleResolveEvent handles resolving our module assemblies.
		private Assembly MyModuleResolveEvent(object sender, ResolveEventArgs args)
		{
			Assembly result = null;
			// A positive Pos result is taken to mean the requested name occurs within the full
			// name of the reference being loaded; other requests fall through with null.
			if (Elrevia.Delphi.Units.System.Pos(args.Name, ImplicitAssemblyRegName.FullName) > 0)
			{
				// Looks beside the package file: package "dir\Pkg.dll" and reference "Dep" give
				// "dir\Dep.dll".
				var ModuleAssemblyFileName = SysUtils.ExtractFilePath(FPackageLocation) + ImplicitAssemblyRegName.Name + ".dll";
				if (File.Exists(ModuleAssemblyFileName))
				{
					AssemblyName aName = null;
					try
					{
						aName = AssemblyName.GetAssemblyName(ModuleAssemblyFileName);

						TypeResolutionService.DefaultResolution.AddDynamicAssembly(aName);
						result = TypeResolutionService.DefaultResolution.ResolveAssembly(aName.Name);

						// A failed resolve is removed at once, so only successful ones stay
						// registered and get recorded for later cleanup.
						if (result != null)
							FImplicitAssemblies.Add(aName);
						else
							TypeResolutionService.DefaultResolution.RemoveDynamicAssembly(aName);
					} 
					catch (Exception)
					{
						if (aName != null)
							TypeResolutionService.DefaultResolution.RemoveDynamicAssembly(aName);
					}
				}
			}

			return result;
		}

		/// ISerializable.GetObjectData(context)
		protected void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Enabled", FEnabled);
			info.AddValue("PackageName", FPackageName);
			info.AddValue("PackageLocation", FPackageLocation);
			info.AddValue("DelayLoad", Fdelayload);

			info.AddValue("DisplayName", FDisplayName);

			// Components are written only when the package is disabled or delay-loaded; otherwise
			// Register rebuilds them on load. The serialization constructor tests the same
			// condition, so the two must change together.
			if (FEnabled == false || Fdelayload)
				info.AddValue("Components", FComponents, typeof(Hashtable));
		}

		/// invokes GetObjectData(info, context)
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}


		/// <summary>
		/// Serialization Constructor
		/// </summary>
		protected TInstalledPackage(SerializationInfo info, StreamingContext context)
		{
			FEnabled = info.GetBoolean("Enabled");
			FPackageName = info.GetString("PackageName");
			FDisplayName = info.GetString("DisplayName");
			FPackageLocation = info.GetString("PackageLocation");
			Fdelayload = info.GetBoolean("DelayLoad");

			if (FEnabled == false || Fdelayload)
				FComponents = info.GetValue("Components", typeof(Hashtable)) as Hashtable;
			else
				FComponents = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);

			// Referenced and implicit assembly lists are not serialized and start empty after
			// deserialization.
			FReferencedAssemblies = new ArrayList();
			FImplicitAssemblies = new ArrayList();
		}

		/// <summary>
		/// Takes an assembly that is already loaded, so unlike the public overload it skips file
		/// lookup, validation, implicit packages and ValidateRegClasses.
		/// </summary>
		protected void RegisterPackage(Assembly AAssembly)
		{
			if (!FRegisterCalled)
			{
				FRegisterCalled = true;
				
				Fassembly = AAssembly;
				DoLoadDisplayName();
				CallRegister();
			}
		}


		protected void CallRegister()
		{
			Debug.Assert(FRegisterCalled, "FRegisterCalled should have been set!!");
			Debug.Assert(Fassembly != null, "Fassembly should have been set!");

			FRegisterCalled = true;

			// The previous value is restored in finally, so a registration nested inside another
			// leaves the outer package in place.
			var oldPkg = Units.ComponentReg.ComponentManager.RegisteringPackage;
			try
			{
				Units.ComponentReg.ComponentManager.RegisteringPackage = this;

				// execute Register for every unit in the assembly
				Type[] types = Fassembly.GetTypes();

				foreach (Type o in types)
				{
					string s = o.FullName;
					// Strips the simple name to leave the namespace with its dot, so
					// "A.B.Units.Foo" gives "A.B.Units." and qualifies.
					s = s.Remove(s.Length - o.Name.Length, o.Name.Length);
					if (!string.IsNullOrEmpty(s) && s.EndsWith("Units."))
					{
						MemberInfo[] members = o.GetMember("Register", BindingFlags.Static | BindingFlags.Public);
						for (int i = 0; i < (members != null ? members.Length : 0); i++)
						{
							MethodInfo method = (MethodInfo)members[i];
							if (method != null)
							{
								ParameterInfo[] prms = method.GetParameters();
								// Only the parameterless overloads of Register are invoked;
								// overloads that take arguments are ignored.
								if ((prms != null ? prms.Length : 0) == 0)
									method.Invoke(null, new object[0]);
							}
						}
					}
				}
			}
			finally
			{
				Units.ComponentReg.ComponentManager.RegisteringPackage = oldPkg;
			}
		}

		public TInstalledPackage(TComponentManager AManager, [In] string APackageLocation, [In] string APackageName, [In] string ADisplayName)
		{
			Manager = AManager;
			FPackageLocation = APackageLocation;
			FPackageName = APackageName;
			FDisplayName = ADisplayName;
			FEnabled = true;
			FComponents = new Hashtable(CaseInsensitiveHashCodeProvider.Default, CaseInsensitiveComparer.Default);
			FReferencedAssemblies = new ArrayList();
			FImplicitAssemblies = new ArrayList();
		}

		public TInstalledPackage()
		{
		}

		public string get_DisplayName()
		{
			string Result = FDisplayName;
			return Result;
		}

		public bool get_Enabled()
		{
			bool Result = FEnabled;
			return Result;
		}

		public string get_PackageLocation()
		{
			string Result = FPackageLocation;
			return Result;
		}

		public IOTAPackageComponent[] get_Components() 
		{
			IOTAPackageComponent[] Components = new IOTAPackageComponent[FComponents.Values.Count];
			FComponents.Values.CopyTo(Components, 0);
			return Components;
		}

		public void set_Enabled(bool value)
		{
			// Setting the current value does nothing, so no re-registration happens.
			if (FEnabled != value)
			{
				FEnabled = value;
				if (FEnabled)
				{
					try
					{
						RegisterPackage();
					}
					catch (Exception ex)
					{
						// With validation on, a failure turns the package back off and is shown to
						// the user; otherwise it propagates with its original stack.
						if (AssemblyValidateHelper.doValidate)
						{
							FEnabled = false;
							IUIService UISrv;
							UISrv = ((IUIService)(ElreviaIDE.GetService(typeof(IUIService))));
							UISrv.ShowMessage(ex.Message);
						}
						else
						{
							throw;
						}
					}
				}
				else
					UnRegisterPackage();
			}
		}

		[Browsable(false)]
		public TComponentManager Manager { get; set; }

		[Browsable(false)]
		public string PackageName { get { return FPackageName; } }

		[Browsable(false)]
		public bool DelayLoad { get { return Fdelayload; } set { Fdelayload = value; } }

		[Browsable(false)]
		public Assembly PackageAssembly { get { return Fassembly; } }

		public void FixupRegClassChildren()
		{
			// Only tables restored from the stream need their entries pointed back at this
			// package, matching the condition used when serializing.
			if (FEnabled == false || Fdelayload)
			{
				if (FComponents.Count > 0)
				{
					foreach (object key in FComponents.Values)
						(key as TRegClass).Package = this;
				}
			}
		}

		public void AddClass([TAliasType(typeof(ClassReference))] ClassReference AClassRef, [In] string APage)
		{
			TRegClass ARegClass;
			Assembly RefAssembly;
			string sClassRef = TObjectHelper.ClassName(AClassRef);

			// An entry left by deserialization or InvalidateReferences is refreshed in place and
			// keeps its original page instead of taking APage.
			ARegClass = FComponents[sClassRef] as TRegClass;
			if (ARegClass == null)
			{
				ARegClass = new TRegClass(this, AClassRef, APage);
				ARegClass.RegisterClass();
				// Add back in for serialization
				FComponents[sClassRef] = ARegClass;
			}
			else
			{
				ARegClass.ClassRef = AClassRef;
				ARegClass.RegisterClass();
			}
			// Recorded so AssemblyUnloaded can tell when a component's assembly goes away.
			RefAssembly = TObjectHelper.ClassInfo(AClassRef).Assembly;
			if (FReferencedAssemblies.Contains(RefAssembly) == false)
				FReferencedAssemblies.Add(RefAssembly);
		}

		public void RemoveClass([In] TRegClass AClass)
		{
			// Looked up by name, so the stored entry is removed and unregistered even when AClass
			// is a different instance with the same name.
			var cls = FComponents[AClass.ClassName] as TRegClass;
			if (cls != null)
			{
				FComponents.Remove(AClass.ClassName);
				cls.UnregisterClass();
			}
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference FindComponent([In] string ClassName)
		{
			TRegClass RegClass = FComponents[ClassName] as TRegClass;
			ClassReference Result;
			if (RegClass != null)
				Result = RegClass.ClassRef;
			else
				Result = null;
			return Result;
		}

		public string Serialize()
		{
			// The formatter goes through ISerializable.GetObjectData, so only the fields written
			// there end up in the Base64 text.
			var ms = new MemoryStream();
			Units.ComponentReg.GetFormatter().Serialize(ms, this);
			return Convert.ToBase64String(ms.ToArray());
		}

		[Browsable(false)]
		public bool Touched
		{
			get { return this.Ftouched; }
			set { this.Ftouched = value; }
		}

		public void InvalidateReferences()
		{
			// Unlike UnRegisterPackage, entries stay in the table with ClassRef cleared instead of
			// being unregistered, and implicit assemblies are removed too.
			UnregisterAssembly();
			FRegisterCalled = false;
			FReferencedAssemblies.Clear();
			if (FComponents != null)
			{
				foreach (object EnumVal in FComponents.Values)
				{
					(EnumVal as TRegClass).ClassRef = null;
				}
			}

			foreach (object name in FImplicitAssemblies)
				TypeResolutionService.DefaultResolution.RemoveDynamicAssembly(name as AssemblyName);
			FImplicitAssemblies.Clear();
		}

		public void RegisterPackage()
		{
			if (FRegisterCalled == false)
			{
				// Reads the name from the file's metadata; this throws before FRegisterCalled is
				// set if the file is missing or is not an assembly.
				AssemblyName assemblyName = AssemblyName.GetAssemblyName(FPackageLocation);
				FRegisterCalled = true;
				Fassembly = null;

				LoadAssembly(assemblyName);

				TPackageAttribute attr = Units.ComponentReg.GetPackageAttribute(Fassembly);
				if (attr == null)
				{
					FRegisterCalled = false;
					throw ExceptionHelper.CreateFmt((ClassReference)EInstalledPackageError.PackageErrorKind.Instance, Units.ComponentReg.sNotDelphiAssembly, new object[] { FPackageLocation });
				}

				// Flag bit 4 marks a runtime-only package, which cannot be registered at design
				// time.
				if (((int)attr.Flags & 4) != 0) // Runtime Only Package
				{
					FRegisterCalled = false;
					throw ExceptionHelper.CreateFmt((ClassReference)EInstalledPackageError.PackageErrorKind.Instance, Units.ComponentReg.sRuntimeOnlyPackage, new object[] { FPackageLocation });
				}

				// Referenced assemblies are loaded before any Register method runs;
				// ValidateRegClasses runs last so it sees the classes Register added again.
				LoadImplicitPackages();
				DoLoadDisplayName();
				CallRegister();
				ValidateRegClasses();
			}
		}

		public void UnRegisterPackage()
		{
			if (FRegisterCalled)
			{
				// Entries stay in FComponents and implicit assemblies stay registered; only the
				// classes are unregistered.
				UnregisterAssembly();
				FRegisterCalled = false;
				FReferencedAssemblies.Clear();
				if (FComponents != null)
				{
					foreach (object EnumVal in FComponents.Values)
					{
						(EnumVal as TRegClass).UnregisterClass();
					}
				}
			}

		}

		public void LoadAssembly(AssemblyName Name)
		{
			// First see if the assembly is already loaded
			if (Fassembly == null)
			{
				try
				{
					// Load failures are swallowed; a null result makes the code fall back to
					// adding a dynamic assembly and resolving it by simple name.
					Fassembly = Assembly.Load(Name.FullName);
				}
				catch (Exception)
				{
				}
				// if its not already loaded, load it
				if (Fassembly == null)
				{
					RegisterAssembly(Name);
					Fassembly = TypeResolutionService.DefaultResolution.ResolveAssembly(Name.Name);
					if (Fassembly == null)
					{
						UnregisterAssembly();
						FRegisterCalled = false;
						throw new EInstalledPackageError(Units.ComponentReg.sFailedAssemblyLoad);
					}
				}
			}
			// Validation runs even when the assembly was already loaded.
			if (AssemblyValidateHelper.doValidate && !Manager.AsmValidator.ValidateAssembly(Fassembly))
			{
				FRegisterCalled = false;
				// While loading from the registry, the package is disabled and a silent exception
				// is thrown instead of the normal error.
				if (Manager.LoadingFromRegistry) 
				{
					FEnabled = false;
					throw new ESilentPackageLoadException(AssemblyValidateHelper.validationErrorMessage);
				}
				else
					throw new EInstalledPackageError(AssemblyValidateHelper.validationErrorMessage);
			}
		}

		public void AssemblyUnloaded(Assembly AAssembly)
		{
			// if any of our assemblies are the one just unloaded, we must remove the
			// references to it from the RegClass
			if (FReferencedAssemblies.Contains(AAssembly) || object.Equals(AAssembly, Fassembly))
				this.InvalidateReferences();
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
		/// Class-level helpers take the class reference as Self and forward to TObjectHelper.
		/// </summary>
		[TMethodAttribute(4)]
		public static string ClassName(TInstalledPackage.ObjectSelfType Self) {
			return TObjectHelper.ClassName((ClassReference)Self);
		}

		[TMethodAttribute(4)]
		public static bool ClassNameIs(TInstalledPackage.ObjectSelfType Self, [In] string Name) {
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}

		[TMethodAttribute(4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TInstalledPackage.ObjectSelfType Self) {
			return TObjectHelper.ClassParent((ClassReference)Self);
		}

		[TMethodAttribute(4)]
		public static Type ClassInfo(TInstalledPackage.ObjectSelfType Self) {
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}

		[TMethodAttribute(4)]
		public static bool InheritsFrom(TInstalledPackage.ObjectSelfType Self, ClassReference AClass) {
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}

		[TMethodAttribute(4)]
		public static MemberInfo MethodAddress(TInstalledPackage.ObjectSelfType Self, [In] string AName) {
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}

		[TMethodAttribute(4)]
		public static string MethodName(TInstalledPackage.ObjectSelfType Self, MemberInfo ACode) {
			return TObjectHelper.MethodName((ClassReference)Self, ACode);
		}

		public object FieldAddress([In] string AName) {
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

}
