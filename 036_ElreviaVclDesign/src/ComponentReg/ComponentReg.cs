/*
 * Profiles the registration calls a design package makes, to decide whether the package can be
 * demand loaded, and caches that verdict in an ini file. The constructor first reads any cached
 * state through LoadPackageCache. BeginProfile saves the global registration hooks, installs
 * profiling handlers, points Unit.profileData at this instance and seeds the package list. While
 * profiling, each Register method checks whether the registered classes come from the package's
 * own assembly, adding a report line for each one that doesn't and a contents line describing the
 * registration. EndProfile restores the saved hooks and settles FCanDemandLoad, after which
 * SavePackageCache writes the cache and an optional report file.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.ComponentReg
{
  public partial class TProfileData : System.IDisposable
  {
    /// <summary>
    /// Package being profiled; its location names the ini cache section and its PackageName names
    /// the report file.
    /// </summary>
    internal TInstalledPackage FDesignPackage = null;
    /// <summary>
    /// Running verdict: BeginProfile sets it true and each registration ANDs in whether its classes
    /// are in the package, so one outside class keeps it false until the next BeginProfile;
    /// LoadPackageCache also sets it from the ini.
    /// </summary>
    internal bool FCanDemandLoad = false;
    /// <summary>
    /// Set by every Register method; EndProfile uses it to disqualify a package that registered
    /// nothing at all.
    /// </summary>
    internal bool FHasRegistrations = false;
    /// <summary>
    /// Package locations, each with its TInstalledPackage as the attached object; IsPackageClass
    /// compares assembly paths against these strings.
    /// </summary>
    internal Elrevia.Vcl.Classes.TStrings FPackages = null;
    /// <summary>
    /// Filled by LoadPackageCache from the Components section, one entry per key; BeginProfile
    /// resets it to null.
    /// </summary>
    internal TComponentCacheItem[] FComponentCache = null;
    /// <summary>
    /// TNoIconComponentItem entries, looked up by unit name and class name through FindNoIconItem.
    /// </summary>
    internal Elrevia.Vcl.Classes.TList FNoIconComponents = null;
    /// <summary>
    /// TCustomModuleItem entries; the objects in their FItems are either true or null, which is how
    /// LoadCustomModuleClass and SavePackageCache read them.
    /// </summary>
    internal Elrevia.Vcl.Classes.TList FCustomModules = null;
    /// <summary>
    /// Readable log of every registration; it reaches the report file only when a detailed report
    /// was requested.
    /// </summary>
    internal Elrevia.Vcl.Classes.TStrings FContents = null;
    /// <summary>
    /// One line per reason the package can't be demand loaded; an empty list means no reason was
    /// found.
    /// </summary>
    internal Elrevia.Vcl.Classes.TStrings FReport = null;
    /// <summary>
    /// Set by the first RequestReport call; BeginProfile clears it.
    /// </summary>
    internal bool FReportRequested = false;
    internal bool FDetailedReport = false;
    /// <summary>
    /// dlDefault means not forced; any other value overrides FCanDemandLoad at the end of
    /// EndProfile.
    /// </summary>
    internal Elrevia.Vcl.Design.DesignIntf.TDemandLoadState FDemandLoadState = Elrevia.Vcl.Design.DesignIntf.TDemandLoadState.dlDefault;
    
    /// <summary>
    /// Guards Dispose so the lists are freed only once.
    /// </summary>
    protected internal bool Disposed_ = false;
    
    /// <summary>
    /// Restarts the package list with only the design package, so IsPackageClass checks against
    /// that package alone.
    /// </summary>
    internal void InitPackages()
    {
      FPackages.Clear();
      AddPackage(this, FDesignPackage, true);
    }
    
    internal bool IsPackageClass(Elrevia.Delphi.ClassReference AClass)
    {
      // Resolves the class reference to its Type and defers to the Type overload.
      return this.IsPackageClass(Elrevia.Delphi.TObjectHelper.ClassInfo(AClass));
    }
    
    internal bool IsPackageClass(Type AType)
    {
      String fileName = new Uri(AType.Assembly.EscapedCodeBase).LocalPath;
      for (int i = 0; i < FPackages.Count; i++)
      {
        if ((FPackages.get_Objects(i) as TInstalledPackage).get_PackageLocation() == fileName)
          return true;
      }
      
      return false;
    }
    
    /// <summary>
    /// Page is not used here; each class is checked on its own, so one outside class adds one
    /// report line and turns off FCanDemandLoad for the whole profile.
    /// </summary>
    internal void RegisterComponents(String Page, params Elrevia.Delphi.ClassReference[] ComponentClasses)
    {
      FHasRegistrations = true;
      bool inPackage = false;
      String contents = Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sContentComponents");
      // A null array counts as empty, and then the contents line holds only the header and the
      // closing bracket.
      int count = (ComponentClasses != null ? ComponentClasses.Length : 0);
      for (int i = 0; i < count; i++)
      {
        // Names after the first are comma separated, e.g. classes TA and TB append "TA, TB" to the
        // header.
        if (i > 0)
          contents += ", " + Elrevia.Delphi.TObjectHelper.ClassName(ComponentClasses[i]);
        else
          contents += Elrevia.Delphi.TObjectHelper.ClassName(ComponentClasses[i]);
        
        inPackage = this.IsPackageClass(ComponentClasses[i]);
        // The AND keeps a false verdict false for the rest of the profile.
        FCanDemandLoad &= inPackage;
        if (!inPackage)
        {
          FReport.Add(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadComponent"), new object[] { Elrevia.Delphi.TObjectHelper.ClassName(ComponentClasses[i]) }));
        }
      }
      
      FContents.Add(contents + "]");
    }
    
    internal void RegisterNoIcon(params Elrevia.Delphi.ClassReference[] ComponentClasses)
    {
      // Chains to the hook saved by BeginProfile first, so ordinary no-icon registration still
      // happens.
      if (FSavedNoIconProc != null)
        FSavedNoIconProc.Invoke(ComponentClasses);
      
      // Counts these classes as component registrations too: sets FHasRegistrations, checks
      // package membership and adds a contents line.
      RegisterComponents("", ComponentClasses);
      Elrevia.Delphi.ClassReference componentClass = null;
      TNoIconComponentItem item = null;
      String unitName = "";
      int count = (ComponentClasses != null ? ComponentClasses.Length : 0);
      for (int i = 0; i < count; i++)
      {
        componentClass = ComponentClasses[i];
        unitName = Elrevia.Vcl.TypInfo.Unit.GetTypeData(Elrevia.Delphi.TObjectHelper.ClassInfo(componentClass)).UnitName();
        // An item loaded from the cache has a null class; finding it here attaches the live class
        // instead of adding a duplicate.
        item = FindNoIconItem(this, unitName, Elrevia.Delphi.TObjectHelper.ClassName(componentClass));
        if (item == null)
        {
          // A newly registered item gets the unit and class names of its class.
          item = new TNoIconComponentItem(unitName, Elrevia.Delphi.TObjectHelper.ClassName(componentClass), FDesignPackage, this, componentClass);
          FNoIconComponents.Add(item);
        }
        else
          item.FComponentClass = componentClass;
      }
    }
    
    /// <summary>
    /// The registration counts as in the package when either the property type or the component
    /// class is, e.g. an outside property type on a package component still qualifies.
    /// </summary>
    internal void RegisterPropertyEditor(System.Type PropertyType, Elrevia.Delphi.ClassReference ComponentClass, String PropertyName, Elrevia.Vcl.Design.DesignIntf.TBasePropertyEditor.bt EditorClass)
    {
      FHasRegistrations = true;
      if (FSavedPropertyEditorProc != null)
        FSavedPropertyEditorProc.Invoke(PropertyType, ComponentClass, PropertyName, EditorClass);
      
      bool inPackage = false;
      inPackage = ((PropertyType != null && this.IsPackageClass(PropertyType)) || (ComponentClass != null && this.IsPackageClass(ComponentClass)));
      // A null EditorClass adds no report line, yet FCanDemandLoad is still cleared below when
      // neither type is in the package.
      if ((!inPackage) && (EditorClass != null))
      {
        FReport.Add(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadPropertyEditor"), new object[] { Elrevia.Vcl.Design.DesignIntf.TBasePropertyEditor.ClassName(EditorClass) }));
      }
      
      FCanDemandLoad &= inPackage;
      FContents.Add(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sContentPropertyEditor"), new object[] { Unit.ClassNameOf(EditorClass), Unit.TypeNameOf(PropertyType), PropertyName, Unit.ClassNameOf(ComponentClass) }));
    }
    
    /// <summary>
    /// Only the component class decides membership; a null ComponentClass counts as outside the
    /// package.
    /// </summary>
    internal void RegisterComponentEditor(Elrevia.Delphi.ClassReference ComponentClass, Elrevia.Vcl.Design.DesignIntf.TBaseComponentEditor.bu EditorClass)
    {
      FHasRegistrations = true;
      if (FSavedComponentEditorProc != null)
        FSavedComponentEditorProc.Invoke(ComponentClass, EditorClass);
      
      bool inPackage = false;
      inPackage = (ComponentClass != null && this.IsPackageClass(ComponentClass));
      if (!inPackage)
      {
        FReport.Add(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadComponentEditor"), new object[] { Elrevia.Vcl.Design.DesignIntf.TBaseComponentEditor.ClassName(EditorClass) }));
      }
      
      FCanDemandLoad &= inPackage;
      FContents.Add(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sContentComponentEditor"), new object[] { Unit.ClassNameOf(EditorClass), Unit.ClassNameOf(ComponentClass) }));
    }
    
    /// <summary>
    /// Same rule as component editors: a null or outside ComponentClass disqualifies the package.
    /// </summary>
    internal void RegisterSelectionEditor(Elrevia.Delphi.ClassReference ComponentClass, Elrevia.Vcl.Design.DesignIntf.TBaseSelectionEditor.bv EditorClass)
    {
      FHasRegistrations = true;
      if (FSavedSelectionEditorProc != null)
        FSavedSelectionEditorProc.Invoke(ComponentClass, EditorClass);
      
      bool inPackage = false;
      inPackage = (ComponentClass != null && this.IsPackageClass(ComponentClass));
      if (!inPackage)
      {
        FReport.Add(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadSelectionEditor"), new object[] { Elrevia.Vcl.Design.DesignIntf.TBaseSelectionEditor.ClassName(EditorClass) }));
      }
      
      FCanDemandLoad &= inPackage;
      FContents.Add(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sContentSelectionEditor"), new object[] { Unit.ClassNameOf(EditorClass), Unit.ClassNameOf(ComponentClass) }));
    }
    
    /// <summary>
    /// The component class is added to FCustomModules whatever its membership, so SavePackageCache
    /// writes it into the cache.
    /// </summary>
    internal void RegisterCustomModule(int Group, Elrevia.Delphi.ClassReference ComponentClass, Elrevia.Vcl.Design.DesignIntf.TBaseCustomModule.bw ModuleClass)
    {
      FHasRegistrations = true;
      if (FSavedCustomModuleProc != null)
        FSavedCustomModuleProc.Invoke(Group, ComponentClass, ModuleClass);
      
      bool inPackage = false;
      inPackage = this.IsPackageClass(ComponentClass);
      if (!inPackage)
      {
        FReport.Add(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadCustomModule"), new object[] { Elrevia.Vcl.Design.DesignIntf.TBaseCustomModule.ClassName(ModuleClass), Elrevia.Delphi.TObjectHelper.ClassName(ComponentClass) }));
      }
      
      FCanDemandLoad &= inPackage;
      FCustomModules.Add(new TCustomModuleItem(ComponentClass));
      FContents.Add(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sContentCustomModule"), new object[] { Unit.ClassNameOf(ModuleClass), Unit.ClassNameOf(ComponentClass) }));
    }
    
    /// <summary>
    /// The first non-default state sticks: repeating it is allowed, but any other value afterwards,
    /// dlDefault included, throws. E.g. dlEnable then dlEnable passes; dlEnable then dlDisable
    /// throws EInstalledPackageError.
    /// </summary>
    internal void SetDemandLoadState(Elrevia.Vcl.Design.DesignIntf.TDemandLoadState State)
    {
      if (FDemandLoadState != Elrevia.Vcl.Design.DesignIntf.TDemandLoadState.dlDefault && FDemandLoadState != State)
        throw new EInstalledPackageError(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadStateChange"));
      
      FDemandLoadState = State;
    }
    
    /// <summary>
    /// The first request wins; the Detailed flag of later calls is ignored until BeginProfile
    /// clears FReportRequested.
    /// </summary>
    internal void RequestReport(bool Detailed)
    {
      if (!FReportRequested)
      {
        FReportRequested = true;
        FDetailedReport = Detailed;
      }
      
    }
    
    internal void PaletteItemAdded(System.Object Sender, Elrevia.Studio.ToolsAPI.IOTAComponentPaletteItem Item)
    {
    }
    
    /// <summary>
    /// The lists and FDesignPackage must exist before LoadPackageCache runs, as it reads the
    /// package location and refills the lists.
    /// </summary>
    public TProfileData(TInstalledPackage ADesignPackage)
    : base()
    {
      FPackages = new Elrevia.Vcl.Classes.TStringList();
      FNoIconComponents = new Elrevia.Vcl.Classes.TList();
      FDesignPackage = ADesignPackage;
      FContents = new Elrevia.Vcl.Classes.TStringList();
      FReport = new Elrevia.Vcl.Classes.TStringList();
      FCustomModules = new Elrevia.Vcl.Classes.TList();
      LoadPackageCache(Unit.GetIniFile());
    }
    
    public virtual void Dispose()
    {
      if (!Disposed_)
      {
        FCustomModules.Free();
        FContents.Free();
        FReport.Free();
        FNoIconComponents.Free();
        FPackages.Free();
        Disposed_ = true;
      }
      
    }
    
    /// <summary>
    /// Must be paired with EndProfile, which puts back every hook saved here.
    /// </summary>
    public void BeginProfile()
    {
      // Starts optimistic; any outside class found while profiling turns this off.
      FCanDemandLoad = true;
      FReportRequested = false;
      FDetailedReport = false;
      FReport.Clear();
      FContents.Clear();
      Unit.profileData = this;
      // The package list must be ready before any installed hook can call IsPackageClass.
      this.InitPackages();
      // Each hook is saved before being replaced so it can be chained to and restored by
      // EndProfile.
      FSavedPropertyEditorProc = Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditorProc;
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditorProc = new Elrevia.Vcl.Design.DesignIntf.TRegisterPropertyEditorProc(this.RegisterPropertyEditor);
      FSavedPropertyMapperProc = Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyMapperProc;
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyMapperProc = new Elrevia.Vcl.Design.DesignIntf.TRegisterPropertyMapperProc(Unit.ProfilePropertyMapper);
      FSavedComponentEditorProc = Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditorProc;
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditorProc = new Elrevia.Vcl.Design.DesignIntf.TRegisterComponentEditorProc(Unit.ProfileComponentEditor);
      FSavedSelectionEditorProc = Elrevia.Vcl.Design.DesignIntf.Unit.RegisterSelectionEditorProc;
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterSelectionEditorProc = new Elrevia.Vcl.Design.DesignIntf.TRegisterSelectionEditorProc(Unit.ProfileSelectionEditor);
      FSavedCustomModuleProc = Elrevia.Vcl.Design.DesignIntf.Unit.RegisterCustomModuleProc;
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterCustomModuleProc = new Elrevia.Vcl.Design.DesignIntf.TRegisterCustomModuleProc(Unit.ProfileCustomModule);
      FSavedNoIconProc = Elrevia.Vcl.Classes.Unit.RegisterNoIconProc;
      Elrevia.Vcl.Classes.Unit.RegisterNoIconProc = Unit.ProfileClasses;
      FComponentCache = null;
      // Contents open with a header followed by each package location indented by two spaces.
      FContents.Add(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sContentPackages"));
      for (int i = 0; i < FPackages.Count; i++)
      {
        FContents.Add("  " + FPackages.get_Strings(i));
      }
      
    }
    
    /// <summary>
    /// Delegates validation to each no-icon item in list order.
    /// </summary>
    public void CheckValid(Elrevia.Vcl.Design.DesignIntf.ICustomModule CustomModule)
    {
      for (int i = 0; i < FNoIconComponents.Count; i++)
      {
        (FNoIconComponents[i] as TNoIconComponentItem).CheckValid(CustomModule);
      }
      
    }
    
    public void EndProfile()
    {
      // Restores the same six hooks BeginProfile replaced.
      Unit.profileData = null;
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyEditorProc = FSavedPropertyEditorProc;
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterPropertyMapperProc = FSavedPropertyMapperProc;
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterComponentEditorProc = FSavedComponentEditorProc;
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterSelectionEditorProc = FSavedSelectionEditorProc;
      Elrevia.Vcl.Design.DesignIntf.Unit.RegisterCustomModuleProc = FSavedCustomModuleProc;
      Elrevia.Vcl.Classes.Unit.RegisterNoIconProc = FSavedNoIconProc;
      // A package that registered nothing is not demand loadable even if nothing disqualified it.
      if (FCanDemandLoad && !FHasRegistrations)
      {
        FReport.Add(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadNothing"));
        FCanDemandLoad = false;
      }
      
      // A forced state wins over the profile: report entries may have left FCanDemandLoad false,
      // yet dlEnable sets it true, while dlDisable sets it false.
      if (FDemandLoadState != Elrevia.Vcl.Design.DesignIntf.TDemandLoadState.dlDefault)
        FCanDemandLoad = FDemandLoadState == Elrevia.Vcl.Design.DesignIntf.TDemandLoadState.dlEnable;
      
    }
    
    /// <summary>
    /// Scans cached custom modules for the designer's extension. An item listing it returns true
    /// only when its class name matches AClassName by SameText and its flag is non-null, after
    /// registering the package; an item not listing it registers the package and the scan goes on;
    /// a listed extension with another class name does nothing.
    /// </summary>
    public bool LoadCustomModuleClass(String AClassName, Elrevia.Vcl.Design.ComponentDesigner.IComponentDesigner Designer)
    {
      TCustomModuleItem item = null;
      int index = 0;
      bool result = false;
      for (int i = 0; i < FCustomModules.Count; i++)
      {
        item = FCustomModules[i] as TCustomModuleItem;
        index = item.FItems.IndexOf(Designer.GetExtension());
        if (index > -1)
        {
          if (Elrevia.Vcl.Units.SysUtils.SameText(item.FClassName, AClassName) && item.FItems.get_Objects(index) != null)
          {
            FDesignPackage.RegisterPackage();
            result = true;
            break;
          }
        }
        else
          FDesignPackage.RegisterPackage();
      }
      
      return result;
    }
    
    public void LoadPackageCache(Elrevia.Vcl.IniFiles.TCustomIniFile IniFile)
    {
      av entry = default(av);
      String packageSection = "";
      // Backslashes become pipes so the location fits in one section name, e.g. Dir\Pkg.dll gives
      // "Package Cache\Dir|Pkg.dll"; the code itself uses backslashes to build subsection names.
      packageSection = "Package Cache\\" + Elrevia.Vcl.Units.SysUtils.StringReplace(FDesignPackage.get_PackageLocation(), "\\", "|", Elrevia.Vcl.SysUtils.TReplaceFlags.rfReplaceAll);
      // A missing key reads as false; then nothing else is loaded and the lists keep their
      // contents.
      FCanDemandLoad = IniFile.ReadBool(packageSection, "Demand Load Package", false);
      if (FCanDemandLoad)
      {
        String section = "";
        section = packageSection + "\\Components";
        String itemSection = "";
        String unitName = "";
        String className = "";
        String key = "";
        TNoIconComponentItem noIconItem = null;
        TCustomModuleItem moduleItem = null;
        Elrevia.Vcl.Classes.TStrings names = new Elrevia.Vcl.Classes.TStringList();
        try
        {
          // Only key names are used; each is a pipe-separated page, unit and class.
          IniFile.ReadSection(section, names);
          // Array.Resize creates the array when it is null, and an empty section gives a
          // zero-length array.
          Array.Resize(ref FComponentCache, names.Count);
          for (int i = 0; i < names.Count; i++)
          {
            entry.Item = names.get_Strings(i);
            // Array elements are variables, so these field writes update the stored structs in
            // place; e.g. "Std|UnitA|TFoo" gives page Std, unit UnitA, class TFoo, and missing
            // trailing fields become "".
            FComponentCache[i].FPageName = NextField(ref entry);
            FComponentCache[i].FUnitName = NextField(ref entry);
            FComponentCache[i].FClassName = NextField(ref entry);
          }
          
          section = packageSection + "\\NoIconComponents";
          names.Clear();
          IniFile.ReadSection(section + "\\Names", names);
          // Cached items replace whatever no-icon items were already held.
          FNoIconComponents.Clear();
          Elrevia.Vcl.Classes.TStrings values = new Elrevia.Vcl.Classes.TStringList();
          try
          {
            for (int i = 0; i < names.Count; i++)
            {
              entry.Item = names.get_Strings(i);
              itemSection = section + "\\" + entry.Item;
              unitName = NextField(ref entry);
              className = NextField(ref entry);
              // The class stays null until RegisterNoIcon attaches one through FindNoIconItem.
              noIconItem = new TNoIconComponentItem(unitName, className, FDesignPackage, this, null);
              FNoIconComponents.Add(noIconItem);
              IniFile.ReadSection(itemSection, values);
              for (int j = 0; j < values.Count; j++)
              {
                key = values.get_Strings(j);
                // Stored as a boxed bool; SavePackageCache casts these objects back to bool, so
                // each no-icon FItems object must be one.
                noIconItem.FItems.AddObject(key, IniFile.ReadBool(itemSection, key, false));
              }
            }
          }
          finally
          {
            values.Free();
          }
          
          names.Clear();
          FCustomModules.Clear();
          section = packageSection + "\\Custom Modules";
          IniFile.ReadSection(section + "\\Names", names);
          values = new Elrevia.Vcl.Classes.TStringList();
          try
          {
            for (int i = 0; i < names.Count; i++)
            {
              entry.Item = names.get_Strings(i);
              // Custom module names are whole keys and are not split on pipes.
              moduleItem = new TCustomModuleItem(entry.Item);
              FCustomModules.Add(moduleItem);
              itemSection = section + "\\" + entry.Item;
              values.Clear();
              IniFile.ReadSection(itemSection, values);
              for (int j = 0; j < values.Count; j++)
              {
                // True is stored as a boxed true and false as null, so a non-null object means
                // true wherever it is read.
                moduleItem.FItems.AddObject(values.get_Strings(j), IniFile.ReadBool(itemSection, values.get_Strings(j), false) ? (object)true : null);
              }
            }
          }
          finally
          {
            values.Free();
          }
        }
        finally
        {
          names.Free();
        }
      }
      
    }
    
    public void RegisterComponentCache()
    {
      Elrevia.Studio.ToolsAPI.IOTAPaletteServices paletteServices = null;
      paletteServices = Elrevia.Studio.ToolsAPI.ElreviaIDE.GetService(typeof(Elrevia.Studio.ToolsAPI.IOTAPaletteServices)) as Elrevia.Studio.ToolsAPI.IOTAPaletteServices;
      if (paletteServices != null)
        paletteServices.OnBeginUpdate();
      
      try
      {
      }
      finally
      {
        // OnEndUpdate sits in the finally so it runs whenever OnBeginUpdate ran.
        if (paletteServices != null)
          paletteServices.OnEndUpdate();
        
      }
      
    }
    
    /// <summary>
    /// The verdict is always written; the cache details only when the package is demand loadable,
    /// and the report only when DoReport and a request are both set.
    /// </summary>
    public void SavePackageCache(Elrevia.Vcl.IniFiles.TCustomIniFile IniFile, [DefaultParameterValue(false)]
    bool DoReport)
    {
      TNoIconComponentItem noIconItem = null;
      TCustomModuleItem moduleItem = null;
      String packageSection = "";
      packageSection = "Package Cache\\" + Elrevia.Vcl.Units.SysUtils.StringReplace(FDesignPackage.get_PackageLocation(), "\\", "|", Elrevia.Vcl.SysUtils.TReplaceFlags.rfReplaceAll);
      IniFile.WriteBool(packageSection, "Demand Load Package", FCanDemandLoad);
      String section = "";
      String itemSection = "";
      String key = "";
      Elrevia.Vcl.Classes.TStream stream = null;
      if (FCanDemandLoad)
      {
        section = packageSection + "\\Components";
        // The Components section is erased and not rewritten here.
        IniFile.EraseSection(section);
        section = packageSection + "\\NoIconComponents";
        for (int i = 0; i < FNoIconComponents.Count; i++)
        {
          noIconItem = FNoIconComponents[i] as TNoIconComponentItem;
          // The key mirrors what LoadPackageCache splits, e.g. UnitA and TFoo give UnitA|TFoo.
          key = Elrevia.Vcl.Units.SysUtils.Format("%s|%s", new object[] { noIconItem.FUnitName, noIconItem.FClassName });
          itemSection = section + "\\" + key;
          // The Names subsection lists every item so the loader can find each item's own section.
          IniFile.WriteBool(section + "\\Names", key, true);
          for (int j = 0; j < noIconItem.FItems.Count; j++)
          {
            key = noIconItem.FItems.get_Strings(j);
            IniFile.WriteBool(itemSection, key, (bool)noIconItem.FItems.get_Objects(j));
          }
        }
        
        section = packageSection + "\\Custom Modules";
        for (int i = 0; i < FCustomModules.Count; i++)
        {
          moduleItem = FCustomModules[i] as TCustomModuleItem;
          key = moduleItem.FClassName;
          itemSection = section + "\\" + key;
          IniFile.WriteBool(section + "\\Names", key, true);
          for (int j = 0; j < moduleItem.FItems.Count; j++)
          {
            // A non-null object is written as true, matching the loader's true-or-null encoding.
            IniFile.WriteBool(itemSection, moduleItem.FItems.get_Strings(j), moduleItem.FItems.get_Objects(j) != null);
          }
        }
        
      }
      
      if (DoReport && FReportRequested)
      {
        // The report file takes the package name with its extension changed to .rpt.
        stream = new Elrevia.Vcl.Classes.TFileStream(Elrevia.Vcl.Units.SysUtils.ChangeFileExt(FDesignPackage.PackageName, ".rpt"), (ushort)65535);
        try
        {
          // Both inserts go to index 0, so the saved report reads: report header, forced notice,
          // then the reasons.
          if (FReport.Count > 0 && FDemandLoadState == Elrevia.Vcl.Design.DesignIntf.TDemandLoadState.dlEnable)
            FReport.Insert(0, Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadDisqualifiedForced"));
          
          // With no reasons and a forced dlDisable, one forced-qualified line is added so the
          // report still explains the verdict.
          if (FReport.Count == 0 && FDemandLoadState == Elrevia.Vcl.Design.DesignIntf.TDemandLoadState.dlDisable)
            FReport.Add(Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadQualifiedForced"));
          
          if (FReport.Count > 0)
          {
            FReport.Insert(0, Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sDemandLoadReport"));
            FReport.SaveToStream(stream);
          }
          
          // Detailed contents go to the same stream, after the report lines.
          if (FDetailedReport)
          {
            if (FContents.Count > 0)
              FContents.Insert(0, Elrevia.Delphi.Units.System.LoadResourceString(typeof(Unit), "Elrevia.Vcl.Design.ComponentReg:sContentDetailed"));
            
            FContents.SaveToStream(stream);
          }
          
        }
        finally
        {
          stream.Free();
        }
      }
      
      // Cleared whether or not a report was written, so each profile's text is saved at most once.
      FReport.Clear();
      FContents.Clear();
    }
    
    public void UnregisterComponentCache()
    {
    }
    
    /// <summary>
    /// Read-only view of the verdict; set only by profiling, LoadPackageCache and EndProfile.
    /// </summary>
    [Browsable(false)]
    public bool CanDemandLoad
    {
      get
      {
        return FCanDemandLoad;
      }
      
      
    }
    
    /// <summary>
    /// This and the members below forward to TObjectHelper with this instance or the given class.
    /// </summary>
    public void Free()
    {
      Elrevia.Delphi.TObjectHelper.Free(this);
    }
    
    public Elrevia.Delphi.ClassReference ClassType()
    {
      return Elrevia.Delphi.TObjectHelper.ClassType(this);
    }
    
    public static String ClassName(TProfileData.gt Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassName(Self);
    }
    
    public static bool ClassNameIs(TProfileData.gt Self, String Name)
    {
      return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
    }
    
    public static Elrevia.Delphi.ClassReference ClassParent(TProfileData.gt Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
    }
    
    public static Type ClassInfo(TProfileData.gt Self)
    {
      return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
    }
    
    public static bool InheritsFrom(TProfileData.gt Self, Elrevia.Delphi.ClassReference AClass)
    {
      return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
    }
    
    public static System.Reflection.MemberInfo MethodAddress(TProfileData.gt Self, String AName)
    {
      return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
    }
    
    public static String MethodName(TProfileData.gt Self, System.Reflection.MemberInfo ACode)
    {
      return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
    }
    
    public System.Object FieldAddress(String AName)
    {
      return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
    }
    
    public void Dispatch(ref System.Object Message)
    {
      Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
    }
    
    /// <summary>
    /// Runs Unit's static constructor before this type is first used.
    /// </summary>
    static TProfileData()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
    
    /// <summary>
    /// Skips a location already in the list, so each package appears once.
    /// </summary>
    private static void AddPackage(TProfileData Profile, TInstalledPackage Package, bool Recursive)
    {
      if (Profile.FPackages.IndexOf(Package.get_PackageLocation()) < 0)
        Profile.FPackages.AddObject(Package.get_PackageLocation(), Package);
    }
    
    /// <summary>
    /// Returns the text before the first pipe and leaves the rest in Entry.Item; with no pipe it
    /// returns the whole string and leaves "". E.g. "A|B" returns "A" and leaves "B"; a null Item
    /// is read as "".
    /// </summary>
    private static String NextField(ref av Entry)
    {
      String item = Entry.Item ?? "";
      int separator = item.IndexOf('|');
      String result = "";
      if (separator < 0)
      {
        result = item;
        Entry.Item = "";
      }
      else
      {
        result = item.Substring(0, separator);
        Entry.Item = item.Substring(separator + 1);
      }
      
      return result;
    }
    
    /// <summary>
    /// Linear search returning the first item whose unit and class names both match by SameText, or
    /// null.
    /// </summary>
    private static TNoIconComponentItem FindNoIconItem(TProfileData Profile, String UnitName, String AClassName)
    {
      TNoIconComponentItem item = null;
      for (int i = 0; i < Profile.FNoIconComponents.Count; i++)
      {
        item = Profile.FNoIconComponents[i] as TNoIconComponentItem;
        if (Elrevia.Vcl.Units.SysUtils.SameText(item.FUnitName, UnitName) && Elrevia.Vcl.Units.SysUtils.SameText(item.FClassName, AClassName))
          return item;
      }
      
      return null;
    }
  }
  
  /// <summary>
  /// Page, unit and class names of one cached component, filled by LoadPackageCache; Auto layout
  /// lets the runtime order the fields.
  /// </summary>
  [StructLayout(LayoutKind.Auto)]
  public struct TComponentCacheItem
  {
    public String FUnitName;
    public String FClassName;
    public String FPageName;
    static TComponentCacheItem()
    {
      RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
    }
  }
  
}
