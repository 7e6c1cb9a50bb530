/*
 * Keeps a process-wide registry of database drivers: named loader objects, named driver classes,
 * and a locked list of live driver instances that GetDriver searches, fills and returns. GetDriver
 * tries four sources in order: an already-loaded driver with the same name, a registered driver
 * class, the registered loaders, and a loader class resolved by name through the class registry.
 * The lock on the FDrivers thread list guards both the instance list and the loader list, and it
 * also guards each driver's reference count. Drivers free themselves when their count drops below
 * one. Disposing the registry frees every loader, the drivers those loaders produced, and then the
 * three lists.
 */
namespace ZaldeTix
{
	using ZaldeTix.Units;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using System;
	using System.Reflection;
	using System.Runtime;
	using System.Runtime.InteropServices;
	using System.Runtime.CompilerServices;
	using System.Diagnostics;
	using TClass = Elrevia.Delphi.ClassReference;

	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
	public partial class TDBXDriverRegistry : System.IDisposable
	{
		/// <summary>
		/// Shared instance used by the static registration methods and by every driver's reference
		/// counting and Dispose.
		/// </summary>
		internal static TDBXDriverRegistry DBXDriverRegistry; 
		/// <summary>
		/// Loader name to loader object, kept in registration order; LoadDriver asks the loaders in
		/// this order.
		/// </summary>
		internal Elrevia.Vcl.Classes.TStringList FDriverLoaders;
		/// <summary>
		/// Driver name to driver metaclass; GetDriver instantiates from here before trying any
		/// loader.
		/// </summary>
		internal Elrevia.Vcl.Classes.TStringList FDriverClasses;
		internal int FCounter;
		/// <summary>
		/// Live drivers; LockList on it also serializes changes to the loader list and to each
		/// driver's FReferenceCount.
		/// </summary>
		internal Elrevia.Vcl.Classes.TThreadList FDrivers;
		protected internal bool Disposed_;
		/// <summary>
		/// Linear scan comparing names with SameText, so "Foo" matches "FOO". Returns the first
		/// matching index, or -1 when the list is empty or has no match.
		/// </summary>
		internal int FindDriver(Elrevia.Vcl.Classes.TList List, [System.Runtime.InteropServices.In] string DriverName)
		{
			var Result = 0;
			int Index = 0;
			TDBXDriver Driver = null;
			Result = -1;
			for (Index = 0; Index <= List.Count - 1; Index++)
			{
				Driver = ((TDBXDriver)(List[Index]) );
				if (SysUtils.SameText(Driver.DriverName, DriverName))
				{
					Result = Index;
					break;
				}
			}
			return Result;
		}
		/// <summary>
		/// Removes and frees every driver whose FDriverLoader is this loader. The index advances
		/// only when nothing was deleted, because Delete shifts later items down.
		/// </summary>
		internal void FreeAllDrivers(TDBXDriverLoader Loader)
		{
			var IThis = 0;
			Elrevia.Vcl.Classes.TList Drivers = null;
			TDBXDriver Driver = null;
			Drivers = FDrivers.LockList();
			try
			{
				IThis = 0;
				while (IThis < Drivers.Count)
				{
					Driver = ((TDBXDriver)(Drivers[IThis]) );
					if ( Object.Equals(Driver.FDriverLoader , Loader) )
					{
						Drivers.Delete(IThis);
						Driver.Free();
					}
					else
						IThis++;
				}
			}
			finally
			{
				FDrivers.UnlockList();
			}
		}
		/// <summary>
		/// Releases loaders from last to first. Each loader's drivers are freed before the loader
		/// itself, so no driver is left pointing at a freed loader.
		/// </summary>
		internal void FreeAllLoaders()
		{
			Elrevia.Vcl.Classes.TList Drivers = null;
			Drivers = FDrivers.LockList();
			try
			{
				while (FDriverLoaders.Count > 0)
				{
					FreeAllDrivers(((TDBXDriverLoader) FDriverLoaders.get_Objects(FDriverLoaders.Count-1)));
					TObjectHelper.Free(FDriverLoaders.get_Objects(FDriverLoaders.Count-1));
					FDriverLoaders.Delete(FDriverLoaders.Count-1);
				}
			}
			finally
			{
				FDrivers.UnlockList();
			}
		}
		/// <summary>
		/// Adds a loader under LoaderClassName while holding the FDrivers lock. The duplicate check
		/// uses the name the loader carries on entry, and a match raises TDBXError with code 22
		/// before anything is added.
		/// </summary>
		internal void InternalRegisterLoader([System.Runtime.InteropServices.In] string LoaderClassName, TDBXDriverLoader Loader)
		{
			FCounter++;
			FDrivers.LockList();
			try
			{
				var Index = FDriverLoaders.IndexOf(Loader.FLoaderName);
				if (Index >= 0)
					throw new TDBXError(22, DBXCommonResStrs.SDriverAlreadyRegistered+Loader.FLoaderName);
				Loader.FLoaderName = LoaderClassName;
				FDriverLoaders.AddObject(Loader.FLoaderName, Loader);
			}
			finally
			{
				FDrivers.UnlockList();
			}
		}
		/// <summary>
		/// Asks DBXCommon.RegisterClassLoader for a metadata factory class name from the
		/// MetaDataAssemblyLoader property. It passes empty defaults, so an empty result means no
		/// factory is configured and the step is skipped.
		/// </summary>
		internal void LoadMetaDataCommandFactory(TDBXDriver Driver)
		{
			var DbxProperties = Driver.FDriverProperties;
			string MetaDataCommandFactoryPackageName;
			string MetaDataCommandFactoryName = DBXCommon.RegisterClassLoader(DbxProperties

				, TDBXPropertyNames.MetaDataAssemblyLoader, "", "", "", out MetaDataCommandFactoryPackageName);
			if (!string.IsNullOrEmpty(MetaDataCommandFactoryName))
				Driver.LoadMetaDataCommandFactory(MetaDataCommandFactoryName, MetaDataCommandFactoryPackageName);
		}
		/// <summary>
		/// Offers the definition to each loader in turn, and the first non-null driver wins. That
		/// driver records its loader, so FreeAllDrivers can find it later, and is named so
		/// FindDriver can match it. It is added to List, receives a clone of the definition's
		/// properties unless it already has its own, and then gets its metadata factory.
		/// </summary>
		internal TDBXDriver LoadDriver(TDBXDriverDef DriverDef, Elrevia.Vcl.Classes.TList List)
		{
			TDBXDriver Result = null;
			TDBXDriverLoader DriverLoader = null;
			var IThis = 0;
			IThis = 0;
			// Returns null if no loader accepts the definition or if no loaders are registered.
			while (IThis <= FDriverLoaders.Count - 1)
			{
				DriverLoader = ((TDBXDriverLoader)(FDriverLoaders.get_Objects(IThis)) );
				Result = DriverLoader.Load(DriverDef);
				if (Result != null)
				{
					Result.FDriverLoader = DriverLoader;
					Result.SetDriverName(DriverDef.FDriverName);
					List.Add(Result);
					if ((DriverDef.FDriverProperties != null) && (Result.FDriverProperties == null))
						Result.InitDriverProperties(DriverDef.FDriverProperties.Clone());
					LoadMetaDataCommandFactory(Result);
					break;
				}
				IThis++;
			}
			return Result;
		}
		/// <summary>
		/// Caller must eventually balance any reference taken on the returned driver. Failure to
		/// produce a driver is reported through DriverLoadError after the lock is released.
		/// </summary>
		internal TDBXDriver GetDriver(TDBXDriverDef DriverDef)
		{
			TDBXDriver Result = null;
			var Index = 0;
			string DriverClassName = default;
			string PackageName = default;
			Elrevia.Vcl.Classes.TList Drivers = null;
			Drivers = FDrivers.LockList();
			try
			{
				// An already-loaded driver with the same name (case-insensitive) is reused, so
				// repeated calls share one instance.
				Index = FindDriver(Drivers, DriverDef.FDriverName);
				if (Index < 0)
				{
					Index = FDriverClasses.IndexOf(DriverDef.FDriverName);
					if (Index > -1)
					{
						// Registered class path. Result stays null here, but the name set on the
						// new driver lets the FindDriver call after these branches locate it.
						var info = (TDBXDriver.MetaClass)((TDBXDriver.MetaClass)FDriverClasses.get_Objects(Index) );
						var NewDriver = (TDBXDriver)(info.Create(DriverDef) );
						NewDriver.DriverName = DriverDef.FDriverName;
						Drivers.Add(NewDriver);
						LoadMetaDataCommandFactory(NewDriver);
					}
					else
					{	
						// Loaders are only consulted when the definition carries properties.
						if (DriverDef.FDriverProperties != null)
							Result = LoadDriver(DriverDef, Drivers);
						if (Result == null)
						{
							// Fallback: treat the driver name as a class name. If that class is
							// unknown and properties exist, take the class name from the
							// DriverAssemblyLoader property, falling back to the dynalink loader
							// and the DriverAssembly property. A resolved class is instantiated,
							// registered as a new loader and asked to load.
							var CR = TClassRegistry.GetClassRegistry(null);
							DriverClassName = DriverDef.FDriverName;
							if (!CR.HasClass(DriverClassName) && (DriverDef.FDriverProperties != null))
								DriverClassName = DBXCommon.RegisterClassLoader(DriverDef.FDriverProperties, 
									TDBXPropertyNames.DriverAssemblyLoader, "ZaldeTix.TDBXDynalinkDriverLoader", "DriverAssembly", "ZaldeTix.DbxCommonDriver,Version=16.0.0.0,Culture=neutral,PublicKeyToken=a91a7c5705831a4f", out PackageName);
							if (CR.HasClass(DriverClassName))
							{
								var DriverLoader = CR.CreateInstance(DriverClassName);
								InternalRegisterLoader(DriverClassName, (TDBXDriverLoader)DriverLoader);
								Result = LoadDriver(DriverDef, Drivers);
							}
						}
					}
					// Searches again in every not-found case so the index reflects whatever the
					// branches above added.
					Index = FindDriver(Drivers, DriverDef.FDriverName);
				}
				if (Index >= 0)
				{
					Result = ((TDBXDriver)(Drivers[Index]) );
					// Drivers created by a class or found already loaded may lack properties; they
					// take a clone so the definition keeps its own copy.
					if ((DriverDef.FDriverProperties != null) && (Result.GetDriverProperties() == null))
						Result.InitDriverProperties(DriverDef.FDriverProperties.Clone());
				}
			}
			finally
			{
				FDrivers.UnlockList();
			}
			if (Result == null)
				DriverLoadError(DriverDef, PackageName);
			return Result;
		}
		/// <summary>
		/// Raises the unknown-driver error code 22 through the definition's context, with the
		/// driver name formatted into the message. PackageName is accepted but not used in the
		/// message.
		/// </summary>
		internal void DriverLoadError(TDBXDriverDef DriverDef, string PackageName)
		{
			TDBXContext Context = null;
			Context = DriverDef.FDBXContext;
			(Context).Error( 22, 
				
					SysUtils.Format(DBXCommonResStrs.SUnknownDriver, new object[] { DriverDef.FDriverName }) );
		}
		/// <summary>
		/// Removes the driver from the live list by name and frees it. Called from RemoveReference
		/// when the count reaches zero.
		/// </summary>
		internal void FreeDriver(TDBXDriver Driver)
		{
			var Index = 0;
			Elrevia.Vcl.Classes.TList Drivers = null;
			Drivers = FDrivers.LockList();
			try
			{
				Index = FindDriver(Drivers, Driver.DriverName);
				System.Diagnostics.Debug.Assert(Index > -1);
				if ( Index > -1 )
				{
					Drivers.Delete(Index);
					Driver.Free();
				}
			}
			finally
			{
				FDrivers.UnlockList();
			}
		}
		/// <summary>
		/// Two passes under one lock. The reverse pass releases cached references, which can free
		/// drivers and delete them from the list; going backwards keeps the remaining indices
		/// valid. The second pass closes the drivers that survived.
		/// </summary>
		internal void CloseAllDrivers()
		{
			var IThis = 0;
			TDBXDriver Driver = null;
			Elrevia.Vcl.Classes.TList Drivers = null;
			Drivers = FDrivers.LockList();
			try
			{
				for (IThis = Drivers.Count - 1; IThis >= 0; IThis-- )
				{
					Driver = ((TDBXDriver)(Drivers[IThis]) );
					Driver.UncacheAtFinalization();
				}
				for (IThis = 0; IThis < Drivers.Count; IThis++)
				{
					Driver = ((TDBXDriver)(Drivers[IThis]));
					Driver.Close();
				}
			}
			finally
			{
				FDrivers.UnlockList();
			}
		}
		/// <summary>
		/// Appends loader names first and then driver class names, without clearing the list or
		/// removing duplicates.
		/// </summary>
		internal void GetRegisteredDriverNames(Elrevia.Vcl.Classes.TStringList DriverNameList)
		{
			GetRegisteredDriverLoaderNames(DriverNameList);
			GetRegisteredDriverClassNames(DriverNameList);
		}
		internal void GetRegisteredDriverLoaderNames(Elrevia.Vcl.Classes.TStringList DriverLoaderNameList)
		{
			var IThis = 0;
			IThis = 0;
			while (IThis <= FDriverLoaders.Count - 1)
			{
				DriverLoaderNameList.Add(FDriverLoaders[IThis]);
				IThis++;
			}
		}
		internal void GetRegisteredDriverClassNames(Elrevia.Vcl.Classes.TStringList DriverClassNameList)
		{
			var IThis = 0;
			IThis = 0;
			while (IThis <= FDriverClasses.Count - 1)
			{
				DriverClassNameList.Add(FDriverClasses[IThis]);
				IThis++;
			}
		}

		public TDBXDriverRegistry()
		{
			FDriverLoaders = new TStringList();
			FDriverClasses = new TStringList();
			FDrivers = new TThreadList();
		}

		/// <summary>
		/// Runs only once because of Disposed_. Loaders and their drivers are freed before the
		/// lists that hold them. Each FreeAndNil goes through an object local, so casting back
		/// stores null in the field.
		/// </summary>
		[Elrevia.Delphi.TIdentifierAttribute("Destroy")]
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FreeAllLoaders();
				object Loaders = FDriverLoaders;
				SysUtils.FreeAndNil(ref Loaders);
				FDriverLoaders = Loaders as TStringList;
				object Classes = FDriverClasses;
				SysUtils.FreeAndNil(ref Classes);
				FDriverClasses = Classes as TStringList;
				object DriverList = FDrivers;
				SysUtils.FreeAndNil(ref DriverList);
				FDrivers = DriverList as TThreadList;
				Disposed_ = true;
			}
		}

		/// <summary>
		/// The first registration of a name wins and later ones are ignored. Unlike
		/// UnregisterDriverClass, this method needs DBXDriverRegistry to be non-null.
		/// </summary>
		public static void RegisterDriverClass(string DriverName, TDBXDriver.MetaClass DriverClass)
		{
			if (DBXDriverRegistry.FDriverClasses.IndexOf(DriverName) < 0)
				DBXDriverRegistry.FDriverClasses.AddObject(DriverName, DriverClass);
		}
		/// <summary>
		/// Does nothing if the registry is already gone or the name is unknown; drivers already
		/// created from the class stay in the live list.
		/// </summary>
		public static void UnregisterDriverClass(string DriverName)
		{
			if (DBXDriverRegistry != null)
			{
				var Index = DBXDriverRegistry.FDriverClasses.IndexOf(DriverName);
				if (Index >= 0)
					DBXDriverRegistry.FDriverClasses.Delete(Index);
			}
		}
		public static void RegisterDriver(string DriverName, TDBXDriver Driver)
		{
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static string ClassName(TDBXDriverRegistry.MetaClass Self)
		{
			return TObjectHelper.ClassName((TClass)Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassNameIs(TDBXDriverRegistry.MetaClass Self, [System.Runtime.InteropServices.In] string Name)
		{
			return TObjectHelper.ClassNameIs((TClass)Self, Name);
		}
		[Elrevia.Delphi.TMethodAttribute(4)][return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TClass))]
		public static TClass ClassParent(TDBXDriverRegistry.MetaClass Self)
		{
			return TObjectHelper.ClassParent((TClass)Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static Type ClassInfo(TDBXDriverRegistry.MetaClass Self)
		{
			return TObjectHelper.ClassInfo((TClass)Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool InheritsFrom(TDBXDriverRegistry.MetaClass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom((TClass)Self, AClass);
		}
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static MemberInfo MethodAddress(TDBXDriverRegistry.MetaClass Self, [System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.MethodAddress((TClass)Self, AName);
		}
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static string MethodName(TDBXDriverRegistry.MetaClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((TClass)Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the DBXCommon type initializer to run before this class is used.
		/// </summary>
		static TDBXDriverRegistry()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
		}
	}

	[Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXCommon")]
	public abstract partial class TDBXDriver : System.IDisposable
	{
		internal string FDriverName;
		/// <summary>
		/// Guarded by the registry's FDrivers lock; RemoveReference frees the driver once the count
		/// falls below 1.
		/// </summary>
		internal int FReferenceCount;
		internal TDBXCommandFactory FMetaDataCommandFactory;
		/// <summary>
		/// Set once the driver holds the extra reference that keeps it alive until CloseAllDrivers
		/// releases it.
		/// </summary>
		internal bool FCachedUntilFinalization;
		protected internal TDBXContext FDBXContext;
		protected internal TDBXDriverLoader FDriverLoader;
		/// <summary>
		/// Command type name to TDBXCreateCommandItem; the empty name serves as the default
		/// factory.
		/// </summary>
		protected internal Elrevia.Vcl.Classes.TStrings FCommandFactories;
		protected internal bool Disposed_;
		protected internal abstract TDBXConnection CreateConnection( TDBXConnectionBuilder ConnectionBuilder);
		protected internal abstract void Close();
		public abstract string GetDriverVersion();
		internal void AddReference()
		{
			TDBXDriverRegistry.DBXDriverRegistry.FDrivers.LockList();
			try
			{
				FReferenceCount++;
			}
			finally
			{
				TDBXDriverRegistry.DBXDriverRegistry.FDrivers.UnlockList();
			}
		}
		/// <summary>
		/// Dropping the last reference removes the driver from the registry and frees it. The
		/// instance must not be used after this call returns.
		/// </summary>
		internal void RemoveReference()
		{
			TDBXDriverRegistry.DBXDriverRegistry.FDrivers.LockList();
			try
			{
				FReferenceCount--;
				if (FReferenceCount < 1)
					TDBXDriverRegistry.DBXDriverRegistry.FreeDriver(this);
			}
			finally
			{
				TDBXDriverRegistry.DBXDriverRegistry.FDrivers.UnlockList();
			}
		}
		internal void UncacheAtFinalization()
		{
			if (FCachedUntilFinalization)
				RemoveReference();
		}
		/// <summary>
		/// Adds a single reference however often it is called; UncacheAtFinalization releases it
		/// only if it was taken.
		/// </summary>
		protected void CacheUntilFinalization()
		{
			if (!FCachedUntilFinalization)
			{
				FCachedUntilFinalization = true;
				AddReference();
			}
		}
		protected internal virtual TDBXProperties GetDriverProperties()
		{
			var Result = FDriverProperties;
			return Result;
		}
		/// <summary>
		/// Properties are expected to be set once; a second call trips the debug assert and then
		/// replaces the value anyway.
		/// </summary>
		protected internal virtual void InitDriverProperties([System.Runtime.InteropServices.In] TDBXProperties DriverProperties)
		{
			if (FDriverProperties != null)
				System.Diagnostics.Debug.Assert(false);
			FDriverProperties = DriverProperties;
		}
		protected internal virtual string GetDriverName()
		{
			var Result = FDriverName;
			return Result;
		}
		protected internal virtual void SetDriverName([System.Runtime.InteropServices.In] string DriverName)
		{
			FDriverName = DriverName;
		}
		/// <summary>
		/// Looks up a factory by the command's type, falling back to the "" default. If the
		/// type-specific factory returns null, the default is tried as well. Example: type
		/// "Dbx.MetaData" with that factory registered uses it, and an unregistered type goes
		/// straight to the default. Returns null when neither entry exists.
		/// </summary>
		protected internal virtual TDBXCommand CreateMorphCommand(TDBXContext DbxContext, 
			TDBXConnection Connection, TDBXCommand MorphicCommand)
		{
			TDBXCommand Result = null;
			var CommandFactoryIndex = FCommandFactories.IndexOf(MorphicCommand.CommandType);
			if (CommandFactoryIndex < 0)
				CommandFactoryIndex = FCommandFactories.IndexOf("");
			if (CommandFactoryIndex < 0)
				Result = null;
			else
			{
				var comfactory = (TDBXCreateCommandItem) FCommandFactories.get_Objects(CommandFactoryIndex) ;
				Result = comfactory.FOnCreateCommand(DbxContext, Connection, MorphicCommand);
				if (Result == null)
				{
					CommandFactoryIndex = FCommandFactories.IndexOf("");
					if (CommandFactoryIndex >= 0)
					{
						comfactory = (TDBXCreateCommandItem) FCommandFactories.get_Objects(CommandFactoryIndex);
						Result = comfactory.FOnCreateCommand(DbxContext, Connection, MorphicCommand);
					}
				}
			}
			return Result;
		}
		/// <summary>
		/// A known class is instantiated and its CreateCommand is registered under "Dbx.MetaData".
		/// An unknown class instead raises error 22 through the driver's context, creating a
		/// context first if none exists. The message includes the class, the package and the
		/// DriverUnit property.
		/// </summary>
		protected internal void LoadMetaDataCommandFactory([System.Runtime.InteropServices.In] string MetaDataCommandFactoryClassName, [System.Runtime.InteropServices.In] string MetaDataCommandFactoryPackageName)
		{
			var CR = TClassRegistry.GetClassRegistry(null);
			if (CR.HasClass(MetaDataCommandFactoryClassName))
			{
				FMetaDataCommandFactory = CR.CreateInstance(MetaDataCommandFactoryClassName) as TDBXCommandFactory;
				AddCommandFactory("Dbx.MetaData", new TDBXCreateCommandEvent(FMetaDataCommandFactory.CreateCommand));
			}
			else
			{
				if (FDBXContext == null )
					FDBXContext = new TDBXContext();
				TDBXContext context = FDBXContext;
				(context).Error( 22, 
					
						SysUtils.Format(DBXCommonResStrs.SMetaDataLoadError, 
						new object[] { MetaDataCommandFactoryClassName, MetaDataCommandFactoryPackageName, FDriverProperties[TDBXPropertyNames.DriverUnit] }) );
			}
		}
		/// <summary>
		/// Appends without checking names; if a name is added twice, IndexOf returns the first
		/// entry with that name.
		/// </summary>
		protected internal void AddCommandFactory([System.Runtime.InteropServices.In] string Name, TDBXCreateCommandEvent OnCreateCommand)
		{
			var Item = new TDBXCreateCommandItem() ;
			Item.FOnCreateCommand = OnCreateCommand;
			FCommandFactories.AddObject(Name, Item);
		}
		protected internal void AddCommandFactory([System.Runtime.InteropServices.In] string Name, TDBXCommandFactory CommandFactory)
		{
			AddCommandFactory(Name, new TDBXCreateCommandEvent(CommandFactory.CreateCommand));
		}
		/// <summary>
		/// The definition is not read here. GetDriver and LoadDriver set the name and properties
		/// after construction.
		/// </summary>
		public TDBXDriver(TDBXDriverDef DriverDef)
		{
			FCommandFactories = new TStringList();
		}
		public TDBXDriver()
		{
			FCommandFactories = new TStringList();
		}
		/// <summary>
		/// Adds the property names the registry reads when it locates and loads drivers and
		/// metadata factories; subclasses can override it to add their own.
		/// </summary>
		public virtual void GetDriverPropertyNames(Elrevia.Vcl.Classes.TStrings List)
		{
			List.Add(TDBXPropertyNames.DriverUnit);
			List.Add(TDBXPropertyNames.GetDriverFunc);
			List.Add(TDBXPropertyNames.VendorLib);
			List.Add(TDBXPropertyNames.LibraryName);
			List.Add("DriverAssembly");
			List.Add(TDBXPropertyNames.DriverPackage);
			List.Add(TDBXPropertyNames.DriverPackageLoader);
			List.Add(TDBXPropertyNames.MetaDataPackageLoader);
			List.Add(TDBXPropertyNames.MetaDataAssemblyLoader);
		}
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TClass))]
		public virtual TClass GetDriverClass()
		{
			var Result = ClassType();
			return Result;
		}
		[Elrevia.Delphi.TIdentifierAttribute("Destroy")]
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Close();
				int IThis, DriverIndex;
				TDBXDriverRegistry DBXDriverRegistry = TDBXDriverRegistry.DBXDriverRegistry;
				Elrevia.Vcl.Classes.TList Drivers;
				Elrevia.Vcl.Classes.TThreadList Source;
				if ((DBXDriverRegistry != null) && !string.IsNullOrEmpty(DriverName))
				{
					Source = DBXDriverRegistry.FDrivers;
					Drivers = Source.LockList();
					try
					{
						DriverIndex = TDBXDriverRegistry.DBXDriverRegistry.FindDriver(Drivers, DriverName);
						if ( (DriverIndex >= 0) && Object.Equals(Drivers[DriverIndex] , this) )
							Drivers.Delete(DriverIndex);
					}
					finally
					{
						Source.UnlockList();
					}
				}
				// The items are freed separately because they are stored as list objects, and
				// freeing the list does not free them here.
				for (IThis = 0; IThis <= FCommandFactories.Count - 1 ; IThis++)
					TObjectHelper.Free(FCommandFactories.get_Objects(IThis));
				object Factories = FCommandFactories;
				SysUtils.FreeAndNil(ref Factories);
				FCommandFactories = Factories as TStrings;
				object MetaDataFactory = FMetaDataCommandFactory;
				SysUtils.FreeAndNil(ref MetaDataFactory);
				FMetaDataCommandFactory = MetaDataFactory as TDBXCommandFactory;
				object Properties = FDriverProperties;
				SysUtils.FreeAndNil(ref Properties);
				FDriverProperties = Properties as TDBXProperties;
				Disposed_ = true;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string DriverName
		{
			get
			{
				var Result = GetDriverName();
				return Result;
			}
			[param: System.Runtime.InteropServices.In]
			set
			{
				SetDriverName(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public TDBXProperties DriverProperties
		{
			get
			{
				var Result = GetDriverProperties();
				return Result;
			}
		}
		[System.ComponentModel.Browsable(false)]
		public string DriverVersion
		{
			get
			{
				var Result = GetDriverVersion();
				return Result;
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TClass))]
		public TClass ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static string ClassName(TDBXDriver.MetaClass Self)
		{
			return TObjectHelper.ClassName((TClass)Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool ClassNameIs(TDBXDriver.MetaClass Self, [System.Runtime.InteropServices.In] string Name)
		{
			return TObjectHelper.ClassNameIs((TClass)Self, Name);
		}
		[Elrevia.Delphi.TMethodAttribute(4)][return: Elrevia.Delphi.TAliasTypeAttribute(typeof(TClass))]
		public static TClass ClassParent(TDBXDriver.MetaClass Self)
		{
			return TObjectHelper.ClassParent((TClass)Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static Type ClassInfo(TDBXDriver.MetaClass Self)
		{
			return TObjectHelper.ClassInfo((TClass)Self);
		}
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static bool InheritsFrom(TDBXDriver.MetaClass Self, TClass AClass)
		{
			return TObjectHelper.InheritsFrom((TClass)Self, AClass);
		}
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static MemberInfo MethodAddress(TDBXDriver.MetaClass Self, [System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.MethodAddress((TClass)Self, AName);
		}
		[Elrevia.Delphi.TMethodAttribute(4)]
		public static string MethodName(TDBXDriver.MetaClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((TClass)Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		/// <summary>
		/// Forces the DBXCommon type initializer to run before any driver member is used.
		/// </summary>
		static TDBXDriver()
		{
			RuntimeHelpers.RunClassConstructor(typeof(DBXCommon).TypeHandle);
		}
	}
}
