/*
 * Keeps a registry that maps class names to types found by reflection, so objects can later be
 * created by name. Each entry comes from RegisterPackageClass, RegisterClass or
 * RegisterRegistryClass. Each path resolves the name with Assembly.GetType and adds the entry only
 * once the type resolves. The package path loads an assembly by name and shares one package item
 * among all classes bound to it. Every register, unregister and create call brackets its work with
 * FLock.LockList and UnlockList. GetClassRegistry hands out one shared instance, and Dispose
 * refuses to free that instance.
 */
using ZaldeTix.Units;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using TSystem = Elrevia.Delphi.Units.System;


namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXClassRegistry")]
	public partial class TClassRegistry : IDisposable
	{
		/// <summary>
		/// Only its LockList and UnlockList calls are used here, as a mutex around reads and writes
		/// of the two lists.
		/// </summary>
		internal TThreadList FLock;
		/// <summary>
		/// Sorted list from class name to TClassRegistryItem. The registry frees these items in
		/// Dispose and UnregisterClass.
		/// </summary>
		internal TStringList FClasses;
		/// <summary>
		/// Sorted list from package name to TClassRegistryPackageItem. Each item is shared by every
		/// class registered against that package, and Dispose frees them.
		/// </summary>
		internal TStringList FPackages;
		/// <summary>
		/// True for registries built with the constructor. GetClassRegistry sets it to false on the
		/// shared instance, so disposing that instance throws.
		/// </summary>
		internal bool FCanDestroy;
		/// <summary>
		/// Shared instance, created on the first call to GetClassRegistry.
		/// </summary>
		internal static TClassRegistry ClassRegistry;
		protected internal bool Disposed_;

		/// <summary>
		/// Finds an entry by binary search through Find and returns null on a miss. Every caller in
		/// this class already holds FLock.
		/// </summary>
		internal TClassRegistryItem FindClass(string ClassName)
		{
			TClassRegistryItem item;
			int index = 0;
			if (FClasses.Find(ClassName, out index)) {
				item = FClasses.get_Objects(index) as TClassRegistryItem;
			}
			else {
				item = null;
			}
			return item;
		}

		/// <summary>
		/// Same lookup as FindClass, but against FPackages. It returns null when the package has
		/// not been loaded yet.
		/// </summary>
		internal TClassRegistryPackageItem FindPackage(string PackageName)
		{
			TClassRegistryPackageItem packageItem;
			int index = 0;
			if (FPackages.Find(PackageName, out index)) {
				packageItem = FPackages.get_Objects(index) as TClassRegistryPackageItem;
			}
			else {
				packageItem = null;
			}
			return packageItem;
		}

		public TClassRegistry()
		{
			FLock = new TThreadList();
			FClasses = new TStringList();
			// Find depends on the list being sorted, so both lists must be sorted before anything
			// is added.
			FClasses.Sorted = true;
			FPackages = new TStringList();
			FPackages.Sorted = true;
			FCanDestroy = true;
		}

		[TIdentifier("Destroy")]
		public virtual void Dispose()
		{
			if (!Disposed_) {
				if (!FCanDestroy) {
					// The shared registry is refused here, before anything is freed, so it stays
					// usable after the exception.
					throw new EClassRegistryError(TSystem.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SCannotFreeClassRegistry"));
				}
				// FreeAndNil needs an object ref, so the field goes through a local and is cast
				// back, which leaves the field null.
				object lockObject = FLock;
				SysUtils.FreeAndNil(ref lockObject);
				FLock = lockObject as TThreadList;
				if (FClasses != null) {
					// Each stored item is freed before its list. The null check keeps a second
					// pass over an already freed list from failing.
					int classCount = FClasses.Count;
					for (int index = 0; index < classCount; index++) {
						TObjectHelper.Free(FClasses.get_Objects(index));
					}
				}
				object classes = FClasses;
				SysUtils.FreeAndNil(ref classes);
				FClasses = classes as TStringList;
				if (FPackages != null) {
					int packageCount = FPackages.Count;
					for (int index = 0; index < packageCount; index++) {
						TObjectHelper.Free(FPackages.get_Objects(index));
					}
				}
				object packages = FPackages;
				SysUtils.FreeAndNil(ref packages);
				FPackages = packages as TStringList;
				// Later Dispose calls see this flag and do nothing.
				Disposed_ = true;
			}
		}

		[TMethod(4u)]
		public static TClassRegistry GetClassRegistry(ad Self)
		{
			if (ClassRegistry == null) {
				ClassRegistry = new TClassRegistry();
				ClassRegistry.FCanDestroy = false;
			}
			return ClassRegistry;
		}

		/// <summary>
		/// Binds ClassName to a type in the assembly named PackageName, and loads that assembly on
		/// first use. A name that is already registered throws. New package and class objects enter
		/// the lists only after the type resolves, so a failed lookup leaves both lists as they
		/// were.
		/// </summary>
		public void RegisterPackageClass(string ClassName, string PackageName)
		{
			TClassRegistryItem item = null;
			TClassRegistryPackageItem packageItem = null;
			bool newItem = false;
			bool newPackage = false;
			FLock.LockList();
			try {
				item = FindClass(ClassName);
				if (item != null) {
					string message = TSystem.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SAlreadyRegistered");
					throw new EClassRegistryError(SysUtils.Format(message, new object[] { ClassName }));
				}
				packageItem = FindPackage(PackageName);
				if (packageItem == null) {
					packageItem = new TClassRegistryPackageItem(PackageName);
					newPackage = true;
				}
				else {
					newPackage = false;
				}
				item = FindClass(ClassName);
				newItem = false;
				if (item == null) {
					item = new TClassRegistryItem();
					item.FClassName = ClassName;
					newItem = true;
				}
				item.FPackageItem = packageItem;
				// The name must be namespace-qualified, as in "ZaldeTix.Foo". GetType returns null
				// rather than throwing when no such type exists.
				item.FClassType = packageItem.FAssembly.GetType(ClassName);
				if (item.FClassType == null) {
					string message = TSystem.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SInvalidClassName");
					throw new EClassRegistryError(SysUtils.Format(message, new object[] { ClassName, PackageName }));
				}
				if (newPackage) {
					FPackages.AddObject(PackageName, packageItem);
				}
				// Counts how many classes are bound to this package item.
				packageItem.FUseCount++;
				if (newItem) {
					FClasses.AddObject(ClassName, item);
				}
				// Clearing both locals marks success, so the finally block frees nothing that the
				// lists now own.
				item = null;
				packageItem = null;
			}
			finally {
				// Example: with a new package and an unknown type, the throw at the line above
				// skips this clearing. The finally block then frees the unstored package item and
				// the unstored entry.
				if (newPackage && packageItem != null) {
					Elrevia.Delphi.TObjectHelper.Free(packageItem);
				}
				if (newItem && item != null) {
					Elrevia.Delphi.TObjectHelper.Free(item);
				}
				FLock.UnlockList();
			}
		}

		/// <summary>
		/// Rejects a null class reference. It then resolves the type in the assembly that called
		/// this method.
		/// </summary>
		public void RegisterClass(string ClassName, [TAliasType(typeof(ClassReference))] ClassReference ObjectClass)
		{
			if (ObjectClass == null) {
				string message = TSystem.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SInvalidClassRegister");
				throw new EClassRegistryError(SysUtils.Format(message, new object[] { ClassName }));
			}
			RegisterClass(ClassName, ObjectClass, Assembly.GetCallingAssembly());
		}

		/// <summary>
		/// If the entry exists without an object class, for instance one made by
		/// RegisterRegistryClass, only ObjectClass is attached and FClassType is kept. Otherwise a
		/// new entry is built from the type found in AssemblyType.
		/// </summary>
		public void RegisterClass(string ClassName, [TAliasType(typeof(ClassReference))] ClassReference ObjectClass, Assembly AssemblyType)
		{
			FLock.LockList();
			TClassRegistryItem item = FindClass(ClassName);
			try {
				if (item != null) {
					if (item.FObjectClass != null) {
						string message = TSystem.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SAlreadyRegistered");
						throw new EClassRegistryError(SysUtils.Format(message, new object[] { ClassName }));
					}
					item.FObjectClass = ObjectClass;
				}
				else {
					item = new TClassRegistryItem();
					try {
						item.FClassName = ClassName;
						item.FObjectClass = ObjectClass;
						item.FRegistryClass = null;
						item.FClassType = AssemblyType.GetType(ClassName);
						if (item.FClassType == null) {
							string message = TSystem.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SInvalidClassName");
							throw new EClassRegistryError(SysUtils.Format(message, new object[] { ClassName, AssemblyType.GetName().ToString() }));
						}
						FClasses.AddObject(ClassName, item);
						// Once the entry is in FClasses, the list owns it. Clearing the local
						// stops the inner finally block from freeing it.
						item = null;
					}
					finally {
						if (item != null) {
							Elrevia.Delphi.TObjectHelper.Free(item);
						}
					}
				}
			}
			finally {
				FLock.UnlockList();
			}
		}

		/// <summary>
		/// Registers a factory class for ClassName. The type is resolved in the assembly that
		/// declares this registry's runtime type, not in the caller's assembly. An existing entry
		/// is rejected only when it already has an object class; otherwise RegistryClass is put on
		/// it.
		/// </summary>
		public void RegisterRegistryClass(string ClassName, TClassRegistryObject.ah RegistryClass)
		{
			TClassRegistryItem item = null;
			if (RegistryClass == null) {
				string message = TSystem.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SInvalidClassRegister");
				throw new EClassRegistryError(SysUtils.Format(message, new object[] { ClassName }));
			}
			FLock.LockList();
			try {
				item = FindClass(ClassName);
				if (item != null) {
					if (item.FObjectClass != null) {
						string message = TSystem.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SAlreadyRegistered");
						throw new EClassRegistryError(SysUtils.Format(message, new object[] { ClassName }));
					}
					item.FRegistryClass = RegistryClass;
				}
				else {
					try {
						item = new TClassRegistryItem();
						item.FClassName = ClassName;
						item.FObjectClass = null;
						item.FRegistryClass = RegistryClass;
						item.FClassType = GetType().Assembly.GetType(ClassName);
						if (item.FClassType == null) {
							string message = TSystem.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SInvalidClassName");
							throw new EClassRegistryError(SysUtils.Format(message, new object[] { ClassName, Assembly.GetCallingAssembly().GetName().ToString() }));
						}
						FClasses.AddObject(ClassName, item);
						item = null;
					}
					finally {
						if (item != null) {
							Elrevia.Delphi.TObjectHelper.Free(item);
						}
					}
				}
			}
			finally {
				FLock.UnlockList();
			}
		}

		/// <summary>
		/// A name that is not registered is ignored. A found entry is freed and then its slot is
		/// removed, both under the lock.
		/// </summary>
		public void UnregisterClass(string ClassName)
		{
			FLock.LockList();
			TClassRegistryItem item;
			int index = 0;
			try {
				if (FClasses.Find(ClassName, out index)) {
					item = (TClassRegistryItem)FClasses.get_Objects(index);
					Elrevia.Delphi.TObjectHelper.Free(item);
					FClasses.Delete(index);
				}
			}
			finally {
				FLock.UnlockList();
			}
		}

		/// <summary>
		/// Reports whether ClassName is a key in FClasses, using Find directly.
		/// </summary>
		public bool HasClass(string ClassName)
		{
			int index = 0;
			return FClasses.Find(ClassName, out index);
		}

		/// <summary>
		/// Throws when the name is unknown. The entry's fields are copied into the creator struct
		/// while the lock is held. The object is then built from that copy after UnlockList, so
		/// construction does not run inside the lock.
		/// </summary>
		public object CreateInstance(string ClassName)
		{
			FLock.LockList();
			TClassRegistryItem item;
			TInstanceCreator creator = default(TInstanceCreator);
			try {
				item = FindClass(ClassName);
				if (item == null) {
					string message = TSystem.LoadResString(typeof(DBXCommonResStrs), "ZaldeTix.DBXCommonResStrs:SNotRegistered");
					throw new EClassRegistryError(SysUtils.Format(message, new object[] { ClassName }));
				}
				item.InitializeInstanceCreator(ref creator);
			}
			finally {
				FLock.UnlockList();
			}
			return creator.CreateInstance();
		}

		/// <summary>
		/// Free and the members below forward to TObjectHelper, passing either this instance or
		/// Self cast to ClassReference.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(4u)]
		public static string ClassName(ad Self)
		{
			return TObjectHelper.ClassName((ClassReference)Self);
		}

		[TMethod(4u)]
		public static bool ClassNameIs(ad Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}

		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(ad Self)
		{
			return TObjectHelper.ClassParent((ClassReference)Self);
		}

		[TMethod(4u)]
		public static Type ClassInfo(ad Self)
		{
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}

		[TMethod(4u)]
		public static bool InheritsFrom(ad Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}

		[TMethod(4u)]
		public static MemberInfo MethodAddress(ad Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}

		[TMethod(4u)]
		public static string MethodName(ad Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ClassReference)Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		// Class constructor

		static TClassRegistry()
		{
			// Makes sure the type initializer of ZaldeTix.Units.ClassRegistry has run before this
			// type is first used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.ClassRegistry).TypeHandle);
		}
		// End Class constructor
	}

}
