/*
 * Tracks component classes installed from design-time packages and reports their registration to a
 * palette manager that is exposed to COM. A TRegClass is built from a package and a class
 * reference. It loads palette bitmaps in three sizes from assembly resources and fills missing
 * sizes from the other sizes or a shared default. It also records the class's names and palette
 * page, and indexes the unit types of the package and its referenced assemblies. RegisterClass and
 * UnregisterClass add and remove the class in the Classes registry, then notify the global
 * TInteropComponentPaletteManager in Interop.ComponentPaletteManager when one exists. That manager
 * keeps palette items keyed by ID string and forwards each notification to the native manager
 * given to Initialize, which must run before any class is registered or unregistered.
 */
namespace Elrevia.Vcl.Design
{
	using ComponentImageSize = Elrevia.Studio.ToolsAPI.OTAComponentImageSize;
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Diagnostics;
	using System.Drawing;
	using System.IO;
	using System.Reflection;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.Serialization;
	using Elrevia.Delphi;
	using Elrevia.Delphi.Units;
	using Elrevia.Studio.ToolsAPI;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using Elrevia.Vcl.Design.Units;

	[Serializable]
	[TUnitName("Elrevia.Vcl.Design.ComponentReg")]
	public partial class TRegClass : ISerializable, IOTAPackageComponent, IDisposable
	{
		private string qualifiedName;
		
		private string className;
		
		private string unitName;
		
		private string page;

		private TInstalledPackage package;
		
		/// <summary>
		/// Per-size default bitmaps shared by all instances, created lazily from the
		/// DefaultImage.bmp resource and never replaced once set.
		/// </summary>
		private static Bitmap[] defaultImages;

		/// <summary>
		/// Bitmaps indexed by ComponentImageSize; slot 0 holds the 16 pixel image and slot 1 the 24
		/// pixel image, as the serialization keys show. After the main constructor every slot is
		/// filled if any bitmap or the default resource was found, and several slots may hold the
		/// same Bitmap instance.
		/// </summary>
		private Bitmap[] images = new Bitmap[3];

		protected internal bool Disposed_;

		/// <summary>
		/// Restores names, page and images from a stream. Package and class reference are not
		/// stored, so Package must be set before the lazy path of ClassRef runs. GetString throws
		/// SerializationException when a name or Page key is absent.
		/// </summary>
		protected TRegClass(SerializationInfo info, StreamingContext context)
		{
			images = new Bitmap[3];
			qualifiedName = info.GetString("QualifiedName");
			className = info.GetString("ClassName");
			unitName = info.GetString("UnitName");
			images[0] = GetImage(info, "Image16");
			images[1] = GetImage(info, "Image24");
			images[2] = GetImage(info, "Image32");
			// BACKWARD COMPATIBLE
			if (images[0] == null)
				images[0] = GetImage(info, "Image");
			// The legacy "Image" key is read only when "Image16" gave no image. A key missing
			// from the stream leaves its slot null.
			page = info.GetString("Page");
		}

		/// <summary>
		/// Returns null when the key is absent, which GetValue reports as SerializationException;
		/// other exceptions are not caught.
		/// </summary>
		private static Bitmap GetImage(SerializationInfo info, string name)
		{
			try
			{
				return info.GetValue(name, typeof(Bitmap)) as Bitmap;
			}
			catch (SerializationException)
			{
				return null;
			}
		}
		
		/// <summary>
		/// Writes each image slot under its size key and repeats the 16 pixel slot under the Image
		/// key, which the deserializing constructor reads when Image16 yields nothing. Null slots
		/// are written as null values.
		/// </summary>
		protected void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("QualifiedName", qualifiedName);
			info.AddValue("ClassName", className);
			info.AddValue("UnitName", unitName);
			info.AddValue("Image16", images[0], typeof(Bitmap));
			info.AddValue("Image24", images[1], typeof(Bitmap));
			info.AddValue("Image32", images[2], typeof(Bitmap));
			// BACKWARD COMPATIBLE
			info.AddValue("Image", images[0], typeof(Bitmap));
			info.AddValue("Page", page);
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			GetObjectData(info, context);
		}
		
		/// <summary>
		/// Adds the assembly of the object returned by ClassRef to the project through
		/// ComponentDesigner. Reading ClassRef may register the package. Any exception is dropped,
		/// including the NullReferenceException from a null ClassRef, so a failure here is silent.
		/// </summary>
		protected void AddReferencesToProject(IOTAProject Project)
		{
			try
			{
				AssemblyName ClassAssemblyName = ((object)ClassRef).GetType().Assembly.GetName();
				ComponentDesigner.AddReferencesToProject(Project, ClassAssemblyName);
			}
			catch (Exception)
			{
			}
		}

		void IOTAPackageComponent.AddReferencesToProject(IOTAProject Project)
		{
			AddReferencesToProject(Project);
		}
		
		/// <summary>
		/// Loads the three palette bitmaps, fills gaps, captures the class's names and page, then
		/// indexes unit types. For each size, the class name with a size suffix is tried both with
		/// and without the unit name prefix. For example, class TFoo in unit Foo.Bar gives
		/// Foo.Bar.TFoo16.bmp and TFoo16.bmp. The 24 pixel image has no suffix, as in TFoo.bmp.
		/// </summary>
		public TRegClass(TInstalledPackage APackage, [TAliasType(typeof(ClassReference))] ClassReference AClassRef, [In] string APage)
		{
			// The holder carries the class reference and the current resource stream into
			// LoadBitmap by reference.
			DotNetStreamHolder holder = default(DotNetStreamHolder);
			holder.AClassRef = AClassRef;
			images = new Bitmap[3];
			package = APackage;
			ComponentImageSize ImageSizeIterator;
			Assembly ReferencedAssembly;
			int ResIterator;
			string ResName;
			string ResNameClass = Elrevia.Delphi.TObjectHelper.ClassName(holder.AClassRef) + "16.bmp";
			ResName = TTypeInfoHelper.TypeData(Elrevia.Delphi.TObjectHelper.ClassInfo(holder.AClassRef)).UnitName() + "." + ResNameClass;
			LoadBitmap(this, ref holder, ResName, ResNameClass, ComponentImageSize.os16x16);
			ResNameClass = Elrevia.Delphi.TObjectHelper.ClassName(holder.AClassRef) + ".bmp";
			ResName = TTypeInfoHelper.TypeData(Elrevia.Delphi.TObjectHelper.ClassInfo(holder.AClassRef)).UnitName() + "." + ResNameClass;
			LoadBitmap(this, ref holder, ResName, ResNameClass, ComponentImageSize.os24x24);
			ResNameClass = Elrevia.Delphi.TObjectHelper.ClassName(holder.AClassRef) + "32.bmp";
			ResName = TTypeInfoHelper.TypeData(Elrevia.Delphi.TObjectHelper.ClassInfo(holder.AClassRef)).UnitName() + "." + ResNameClass;
			LoadBitmap(this, ref holder, ResName, ResNameClass, ComponentImageSize.os32x32);
			// Fills each empty slot from the other sizes: 16 tries 24 then 32, 24 tries 32 then
			// 16, and 32 tries 24 then 16. Slots are visited from 16 to 32, so a slot filled by
			// fallback can feed a later one. With only a 16 pixel image, the 24 and 32 slots both
			// end up holding that same Bitmap.
			ImageSizeIterator = ComponentImageSize.os16x16;
			do {
				if (this.images[(int)ImageSizeIterator] == null) {
					if (ImageSizeIterator == ComponentImageSize.os16x16) {
						this.images[(int)ImageSizeIterator] = this.images[(int)ComponentImageSize.os24x24];
						if (this.images[(int)ImageSizeIterator] == null) {
							this.images[(int)ImageSizeIterator] = this.images[(int)ComponentImageSize.os32x32];
						}
					}
					else if (ImageSizeIterator == ComponentImageSize.os24x24) {
						this.images[(int)ImageSizeIterator] = this.images[(int)ComponentImageSize.os32x32];
						if (this.images[(int)ImageSizeIterator] == null) {
							this.images[(int)ImageSizeIterator] = this.images[(int)ComponentImageSize.os16x16];
						}
					}
					else {
						this.images[(int)ImageSizeIterator] = this.images[(int)ComponentImageSize.os24x24];
						if (this.images[(int)ImageSizeIterator] == null) {
							this.images[(int)ImageSizeIterator] = this.images[(int)ComponentImageSize.os16x16];
						}
					}
					// The default applies only when no other size could supply a bitmap. If
					// nothing was found at all, the 16 slot loads the default and the 24 and 32
					// slots then copy it through the fallbacks above, so only defaultImages slot 0
					// is created. A missing DefaultImage.bmp resource leaves the slot null.
					if (this.images[(int)ImageSizeIterator] == null) {
						if (TRegClass.defaultImages[(int)ImageSizeIterator] == null) {
							// The default is read from the assembly running this code, not from
							// the package, and each cached default is made transparent once when
							// it is first created.
							holder.Stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("DefaultImage.bmp");
							if (holder.Stream != null) {
								try {
									TRegClass.defaultImages[(int)ImageSizeIterator] = new Bitmap(holder.Stream);
									TRegClass.defaultImages[(int)ImageSizeIterator].MakeTransparent();
								}
								finally {
									holder.Stream.Close();
								}
							}
						}
						this.images[(int)ImageSizeIterator] = TRegClass.defaultImages[(int)ImageSizeIterator];
					}
				}
				ImageSizeIterator = (ComponentImageSize)((int)ImageSizeIterator + 1);
			} while (ImageSizeIterator <= ComponentImageSize.os32x32);
			// Names come from the class's Type: qualifiedName is the assembly-qualified name,
			// which keys the palette item table, and className is the full name including
			// namespace.
			qualifiedName = Elrevia.Delphi.TObjectHelper.ClassInfo(holder.AClassRef).AssemblyQualifiedName;
			className = Elrevia.Delphi.TObjectHelper.ClassInfo(holder.AClassRef).FullName;
			unitName = global::Elrevia.Vcl.Units.TypInfo.GetTypeData(Elrevia.Delphi.TObjectHelper.ClassInfo(holder.AClassRef)).UnitName();
			acm = holder.AClassRef;
			this.page = APage;
			// An empty page is replaced by the general page name loaded from the ComponentReg
			// resource strings.
			if (0 == global::Elrevia.Delphi.Units.System.CompareStr(this.page, "")) {
				this.page = global::Elrevia.Delphi.Units.System.LoadResString(typeof(ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sGeneralPage");
			}
			// The package is indexed first, then each assembly it references. An assembly's types
			// are scanned only while its entry is absent from PackageList, so repeated
			// constructions do not rescan them. Assembly.Load throws when a reference cannot be
			// resolved, and that exception leaves this constructor.
			TRegClass.RegisterAssemblyUnits(this.package.PackageAssembly);
			AssemblyName[] ReferencedNames = this.package.PackageAssembly.GetReferencedAssemblies();
			if (ReferencedNames != null)
			{
				ResIterator = ReferencedNames.GetLowerBound(0);
				while (ResIterator <= ReferencedNames.GetUpperBound(0))
				{
					// Referenced assemblies are loaded by their full reference name, so version,
					// culture and public key from the reference are used.
					ReferencedAssembly = Assembly.Load(ReferencedNames[ResIterator]);
					if (ReferencedAssembly != null)
					{
						TRegClass.RegisterAssemblyUnits(ReferencedAssembly);
					}
					ResIterator++;
				}
			}
		}

		public TRegClass()
		{
		}

		/// <summary>
		/// Unregisters the class on the first call only; later calls do nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				UnregisterClass();
				this.Disposed_ = true;
			}
		}

		/// <summary>
		/// Reading ClassRef here may register the package to resolve the class. If that still
		/// yields null, this entry has been removed from its package and nothing is registered or
		/// notified. The palette manager, when installed, is told only after the Classes registry
		/// accepts the class.
		/// </summary>
		public void RegisterClass()
		{
			if (ClassRef != null)
			{
				try
				{
					global::Elrevia.Vcl.Units.Classes.RegisterClass(acm);
				}
				catch (EFilerError)
				{
					// An EFilerError from RegisterClass is checked against the palette. If an item
					// with the same class name exists and belongs to a named package, a new error
					// naming the class, this package and the other package is raised. Otherwise
					// the original exception is rethrown unchanged.
					IOTAPaletteServices PaletteServices = ElreviaIDE.GetService(typeof(IOTAPaletteServices)) as IOTAPaletteServices;
					if (PaletteServices != null)
					{
						IOTAComponentPaletteItem PaletteItem = (IOTAComponentPaletteItem)PaletteServices.BaseGroup.FindItemByName(Elrevia.Delphi.TObjectHelper.ClassName(acm), true);
						if (PaletteItem != null && 0 != global::Elrevia.Delphi.Units.System.CompareStr(PaletteItem.PackageName, ""))
						{
							EFilerError.FilerErrorCode CreateFmtCode = EFilerError.FilerErrorCode.Instance;
							string fmt = global::Elrevia.Delphi.Units.System.LoadResString(typeof(ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sDuplicateComponentClass");
							object[] args = new object[]{Elrevia.Delphi.TObjectHelper.ClassName(acm), this.PackageName, PaletteItem.PackageName};
							throw EStreamError.CreateFmt((EStreamError.__nf2834962a92efce3e8256a4d)CreateFmtCode, fmt, args);
						}
					}
					throw;
				}
				if (Interop.ComponentPaletteManager != null)
				{
					Interop.ComponentPaletteManager.ComponentRegistered(this);
				}
			}
		}

		/// <summary>
		/// Uses the field rather than ClassRef, so unregistering never registers the package.
		/// Clearing acm before the notification makes a second call do nothing.
		/// </summary>
		public void UnregisterClass()
		{
			if (acm != null)
			{
				global::Elrevia.Vcl.Units.Classes.UnRegisterClass(acm);
				acm = null;
				if (Interop.ComponentPaletteManager != null)
				{
					Interop.ComponentPaletteManager.ComponentUnregistered(this);
				}
			}
		}

		public string Page
		{
			get
			{
				return page;
			}
		}

		/// <summary>
		/// The single palette image is the 24 pixel slot, which after fallback may hold a 16 or 32
		/// pixel bitmap.
		/// </summary>
		public Bitmap Image
		{
			get
			{
				return images[(int)ComponentImageSize.os24x24];
			}
		}

		public string get_Name()
		{
			return className;
		}

		public string get_Unit()
		{
			return unitName;
		}

		/// <summary>
		/// Resolves the class lazily. When no reference is held, the package is registered and the
		/// field is checked again. If it is still null, this entry is removed from its package and
		/// null is returned. The setter unregisters the old class when the value changes but does
		/// not register the new one.
		/// </summary>
		[TAliasType(typeof(ClassReference))]
		[Browsable(false)]
		public ClassReference ClassRef
		{
			[return: TAliasType(typeof(ClassReference))]
			get
			{
				if (acm == null)
				{
					Debug.Assert(package != null, "Package should not be nil!");
					package.RegisterPackage();
					if (acm == null)
					{
						package.RemoveClass(this);
					}
				}
				return acm;
			}
			[param: TAliasType(typeof(ClassReference))]
			set
			{
				if (!object.Equals(acm, value))
				{
					if (acm != null)
					{
						global::Elrevia.Vcl.Units.Classes.UnRegisterClass(acm);
					}
					acm = value;
				}
			}
		}

		/// <summary>
		/// Empty string when no package is attached, as after deserialization until Package is set.
		/// </summary>
		[Browsable(false)]
		public string PackageName
		{
			get
			{
				if (package != null)
				{
					return package.PackageName;
				}
				else
				{
					return "";
				}
			}
		}

		public string get_Qualified()
		{
			return qualifiedName;
		}

		/// <summary>
		/// Indexes the image array directly, so a size outside the three enum values throws
		/// IndexOutOfRangeException.
		/// </summary>
		public Bitmap ComponentImage(ComponentImageSize Size)
		{
			return images[(int)Size];
		}

		[Browsable(false)]
		public string ClassName
		{
			get
			{
				return className;
			}
		}

		[Browsable(false)]
		public string UnitName
		{
			get
			{
				return unitName;
			}
		}
	
		[Browsable(false)]
		public string QualifiedName
		{
			get
			{
				return qualifiedName;
			}
		}

		[Browsable(false)]
		public TInstalledPackage Package
		{
			get
			{
				return package;
			}
			set
			{
				package = value;
			}
		}

		/// <summary>
		/// This and the following members forward to TObjectHelper, passing this instance or the
		/// handle cast to ClassReference.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		[TMethod((uint)4)]
		public static bool ClassNameIs(ClassHandle Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}

		[TMethod((uint)4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(ClassHandle Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent((ClassReference)Self);
		}

		[TMethod((uint)4)]
		public static Type ClassInfo(ClassHandle Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo((ClassReference)Self);
		}

		[TMethod((uint)4)]
		public static bool InheritsFrom(ClassHandle Self, ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}

		[TMethod((uint)4)]
		public static MemberInfo MethodAddress(ClassHandle Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}

		[TMethod((uint)4)]
		public static string MethodName(ClassHandle Self, MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName((ClassReference)Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Tries four sources in order and stops at the first stream found: the package assembly by
		/// qualified then plain name, then the class's own assembly by qualified then plain name.
		/// The bitmap is made transparent and the stream closed. Any failure is swallowed, such as
		/// a null package or a resource that is not a valid bitmap. A failure before the Bitmap is
		/// created leaves the slot unchanged.
		/// </summary>
		private static void LoadBitmap([In] TRegClass RegClass, [In] ref DotNetStreamHolder Holder, string ResName, string ResNameClass, ComponentImageSize Size)
		{
			try
			{
				Holder.Stream = RegClass.package.PackageAssembly.GetManifestResourceStream(ResName);
				if (Holder.Stream == null)
				{
					Holder.Stream = RegClass.package.PackageAssembly.GetManifestResourceStream(ResNameClass);
				}
				if (Holder.Stream == null)
				{
					Holder.Stream = Elrevia.Delphi.TObjectHelper.ClassInfo(Holder.AClassRef).Assembly.GetManifestResourceStream(ResName);
				}
				if (Holder.Stream == null)
				{
					Holder.Stream = Elrevia.Delphi.TObjectHelper.ClassInfo(Holder.AClassRef).Assembly.GetManifestResourceStream(ResNameClass);
				}
				if (Holder.Stream != null)
				{
					try
					{
						RegClass.images[(int)Size] = new Bitmap(Holder.Stream);
						RegClass.images[(int)Size].MakeTransparent();
					}
					finally
					{
						Holder.Stream.Close();
					}
				}
			}
			catch (Exception)
			{
			}
		}

		/// <summary>
		/// Forces ComponentReg's type initializer to run before defaultImages is created, so
		/// ComponentReg's statics, such as bib read by RegisterAssemblyUnits, have been initialized
		/// before any TRegClass code uses them.
		/// </summary>
		static TRegClass()
		{
			RuntimeHelpers.RunClassConstructor(typeof(ComponentReg).TypeHandle);
			defaultImages = new Bitmap[3];
		}

		/// <summary>
		/// Records the assembly by full name in PackageList, then maps each public type whose
		/// namespace ends in the segment .Units to the assembly's file path. ExtractFileExt returns
		/// the part from the last dot, so namespace Elrevia.Vcl.Units matches but
		/// Elrevia.Vcl.UnitsX does not. The first assembly to claim a type name keeps it.
		/// </summary>
		private static void RegisterAssemblyUnits(Assembly PackageAssembly)
		{
			int TypeIterator;
			Type[] Types;
			IInternalUnitList UnitList = ComponentReg.bib;
			if (!UnitList.PackageList.ContainsKey(PackageAssembly.FullName))
			{
				// The assembly is marked before its types are read. If GetTypes throws, for
				// example with ReflectionTypeLoadException, the assembly stays marked and is not
				// scanned again.
				UnitList.PackageList.Add(PackageAssembly.FullName, "");
				Types = PackageAssembly.GetTypes();
				if (Types != null)
				{
					TypeIterator = Types.GetLowerBound(0);
					while (TypeIterator <= Types.GetUpperBound(0))
					{
						if (Types[TypeIterator].IsPublic && 0 == global::Elrevia.Delphi.Units.System.CompareStr(global::Elrevia.Vcl.Units.SysUtils.ExtractFileExt(Types[TypeIterator].Namespace), ".Units") && !UnitList.PackageUnitList.ContainsKey(Types[TypeIterator].Name))
						{
							UnitList.PackageUnitList.Add(Types[TypeIterator].Name, PackageAssembly.Location);
						}
						TypeIterator++;
					}
				}
			}
		}
	}

	[TUnitName("Elrevia.Vcl.Design.Interop")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	[ProgId("Elrevia.Vcl.TInteropComponentPaletteManager")]
	[Guid("B64A67A5-6B04-44CB-8A8E-A574FEA4A54F")]
	public partial class TInteropComponentPaletteManager : IInteropDotNetComponentPaletteManager, IDisposable
	{
		/// <summary>
		/// Native-side manager that receives registration notifications. It is null until
		/// Initialize and again after Dispose, when ComponentRegistered and ComponentUnregistered
		/// would throw NullReferenceException.
		/// </summary>
		internal IInteropComponentPaletteManager componentPaletteManager;
		/// <summary>
		/// Palette items keyed by ID string: the qualified name for a registered class, or
		/// DotNet.Frames for the frame item.
		/// </summary>
		internal Hashtable paletteItems;
		protected internal bool Disposed_;

		protected internal void Initialize([In] IInteropComponentPaletteManager AComponentPaletteManager)
		{
			componentPaletteManager = AComponentPaletteManager;
		}

		void IInteropDotNetComponentPaletteManager.Initialize(IInteropComponentPaletteManager AComponentPaletteManager)
		{
			this.Initialize(AComponentPaletteManager);
		}

		/// <summary>
		/// Returns null for an unknown ID, since the Hashtable indexer yields null for a missing
		/// key.
		/// </summary>
		protected internal IInteropComponentPaletteItem FindPaletteItem([In] string AIDString)
		{
			IInteropComponentPaletteItem Result = (IInteropComponentPaletteItem)paletteItems[AIDString];
			return Result;
		}
		
		IInteropComponentPaletteItem IInteropDotNetComponentPaletteManager.FindPaletteItem(string AIDString)
		{
			return this.FindPaletteItem(AIDString);
		}

		/// <summary>
		/// Wraps the frame item and stores it under the fixed DotNet.Frames key, replacing any
		/// earlier frame item, so FindPaletteItem can return it later.
		/// </summary>
		protected internal IInteropComponentPaletteItem CreateFramePaletteItem([In] IInteropFramePaletteItem FramePaletteItem)
		{
			FramePaletteItem2 Result = new FramePaletteItem2(FramePaletteItem);
			paletteItems["DotNet.Frames"] = Result;
			IInteropComponentPaletteItem PaletteItem = Result;
			return PaletteItem;
		}
		
		IInteropComponentPaletteItem IInteropDotNetComponentPaletteManager.CreateFramePaletteItem(IInteropFramePaletteItem FramePaletteItem)
		{
			return this.CreateFramePaletteItem(FramePaletteItem);
		}

		/// <summary>
		/// Template items are wrapped but not stored in the table, so FindPaletteItem does not find
		/// them.
		/// </summary>
		protected internal IInteropComponentPaletteItem CreateComponentTemplateItem([In] IInteropComponentTemplateItem ACompTemplateItem)
		{
			IInteropComponentPaletteItem Result = new TemplatePaletteItem(ACompTemplateItem);
			return Result;
		}
		
		IInteropComponentPaletteItem IInteropDotNetComponentPaletteManager.CreateComponentTemplateItem(IInteropComponentTemplateItem ACompTemplateItem)
		{
			return this.CreateComponentTemplateItem(ACompTemplateItem);
		}

		public TInteropComponentPaletteManager()
		{
			// Only the first instance installs itself as the global manager, and only its Dispose
			// clears the global entry.
			if (Interop.ComponentPaletteManager == null)
			{
				Interop.ComponentPaletteManager = this;
			}
			paletteItems = new Hashtable();
		}

		/// <summary>
		/// Runs once. It drops the native manager, clears the global entry only when this instance
		/// holds it, and empties the item table.
		/// </summary>
		public virtual void Dispose()
		{
			if (!this.Disposed_)
			{
				componentPaletteManager = null;
				if (Interop.ComponentPaletteManager == this)
					Interop.ComponentPaletteManager = null;
				paletteItems.Clear();
				this.Disposed_ = true;
			}
		}

		public object AddComponentTemplate([In] string APage, [In] string AName, [In] IStream AStream, IntPtr ABitmap, [In] params string[] AUnitDependencies)
		{
			object Result = default(object);
			return Result;
		}

		/// <summary>
		/// Stores a new item under the class's qualified name, replacing any item already there,
		/// then passes page, names, unit and package to the native manager. Initialize must have
		/// been called first.
		/// </summary>
		public void ComponentRegistered(TRegClass ARegClass)
		{
			RegClassPaletteItem RegItem = new RegClassPaletteItem(ARegClass);
			paletteItems[ARegClass.QualifiedName] = RegItem;
			componentPaletteManager.ComponentRegistered(ARegClass.Page, ARegClass.ClassName, ARegClass.QualifiedName, ARegClass.UnitName, ARegClass.PackageName);
		}
	
		/// <summary>
		/// Removing an absent key does nothing in a Hashtable, but the native manager is still
		/// notified.
		/// </summary>
		public void ComponentUnregistered(TRegClass ARegClass)
		{
			paletteItems.Remove(ARegClass.QualifiedName);
			componentPaletteManager.ComponentUnregistered(ARegClass.QualifiedName, ARegClass.UnitName, ARegClass.PackageName);
		}

		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}

		[TMethod((uint)4)]
		public static string ClassName(ClassHandle Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName((ClassReference)Self);
		}

		[TMethod((uint)4)]
		public static bool ClassNameIs(ClassHandle Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}

		[TMethod((uint)4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(ClassHandle Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent((ClassReference)Self);
		}

		[TMethod((uint)4)]
		public static Type ClassInfo(ClassHandle Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo((ClassReference)Self);
		}

		[TMethod((uint)4)]
		public static bool InheritsFrom(ClassHandle Self, ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}

		[TMethod((uint)4)]
		public static MemberInfo MethodAddress(ClassHandle Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}

		[TMethod((uint)4)]
		public static string MethodName(ClassHandle Self, MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName((ClassReference)Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Ensures Interop's type initializer has run before any constructor reads or sets
		/// Interop.ComponentPaletteManager.
		/// </summary>
		static TInteropComponentPaletteManager()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Interop).TypeHandle);
		}
	}
} // Elrevia.Vcl.Design
