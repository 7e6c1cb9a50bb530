/*
 * Describes one component class from an installed package for the IDE's palette: its qualified,
 * class and unit names, its palette page and its images at three sizes. The package-based
 * constructor loads the images from assembly resources and fills missing sizes from the other
 * sizes or a shared default. It also records the unit-bearing types of the package and its
 * referenced assemblies in the component manager's lists. RegisterClass and UnregisterClass add
 * the class to and remove it from the class registry, and tell the interop palette manager, when
 * one is set, so its item table follows them. Instances can also be serialized and rebuilt without
 * a package.
 */
namespace Elrevia.Vcl.Design {
  using System.ComponentModel;
  using System.Diagnostics;
  using Elrevia.Delphi;
  using Elrevia.Studio.ToolsAPI;
  using Elrevia.Vcl;
  using System;
  using System.Drawing;
  using System.IO;
  using System.Reflection;
  using System.Runtime.Serialization;
  using TypInfo = Elrevia.Vcl.Units.TypInfo;
  
  
  // Type
  [Serializable()]
  [TUnitName("Elrevia.Vcl.Design.ComponentReg")]
  public partial class TRegClass : ISerializable, IOTAPackageComponent, IDisposable {
    
    /// <summary>
    /// Assembly-qualified name of the class; the interop palette manager uses it as the key of its
    /// item table.
    /// </summary>
    private String FQualifiedName;
    
    private String FClassName;
    
    private String FUnitName;
    
    private String FPage;
    
    /// <summary>
    /// Slots indexed by the image size enum cast to int, holding the images loaded from the
    /// "16.bmp", ".bmp" and "32.bmp" resources in that order.
    /// </summary>
    private System.Drawing.Bitmap[] FImages = new System.Drawing.Bitmap[3];
    
    private TInstalledPackage FPackage;
    
    /// <summary>
    /// Default images shared by all instances, filled lazily per size and then reused.
    /// </summary>
    private static System.Drawing.Bitmap[] FDefaultImages = new System.Drawing.Bitmap[3];
    
    /// <summary>
    /// Set by Dispose so that unregistering runs only once.
    /// </summary>
    protected internal bool Disposed_;
    
    /// <summary>
    /// Rebuilds the names, images and page from serialized data; FPackage and FClassRef are not
    /// restored, so reading ClassRef on such an instance reaches FPackage, which the Package setter
    /// must supply first.
    /// </summary>
    protected TRegClass(SerializationInfo info, StreamingContext context) {
      FImages = new System.Drawing.Bitmap[3];
      FQualifiedName = info.GetString("QualifiedName");
      FClassName = info.GetString("ClassName");
      FUnitName = info.GetString("UnitName");
      FImages[0] = GetImage(info, "Image16");
      FImages[1] = GetImage(info, "Image24");
      FImages[2] = GetImage(info, "Image32");
      // The legacy "Image" key is read only when "Image16" gave no image; a missing key leaves
      // its slot null.
      if (FImages[0] == null)
        FImages[0] = GetImage(info, "Image");
      FPage = info.GetString("Page");
    }
    
    /// <summary>
    /// GetValue throws SerializationException for a missing key, and that is turned into null so
    /// data lacking one of the keys still loads.
    /// </summary>
    private static System.Drawing.Bitmap GetImage(SerializationInfo info, string name) {
      try {
        return info.GetValue(name, typeof(System.Drawing.Bitmap)) as System.Drawing.Bitmap;
      }
      catch (SerializationException) {
        return null;
      }
    }
    
    public TRegClass() {
    }
    
    /// <summary>
    /// The 16-pixel image is written twice, the second time under "Image", which is the key the
    /// deserializing constructor falls back to when "Image16" yields nothing.
    /// </summary>
    protected void GetObjectData(SerializationInfo info, StreamingContext context) {
      info.AddValue("QualifiedName", FQualifiedName);
      info.AddValue("ClassName", FClassName);
      info.AddValue("UnitName", FUnitName);
      info.AddValue("Image16", FImages[0], typeof(System.Drawing.Bitmap));
      info.AddValue("Image24", FImages[1], typeof(System.Drawing.Bitmap));
      info.AddValue("Image32", FImages[2], typeof(System.Drawing.Bitmap));
      info.AddValue("Image", FImages[0], typeof(System.Drawing.Bitmap));
      info.AddValue("Page", FPage);
    }
    
    void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context) {
      GetObjectData(info, context);
    }
    
    /// <summary>
    /// Adds the assembly that holds the class as a project reference. Reading ClassRef may register
    /// the package first, and any exception from either step is swallowed so the caller is not
    /// interrupted.
    /// </summary>
    protected void AddReferencesToProject(IOTAProject Project) {
      try {
        System.Reflection.AssemblyName AssemblyName = this.ClassRef.GetType().Assembly.GetName();
        Units.ComponentDesigner.AddReferencesToProject(Project, AssemblyName);
      }
      catch (Exception) {
      }
    }
    
    void IOTAPackageComponent.AddReferencesToProject(IOTAProject Project) {
      AddReferencesToProject(Project);
    }
    
    /// <summary>
    /// Loads each size in turn from resources named after the class and qualified by its unit name.
    /// For a class TFoo in unit A.B, the 16-pixel lookup tries "A.B.TFoo16.bmp" and then
    /// "TFoo16.bmp".
    /// </summary>
    public TRegClass(TInstalledPackage APackage, ClassReference AClassRef, string APage) {
      StreamHolder holder = default(StreamHolder);
      holder.AClassRef = AClassRef;
      FImages = new System.Drawing.Bitmap[3];
      FPackage = APackage;
      string bmpName;
      string resName;
      bmpName = (TObjectHelper.ClassName(holder.AClassRef) + "16.bmp");
      resName = (TTypeInfoHelper.TypeData(TObjectHelper.ClassInfo(holder.AClassRef)).UnitName() + ('.' + bmpName));
      LoadImageResource(this, ref holder, resName, bmpName, OTAComponentImageSize.ccs16x16);
      bmpName = (TObjectHelper.ClassName(holder.AClassRef) + ".bmp");
      resName = (TTypeInfoHelper.TypeData(TObjectHelper.ClassInfo(holder.AClassRef)).UnitName() + ('.' + bmpName));
      LoadImageResource(this, ref holder, resName, bmpName, OTAComponentImageSize.ccs24x24);
      bmpName = (TObjectHelper.ClassName(holder.AClassRef) + "32.bmp");
      resName = (TTypeInfoHelper.TypeData(TObjectHelper.ClassInfo(holder.AClassRef)).UnitName() + ('.' + bmpName));
      LoadImageResource(this, ref holder, resName, bmpName, OTAComponentImageSize.ccs32x32);
      // Fills empty slots in size order from the nearest other size, so later sizes can copy an
      // earlier fill. With only the 16-pixel image loaded, the 24 slot tries 32 (empty) and then
      // takes 16, and the 32 slot then takes the new 24, so all three share one bitmap.
      for (Elrevia.Studio.ToolsAPI.OTAComponentImageSize ASize = OTAComponentImageSize.ccs16x16; (ASize <= OTAComponentImageSize.ccs32x32); ASize++) {
        if (FImages[((int)(ASize))] == null) {
          if ((ASize == OTAComponentImageSize.ccs16x16)) {
            FImages[((int)(ASize))] = FImages[((int)(OTAComponentImageSize.ccs24x24))];
            if (FImages[((int)(ASize))] == null) {
              FImages[((int)(ASize))] = FImages[((int)(OTAComponentImageSize.ccs32x32))];
            }
          }
          else if ((ASize == OTAComponentImageSize.ccs24x24)) {
            FImages[((int)(ASize))] = FImages[((int)(OTAComponentImageSize.ccs32x32))];
            if (FImages[((int)(ASize))] == null) {
              FImages[((int)(ASize))] = FImages[((int)(OTAComponentImageSize.ccs16x16))];
            }
          }
          else {
            FImages[((int)(ASize))] = FImages[((int)(OTAComponentImageSize.ccs24x24))];
            if (FImages[((int)(ASize))] == null) {
              FImages[((int)(ASize))] = FImages[((int)(OTAComponentImageSize.ccs16x16))];
            }
          }
          // A slot reaches the default only when no other size has an image yet. With nothing
          // loaded, the 16 slot takes the default and the 24 and 32 slots then copy it from
          // earlier slots; if the resource is absent, the slot stays null.
          if (FImages[((int)(ASize))] == null) {
            if (FDefaultImages[((int)(ASize))] == null) {
              holder.Stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("DefaultImage.bmp");
              if (holder.Stream != null) {
                try {
                  FDefaultImages[((int)(ASize))] = new Bitmap(holder.Stream);
                  FDefaultImages[((int)(ASize))].MakeTransparent();
                }
                finally {
                  holder.Stream.Close();
                }
              }
            }
            FImages[((int)(ASize))] = FDefaultImages[((int)(ASize))];
          }
        }
      }
      FQualifiedName = TObjectHelper.ClassInfo(holder.AClassRef).AssemblyQualifiedName;
      FClassName = TObjectHelper.ClassInfo(holder.AClassRef).FullName;
      FUnitName = TypInfo.GetTypeData(TObjectHelper.ClassInfo(holder.AClassRef)).UnitName();
      FClassRef = holder.AClassRef;
      FPage = APage;
      // A null or empty page puts the component on the general page.
      if (string.IsNullOrEmpty(FPage)) {
        FPage = ResourceStrings.sGeneralPage;
      }
      // Scans the package and then each assembly it references, so that units in dependencies are
      // listed too; RegisterAssemblyUnits skips any assembly it has already scanned.
      RegisterAssemblyUnits(FPackage.PackageAssembly);
      Assembly asmb;
      AssemblyName[] asms = FPackage.PackageAssembly.GetReferencedAssemblies();
      int i;
      for (i = 0; i <= ((asms != null) ? (asms.Length - 1) : -1); i++) {
        // Referenced assemblies are loaded by their full assembly name.
        asmb = Assembly.Load(asms[i]);
        if (!Object.Equals(asmb, (null))) {
          RegisterAssemblyUnits(asmb);
        }
      }
    }
    
    /// <summary>
    /// Unregisters the class and its palette item once; later calls do nothing.
    /// </summary>
    public virtual void Dispose() {
      if (!Disposed_) {
        UnregisterClass();
        Disposed_ = true;
      }
    }
    
    /// <summary>
    /// Reading ClassRef here may load the package, and if no class results, it removes this entry
    /// from the package.
    /// </summary>
    public void RegisterClass() {
      if (!Object.Equals(ClassRef, (null))) {
        try {
          Elrevia.Vcl.Units.Classes.RegisterClass(FClassRef);
        }
        catch (EFilerError) {
          IOTAPaletteServices PS;
          IOTAComponentPaletteItem PI;
          object Service = ElreviaIDE.GetService(typeof(IOTAPaletteServices));
          if ((Service is IOTAPaletteServices)) {
            PS = ((IOTAPaletteServices)(Service));
            PI = ((IOTAComponentPaletteItem)(PS.BaseGroup.FindItemByName(TObjectHelper.ClassName(FClassRef), true)));
            if ((PI != null) && !string.IsNullOrEmpty(PI.PackageName)) {
              throw new EFilerError(Elrevia.Vcl.Units.SysUtils.Format(ResourceStrings.sDuplicateComponentClass, new object[] {
                        TObjectHelper.ClassName(FClassRef),
                        PackageName,
                        PI.PackageName}));
            }
          }
          throw;
        }
        // The palette manager is told only after registration succeeds, so a failed registration
        // adds no palette item.
        if ((Units.Interop.ComponentPaletteManager != null)) {
          Units.Interop.ComponentPaletteManager.ComponentRegistered(this);
        }
      }
    }
    
    /// <summary>
    /// Clearing FClassRef makes a second call do nothing; the palette manager is notified after the
    /// class leaves the registry.
    /// </summary>
    public void UnregisterClass() {
      if ((FClassRef != null)) {
        Elrevia.Vcl.Units.Classes.UnRegisterClass(FClassRef);
        FClassRef = null;
        if ((Units.Interop.ComponentPaletteManager != null)) {
          Units.Interop.ComponentPaletteManager.ComponentUnregistered(this);
        }
      }
    }
    
    public string Page {
      get {
        object RESULT;
        {
          RESULT = FPage;
          return ((string)(RESULT));
        }
      }
    }
    
    /// <summary>
    /// Returns the 24-pixel slot, the one loaded from the class name plus ".bmp".
    /// </summary>
    public System.Drawing.Bitmap Image {
      get {
        {
          return FImages[1];
        }
      }
    }
    
    public string Name {
      get {
        {
          return FClassName;
        }
      }
    }
    
    public string Unit {
      get {
        {
          return FUnitName;
        }
      }
    }
    
    [Browsable(false)]
    public ClassReference ClassRef {
      // A null reference makes the getter load the package, which may set the reference through
      // the setter. If it is still null, the entry is removed from its package and null is
      // returned.
      get {
        if (Object.Equals(FClassRef, null)) {
          Debug.Assert(FPackage != null, "Package should not be nil!");
          FPackage.RegisterPackage();
          if (Object.Equals(FClassRef, null)) {
            FPackage.RemoveClass(this);
          }
        }
        return FClassRef;
      }
      set {
        // Replacing a reference unregisters the old class but does not register the new one;
        // RegisterClass does that.
        if (!Object.Equals(FClassRef, value)) {
          if (!Object.Equals(FClassRef, null)) {
            Elrevia.Vcl.Units.Classes.UnRegisterClass(FClassRef);
          }
          FClassRef = value;
        }
      }
    }
    
    [Browsable(false)]
    public string PackageName {
      get {
        if ((FPackage != null)) {
          return FPackage.PackageName;
        }
        else {
          return "";
        }
      }
    }
    
    public string Qualified {
      get {
        {
          return FQualifiedName;
        }
      }
    }
    
    /// <summary>
    /// The size enum indexes the three-slot array directly, so a value outside 0 to 2 throws
    /// IndexOutOfRangeException.
    /// </summary>
    public System.Drawing.Bitmap ComponentImage(Elrevia.Studio.ToolsAPI.OTAComponentImageSize Size) {
      {
        return FImages[((int)(Size))];
      }
    }
    
    [Browsable(false)]
    public string ClassName {
      get {
        {
          return FClassName;
        }
      }
    }
    
    [Browsable(false)]
    public string UnitName {
      get {
        {
          return FUnitName;
        }
      }
    }
    
    [Browsable(false)]
    public string QualifiedName {
      get {
        {
          return FQualifiedName;
        }
      }
    }
    
    [Browsable(false)]
    public TInstalledPackage Package {
      get {
        return FPackage;
      }
      set {
        FPackage = value;
      }
    }
    
    /// <summary>
    /// Tries four resource names in order until a stream is found: the unit-qualified name and then
    /// the bare file name in the package assembly, then both in the class's own assembly. Any
    /// failure, including a bitmap that cannot be decoded, leaves the slot null, and the stream is
    /// closed even when decoding throws.
    /// </summary>
    private static void LoadImageResource(TRegClass Self, ref StreamHolder holder, string AName, string AClassBmpName, Elrevia.Studio.ToolsAPI.OTAComponentImageSize ASize) {
      try {
        holder.Stream = Self.FPackage.PackageAssembly.GetManifestResourceStream(AName);
        if (holder.Stream == null) {
          holder.Stream = Self.FPackage.PackageAssembly.GetManifestResourceStream(AClassBmpName);
        }
        if (holder.Stream == null) {
          holder.Stream = TObjectHelper.ClassInfo(holder.AClassRef).Assembly.GetManifestResourceStream(AName);
        }
        if (holder.Stream == null) {
          holder.Stream = TObjectHelper.ClassInfo(holder.AClassRef).Assembly.GetManifestResourceStream(AClassBmpName);
        }
        if (holder.Stream != null) {
          try {
            Self.FImages[((int)(ASize))] = new Bitmap(holder.Stream);
            Self.FImages[((int)(ASize))].MakeTransparent();
          }
          finally {
            holder.Stream.Close();
          }
        }
      }
      catch (Exception) {
      }
    }
    
    /// <summary>
    /// PackageList is keyed by the assembly's full name, which keeps an assembly from being scanned
    /// twice. Public types whose namespace ends in ".Units" are mapped from type name to assembly
    /// file path; ExtractFileExt keeps the part from the last dot, so "Elrevia.Vcl.Units" gives
    /// ".Units". When two assemblies share a type name, the first one scanned keeps the entry.
    /// </summary>
    private static void RegisterAssemblyUnits(Assembly asmb) {
      int i;
      Type[] types;
      IInternalUnitList ComponentManager = Units.ComponentReg.ComponentManager;
      if (!ComponentManager.PackageList.ContainsKey(asmb.FullName)) {
        ComponentManager.PackageList.Add(asmb.FullName, "");
        types = asmb.GetTypes();
        for (i = 0; i <= ((types != null) ? (types.Length - 1) : -1); i++) {
          if (types[i].IsPublic && (string.CompareOrdinal(Elrevia.Vcl.Units.SysUtils.ExtractFileExt(types[i].Namespace), ".Units") == 0) && !ComponentManager.PackageUnitList.ContainsKey(types[i].Name)) {
            ComponentManager.PackageUnitList.Add(types[i].Name, asmb.Location);
          }
        }
      }
    }
  }
  
  // Type
  [TUnitName("Elrevia.Vcl.Design.ComponentReg")]
  public class EInstalledPackageError : Exception {
    
    public EInstalledPackageError() {
    }
    
    public EInstalledPackageError(string message) : base(message) {
    }
    
    public EInstalledPackageError(string message, Exception innerException) : base(message, innerException) {
    }
  }
  
  // Type
  [TUnitName("Elrevia.Vcl.Design.ComponentReg")]
  public class ESilentPackageLoadException : Exception {
    
    public ESilentPackageLoadException() {
    }
    
    public ESilentPackageLoadException(string message) : base(message) {
    }
    
    public ESilentPackageLoadException(string message, Exception innerException) : base(message, innerException) {
    }
  }
}
