/*
 * Keeps the designer's table of installed component packages, keyed case-insensitively by their
 * expanded file path, and answers the IDE's package, unit and component queries from it. After the
 * IDE's services exist, InitializeDesigner loads the table once: first from Base64 package records
 * stored under an XML node, then from the "Known Assemblies" registry list. A touched-flag sweep
 * during the registry load drops entries no longer listed. SaveState writes both stores back. The
 * AppDomain assembly-load and IDE unload events keep each package's registration in step with the
 * assemblies actually loaded.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;
using Microsoft.Win32;

using Elrevia.Delphi;
using Elrevia.Studio.Host;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design {
  public partial class TComponentManager: IOTAPackageInstallService, IOTAComponentList, IInternalUnitList {
    /// <summary>
    /// Runs at most once, and only after the designer units report they are initialized; later
    /// calls return at once. The table is loaded before this object is published as the package
    /// install service, so callers of the service see a filled table.
    /// </summary>
    internal void InitializeDesigner(){
      if(!initialized && Elrevia.Vcl.Design.Units.Interop.DesignerInitialized){
        initialized = true;
        this.Load();
        ElreviaIDE.AddService(typeof(IOTAPackageInstallService), (object)this);
        ((IOTAAssemblyUnloadedService)ElreviaIDE.GetService(typeof(IOTAAssemblyUnloadedService))).AssemblyUnloaded += new AssemblyUnloadedEventHandler(this.OnAssemblyUnloaded);
      }
    }
    
    /// <summary>
    /// Looks only at direct children of the document element and returns the first one whose name
    /// matches exactly. Returns null when there is no root or no match.
    /// </summary>
    private XmlNode FindChildNode(XmlDocument document, string nodeName){
      XmlNode node;

      if(document.DocumentElement != null){
        node = document.DocumentElement.FirstChild;
        while(node != null){
          if(node.Name == nodeName){
            return node;
          }
          node = node.NextSibling;
        }
      }

      return null;
    }
    
    /// <summary>
    /// Turns one stored record back into a package. The text is Base64 and is decoded to bytes,
    /// then to an object by the ComponentReg formatter. Child links of the registered classes are
    /// rebuilt after deserialization.
    /// </summary>
    private TInstalledPackage DeserializePackage([In] string data){
      TInstalledPackage package;
      byte[] bytes = Convert.FromBase64String(data);

      package = Units.ComponentReg.GetFormatter().Deserialize((Stream)new MemoryStream(bytes)) as TInstalledPackage;
      package.FixupRegClassChildren();
      return package;
    }
    
    /// <summary>
    /// Writes one InstalledPackages element under the parent, with one InstalledPackage child per
    /// table entry whose only content is that package's serialized text. An empty table still
    /// writes the empty InstalledPackages element. LoadPackages reads this layout back.
    /// </summary>
    private void SavePackages(XmlNode parent){
      XmlNode packageNode;
      TInstalledPackage package;
      XmlNode packagesNode = parent.OwnerDocument.CreateElement("InstalledPackages");

      parent.AppendChild(packagesNode);
      if(installedPackages.Count > 0){
        IEnumerator enumerator = installedPackages.Values.GetEnumerator();
        while(enumerator.MoveNext()){
          package = enumerator.Current as TInstalledPackage;
          packageNode = parent.OwnerDocument.CreateElement("InstalledPackage");
          packagesNode.AppendChild(packageNode);
          packageNode.AppendChild((XmlNode)parent.OwnerDocument.CreateTextNode(package.Serialize()));
        }
      }
    }
    
    /// <summary>
    /// Reads only the first InstalledPackages child of the parent and then stops. Entries without
    /// exactly one child node, or with empty text, are skipped. A record that fails to load is left
    /// out, so one bad record does not stop the rest from loading.
    /// </summary>
    private bool LoadPackages(XmlNode parent){
      XmlNode packageNode;
      XmlNode node;
      TInstalledPackage package;
      bool result = true;

      node = parent.FirstChild;
      while(node != null){
        if(node.Name == "InstalledPackages"){
          packageNode = node.FirstChild;
          while(packageNode != null){
            if(packageNode.ChildNodes.Count == 1){
              string data = packageNode.ChildNodes[0].Value;

              if(!string.IsNullOrEmpty(data)){
                package = null;
                try {
                  package = this.DeserializePackage(data);
                  package.Manager = this;
                  // The key is the package's own location, so a record whose location is already
                  // in the table replaces the earlier entry.
                  installedPackages[package.PackageLocation] = (object)package;
                }
                catch(Exception){
                  if(package != null){
                    installedPackages[package.PackageLocation] = (object)null;
                  }
                }
              }
            }

            packageNode = packageNode.NextSibling;
          }

          break;
        }

        node = node.NextSibling;
      }

      return result;
    }

    private void OnServicesCreated(object sender, EventArgs e){
      this.InitializeDesigner();
    }

    /// <summary>
    /// Clears the DesignEditors candidates first, then tells every package which assembly was
    /// unloaded so each can drop what came from it.
    /// </summary>
    private void OnAssemblyUnloaded(object sender, AssemblyUnloadedEventArgs e){
      Elrevia.Vcl.Design.Units.DesignEditors.ClearCandidates();

      TInstalledPackage package;
      IEnumerator enumerator = installedPackages.Values.GetEnumerator();

      while(enumerator.MoveNext()){
        package = enumerator.Current as TInstalledPackage;
        package.AssemblyUnloaded(e.Assembly);
      }
    }

    /// <summary>
    /// Raised for every assembly that loads into the AppDomain. Packages are matched by short
    /// assembly name, ignoring case. Only enabled packages re-register, so a package disabled after
    /// a failed load stays inactive when its assembly loads again.
    /// </summary>
    private void OnAssemblyLoad(object sender, AssemblyLoadEventArgs e){
      TInstalledPackage package = this.FindPackageByAssembly(e.LoadedAssembly);

      if((package != null) && package.Enabled){
        package.RegisterPackage();
      }
    }
    
    /// <summary>
    /// Loads every assembly listed under the "Known Assemblies" registry key as a mark-and-sweep.
    /// All touched flags are cleared first. Each listed assembly that loads, or whose failure the
    /// user chooses to keep, is marked touched. RemoveUntouchedPackages then drops every entry that
    /// was not marked. State is persisted only when a load failed or an entry was removed.
    /// </summary>
    private void LoadKnownAssemblies(){
      TInstalledPackage package;
      RegistryKey key;
      bool changed;
      string baseKey;
      string[] names;
      string name;
      string value;
      IUIService uiService;
      AddInRemoveForm removeForm;
      string message;
      IOTASplashScreenService splashScreen;
      IOTATimerServices timers;
      int startupTimer;
      int loadTimer = default;

      // LoadingFromRegistry reports true for the whole run and is reset in the finally block, even
      // when an exception escapes.
      this.loadingFromRegistry = true;
      try {
        splashScreen = ElreviaIDE.GetService(typeof(IOTASplashScreenService)) as IOTASplashScreenService;
        timers = ElreviaIDE.GetService(typeof(IOTATimerServices)) as IOTATimerServices;
        startupTimer = timers.StartTimer("Design Assembly Load", "Startup");
        baseKey = ((IOTAService)ElreviaIDE.GetService(typeof(IOTAService))).BaseRegistryKey;
        changed = false;
        this.ClearTouched();
        key = Registry.CurrentUser.OpenSubKey(string.Concat(baseKey, "\\\\Known Assemblies"));
        if(key != null){
          names = key.GetValueNames();
          int count = (names != null ? names.Length : 0);

          for(int index = 0; index < count; index++){
            name = names[index];
            value = key.GetValue(name) as string;
            // Values that are empty or start with '_' are skipped here. ClearKnownAssemblyValues
            // leaves the same values in place, so such entries survive a save untouched.
            if(!string.IsNullOrEmpty(value) && (value[0] != '_')){
              if(splashScreen != null){
                splashScreen.StatusMessage(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Units.ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sLoadingAssembly"), new object[1]{(object)Elrevia.Vcl.Units.SysUtils.ExtractFileName(name)}));
              }
              
              package = null;
              try {
                loadTimer = timers.StartTimer(Elrevia.Vcl.Units.SysUtils.ExtractFileName(name), "Design Assembly Load");
                package = this.LoadPackage(name, false);
                if(package != null){
                  package.Touched = true;
                  package.RegisterPackage();
                }
              }
              catch(ESilentPackageLoadException){
              }
              catch(Exception exception){
                changed = true;
                uiService = (IUIService)ElreviaIDE.GetService(typeof(IUIService));
                message = ExceptionForm.CollateExceptionMessages(exception);
                message = Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(Units.ComponentReg), "Elrevia.Vcl.Design.ComponentReg:sFailedtoLoad"), new object[2]{(object)name, (object)message});
                removeForm = new AddInRemoveForm(message, exception.StackTrace);
                if(uiService != null){
                  uiService.ShowDialog((Form)removeForm);
                }
                else {
                  ((Form)removeForm).ShowDialog();
                }

                // LoadPackage may fail after adding its entry, so the table is searched under the
                // same expanded path that LoadPackage uses as its key.
                if(package == null){
                  package = installedPackages[Environment.ExpandEnvironmentVariables(Units.ComponentReg.ExpandMacros(name))] as TInstalledPackage;
                }

                if(package != null){
                  // If the user chooses to remove the entry, it stays untouched and the sweep
                  // below drops it. Otherwise it is kept but disabled, so OnAssemblyLoad and
                  // FindComponent ignore it.
                  if(removeForm.RemoveEntry){
                    package.Touched = false;
                  }
                  else {
                    package.Touched = true;
                    package.Enabled = false;
                  }
                }
              }

              timers.StopTimer(loadTimer);
            }
          }

          key.Close();
        }
        
        // The non-short-circuit | makes sure RemoveUntouchedPackages always runs, even when
        // changed is already true.
        changed = (this.RemoveUntouchedPackages() | changed);
        if(changed){
          this.SavePersistedState();
        }

        timers.StopTimer(startupTimer);
      }
      finally {
        this.loadingFromRegistry = false;
      }
    }

    /// <summary>
    /// Rewrites the "Known Assemblies" key from the table. The value name is the package location
    /// and the data is the package name. Existing values are first deleted, except those
    /// LoadKnownAssemblies skips. The key is created if it is missing.
    /// </summary>
    private void SaveKnownAssemblies(){
      RegistryKey knownKey;
      TInstalledPackage package;
      RegistryKey baseKey;
      string rootDirectory;
      string baseKeyName;

      IOTAService ideService = (IOTAService)ElreviaIDE.GetService(typeof(IOTAService));

      baseKeyName = ideService.BaseRegistryKey;
      rootDirectory = ideService.RootDirectory;
      baseKey = Registry.CurrentUser.OpenSubKey(baseKeyName, true);
      if(baseKey != null){
        knownKey = baseKey.OpenSubKey("Known Assemblies", true);
        if(knownKey != null){
          ClearKnownAssemblyValues(knownKey);
        }
        else {
          knownKey = baseKey.CreateSubKey("Known Assemblies");
        }

        if(knownKey != null){
          IEnumerator enumerator = installedPackages.Values.GetEnumerator();
          while(enumerator.MoveNext()){
            package = enumerator.Current as TInstalledPackage;
            // The IDE root directory is replaced, ignoring case, by the macro token. LoadPackage
            // expands macros with ExpandMacros before using a stored name.
            string location = Elrevia.Vcl.Units.SysUtils.StringReplace(package.PackageLocation, rootDirectory, "$(QUAVABEX)", TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);

            knownKey.SetValue(location, (object)package.PackageName);
          }
          knownKey.Close();
        }

        baseKey.Close();
      }
    }

    /// <summary>
    /// Uses the same "VCLFormsComponents" node name that Load reads, so saved and loaded state stay
    /// in step.
    /// </summary>
    private void SavePersistedState(){
      XmlDocument document;
      IOTAPersistenceManager persistenceManager = (IOTAPersistenceManager)ElreviaIDE.GetService(typeof(IOTAPersistenceManager));

      document = persistenceManager.GetDocument();
      this.SaveState(document, "VCLFormsComponents");
      persistenceManager.SaveDocument(document);
    }
    
    private void ClearTouched(){
      IEnumerator enumerator = installedPackages.Values.GetEnumerator();

      while(enumerator.MoveNext()){
        (enumerator.Current as TInstalledPackage).Touched = false;
      }
    }
    
    /// <summary>
    /// Copies the values into an array first, because removing from a Hashtable while its
    /// enumerator is in use invalidates the enumerator. Returns true if at least one entry was
    /// removed.
    /// </summary>
    private bool RemoveUntouchedPackages(){
      bool removed = false;
      TInstalledPackage[] packages = new TInstalledPackage[installedPackages.Values.Count];

      installedPackages.Values.CopyTo((Array)packages, 0);
      for(int index = 0; index < packages.Length; index++){
        if(!packages[index].Touched && installedPackages.Contains(packages[index].PackageLocation)){
          installedPackages.Remove(packages[index].PackageLocation);
          removed = true;
        }
      }

      return removed;
    }

    /// <summary>
    /// Expands macros, then environment variables, and uses the expanded path as the table key. An
    /// entry already in the table is returned as it is. Otherwise the assembly's name is read from
    /// the file, and a new package is added to the table before it registers. With showErrors
    /// false, failures other than ESilentPackageLoadException are rethrown. With showErrors true,
    /// the entry is removed, the error is shown, and null is returned.
    /// </summary>
    private TInstalledPackage LoadPackage(string fileName, bool showErrors){
      fileName = Environment.ExpandEnvironmentVariables(Units.ComponentReg.ExpandMacros(fileName));
      TInstalledPackage package = null;

      AssemblyName assemblyName;
      IUIService uiService;

      try {
        package = installedPackages[fileName] as TInstalledPackage;
        if(package != null){
          return package;
        }

        assemblyName = AssemblyName.GetAssemblyName(fileName);
        package = new TInstalledPackage(this, fileName, assemblyName.Name, assemblyName.Name);
        installedPackages[fileName] = (object)package;
        package.RegisterPackage();
      }
      catch(ESilentPackageLoadException){
      }
      catch(Exception exception){
        package = null;
        if(showErrors){
          if(installedPackages.Contains(fileName)){
            installedPackages.Remove(fileName);
          }

          uiService = (IUIService)ElreviaIDE.GetService(typeof(IUIService));
          uiService.ShowError(exception);
        }
        else {
          throw;
        }
      }
      return package;
    }

    /// <summary>
    /// Returns the first package whose name matches the assembly's short name, ignoring case. The
    /// order among several matches follows Hashtable order, which is not defined.
    /// </summary>
    private TInstalledPackage FindPackageByAssembly(Assembly assembly){
      TInstalledPackage package;
      IEnumerator enumerator;
      string name = assembly.GetName().Name;
      enumerator = installedPackages.Values.GetEnumerator();
      while(enumerator.MoveNext()){
        package = enumerator.Current as TInstalledPackage;
        if(string.Compare(package.PackageName, name, true) == 0){
          return package;
        }
      }
      return null;
    }

    /// <summary>
    /// Returns a new array built from the table's values on each call, in Hashtable order. The
    /// query methods below all scan this snapshot.
    /// </summary>
    protected internal IOTAPackageInformation[] get_InstalledPackages(){
      IOTAPackageInformation[] packages = new IOTAPackageInformation[installedPackages.Count];

      installedPackages.Values.CopyTo((Array)packages, 0);
      return packages;
    }

    protected internal IOTAPackageInformation GetPackageInformation(string filename){
      TInstalledPackage info = this.LoadPackage(filename, true);
      if(info != null){
        info.RegisterPackage();
      }

      IOTAPackageInformation _Result = info;
      return _Result;
    }

    IOTAPackageInformation IOTAPackageInstallService.GetPackageInformation(string filename){
      return this.GetPackageInformation(filename);
    }

    /// <summary>
    /// Does nothing unless the location is in the table. Otherwise every component's unit is
    /// removed from the unit-to-package map, the entry is deleted, and the package is unregistered.
    /// info must be a TInstalledPackage, because of the cast.
    /// </summary>
    protected internal void RemovePackageInformation(IOTAPackageInformation info){
      if(installedPackages[info.PackageLocation] != null){
        IOTAPackageComponent[] components = info.Components;
        int count = (components != null ? components.Length : 0);

        for(int index = 0; index < count; index++){
          if(!string.IsNullOrEmpty(components[index].Unit)){
            unitPackages.Remove(components[index].Unit);
          }
        }

        installedPackages.Remove(info.PackageLocation);
        ((TInstalledPackage)info).UnRegisterPackage();
      }
    }

    void IOTAPackageInstallService.RemovePackageInformation(IOTAPackageInformation info){
      this.RemovePackageInformation(info);
    }

    protected internal void Save(){
      this.SavePersistedState();
    }

    void IOTAPackageInstallService.Save(){
      this.Save();
    }

    /// <summary>
    /// Unregisters and discards every current package, then rebuilds the table from the persistence
    /// document. The palette's begin/end update calls bracket the work, and the end call sits in
    /// finally so it runs even when loading throws.
    /// </summary>
    protected internal void Load(){
      TInstalledPackage package;
      IOTAPaletteServices paletteServices = (IOTAPaletteServices)ElreviaIDE.GetService(typeof(IOTAPaletteServices));

      if(paletteServices != null){
        paletteServices.OnBeginUpdate();
      }

      try {
        IOTAPersistenceManager persistenceManager;

        if(installedPackages.Count > 0){
          IEnumerator enumerator = installedPackages.Values.GetEnumerator();
          while(enumerator.MoveNext()){
            package = enumerator.Current as TInstalledPackage;
            package.UnRegisterPackage();
          }
          installedPackages.Clear();
        }

        persistenceManager = (IOTAPersistenceManager)ElreviaIDE.GetService(typeof(IOTAPersistenceManager));
        if(persistenceManager != null){
          this.LoadState(persistenceManager.GetDocument(), "VCLFormsComponents");
        }
      }
      finally {
        if(paletteServices != null){
          paletteServices.OnEndUpdate();
        }
      }
    }

    void IOTAPackageInstallService.Load(){
      this.Load();
    }

    /// <summary>
    /// Returns null when the unit is not in the map, because the Hashtable indexer gives null for a
    /// missing key.
    /// </summary>
    protected internal string GetPackageFromUnit(string unitName){
      string str = unitPackages[unitName] as string;
      
      return str;
    }

    string IOTAPackageInstallService.GetPackageFromUnit(string unitName){
      return this.GetPackageFromUnit(unitName);
    }

    /// <summary>
    /// Joins all component names of all packages with ';', for example "TA;TB;TC". Returns an empty
    /// string when no package has components.
    /// </summary>
    protected internal string get_ComponentList(){
      string result = "";
      IOTAPackageComponent[] components;
      
      IOTAPackageInformation[] packages = get_InstalledPackages();
      int packageCount = (packages != null ? packages.Length : 0);

      for(int packageIndex = 0; packageIndex < packageCount; packageIndex++){
        components = packages[packageIndex].Components;
        int componentCount = (components != null ? components.Length : 0);

        for(int componentIndex = 0; componentIndex < componentCount; componentIndex++){
          if(string.IsNullOrEmpty(result)){
            result = components[componentIndex].Name;
          }
          else {
            result = string.Concat(result, ";", components[componentIndex].Name);
          }
        }
      }

      return result;
    }

    /// <summary>
    /// Matches on the short component name, then takes the second comma-separated field of the
    /// qualified name and appends ".dll". Example, assuming Pos gives 1-based positions as
    /// CopyString does: "X.TFoo, FooPkg, Version=1" gives Pos 7, so copying from 9 gives "FooPkg,
    /// Version=1", and the text before its comma gives "FooPkg.dll". The copy starts at Pos + 2 to
    /// skip the comma and the space after it. A qualified name with fewer than two commas falls
    /// through.
    /// </summary>
    protected internal string GetPackageFromComponent(string ComponentName){
      string result = "";
      IOTAPackageComponent[] components;
      
      IOTAPackageInformation[] packages = get_InstalledPackages();
      int packageCount = (packages != null ? packages.Length : 0);

      for(int packageIndex = 0; packageIndex < packageCount; packageIndex++){
        components = packages[packageIndex].Components;
        int componentCount = (components != null ? components.Length : 0);

        for(int componentIndex = 0; componentIndex < componentCount; componentIndex++){
          string qualified = components[componentIndex].Qualified;

          if((GetComponentShortName(components[componentIndex].Name) == ComponentName) && (Elrevia.Delphi.Units.System.Pos(",", qualified) != 0)){
            string assemblyPart = CopyString(qualified, Elrevia.Delphi.Units.System.Pos(",", qualified) + 2, int.MaxValue);

            if(Elrevia.Delphi.Units.System.Pos(",", assemblyPart) != 0){
              result = string.Concat(CopyString(assemblyPart, 1, Elrevia.Delphi.Units.System.Pos(",", assemblyPart) - 1), ".dll");
              return result;
            }
          }
        }
      }

      return result;
    }

    string IOTAComponentList.GetPackageFromComponent(string ComponentName){
      return this.GetPackageFromComponent(ComponentName);
    }

    /// <summary>
    /// Returns the Unit of the first component whose short name matches, or an empty string when
    /// none matches.
    /// </summary>
    protected internal string GetUnitFromComponent(string ComponentName){
      string result = "";
      IOTAPackageComponent[] components;
      
      IOTAPackageInformation[] packages = get_InstalledPackages();
      int packageCount = (packages != null ? packages.Length : 0);

      for(int packageIndex = 0; packageIndex < packageCount; packageIndex++){
        components = packages[packageIndex].Components;
        int componentCount = (components != null ? components.Length : 0);

        for(int componentIndex = 0; componentIndex < componentCount; componentIndex++){
          if(GetUnitComponentName(components[componentIndex].Name) == ComponentName){
            result = components[componentIndex].Unit;
            return result;
          }
        }
      }

      return result;
    }

    string IOTAComponentList.GetUnitFromComponent(string ComponentName){
      return this.GetUnitFromComponent(ComponentName);
    }

    /// <summary>
    /// With UseNameSpace false, only the unit name's short form is compared, so "Vcl.Foo" matches
    /// "Foo". The result is the location of the first package that holds a matching unit, or an
    /// empty string.
    /// </summary>
    protected internal string GetPackageFromUnitName(string UnitName, bool UseNameSpace){
      string result = "";
      IOTAPackageComponent[] components;
      
      IOTAPackageInformation[] packages = get_InstalledPackages();
      int packageCount = (packages != null ? packages.Length : 0);

      for(int packageIndex = 0; packageIndex < packageCount; packageIndex++){
        components = packages[packageIndex].Components;
        int componentCount = (components != null ? components.Length : 0);

        for(int componentIndex = 0; componentIndex < componentCount; componentIndex++){
          string unit;
          if(UseNameSpace){
            unit = components[componentIndex].Unit;
          }
          else {
            unit = GetShortUnitName(components[componentIndex].Unit);
          }

          if(Elrevia.Vcl.Units.SysUtils.SameText(unit, UnitName)){
            result = packages[packageIndex].PackageLocation;
            return result;
          }
        }
      }

      return result;
    }

    string IOTAComponentList.GetPackageFromUnitName(string UnitName, bool UseNameSpace){
      return this.GetPackageFromUnitName(UnitName, UseNameSpace);
    }

    /// <summary>
    /// Unlike the lookups above, this does not stop at the first match. Every component with the
    /// matching short name, in any package, adds its references to the project.
    /// </summary>
    protected internal void AddReferencesToProject(IOTAProject Project, string ComponentName){
      IOTAPackageComponent[] components;
      
      IOTAPackageInformation[] packages = get_InstalledPackages();
      int packageCount = (packages != null ? packages.Length : 0);

      for(int packageIndex = 0; packageIndex < packageCount; packageIndex++){
        components = packages[packageIndex].Components;
        int componentCount = (components != null ? components.Length : 0);

        for(int componentIndex = 0; componentIndex < componentCount; componentIndex++){
          string name = GetReferenceComponentName(components[componentIndex].Name);

          if(name == ComponentName){
            components[componentIndex].AddReferencesToProject(Project);
          }
        }
      }
    }

    void IOTAComponentList.AddReferencesToProject(IOTAProject Project, string ComponentName){
      this.AddReferencesToProject(Project, ComponentName);
    }

    /// <summary>
    /// Returns the live map rather than a copy, so changes the caller makes affect this manager.
    /// </summary>
    protected internal Hashtable GetPackageUnitList(){
      Hashtable Result = unitPackages;
      
      return Result;
    }

    Hashtable IInternalUnitList.GetPackageUnitList(){
      return this.GetPackageUnitList();
    }

    protected internal Hashtable GetPackageList(){
      Hashtable Result = packageList;
      
      return Result;
    }

    Hashtable IInternalUnitList.GetPackageList(){
      return this.GetPackageList();
    }

    /// <summary>
    /// Loads the assembly by full name and takes its file path from the code base. The assembly is
    /// added and registered only when the path exists, no entry for it is present yet, and its
    /// package attribute exists without the bit valued 4. If registration fails, the entry is
    /// removed and the package unregistered.
    /// </summary>
    protected internal void LoadImplicitPackage(AssemblyName Name){
      TInstalledPackage info;
      Assembly assem = Assembly.Load(Name.FullName);

      if(assem != null){
        Name = assem.GetName(false);
        if(!string.IsNullOrEmpty(Name.EscapedCodeBase)){
          string path = new Uri(Name.EscapedCodeBase).LocalPath;

          if(Elrevia.Vcl.Units.SysUtils.FileExists(path)){
            info = installedPackages[path] as TInstalledPackage;
            if(info == null){
              try {
                TPackageAttribute pAttrib = Units.ComponentReg.GetPackageAttribute(assem);

                if((pAttrib == null) || (((int)pAttrib.Flags & 4) != 0)){
                  return;
                }

                info = new TInstalledPackage(this, path, Name.Name, Name.Name);
                installedPackages[path] = (object)info;
                info.RegisterPackage();
              }
              catch(Exception){
                installedPackages.Remove(path);
                if(info != null){
                  info.UnRegisterPackage();
                }
              }
            }
          }
        }
      }
    }

    public TComponentManager(){
      // All three tables compare keys case-insensitively, so paths or unit names that differ only
      // in case share one entry.
      this.installedPackages = new Hashtable((IHashCodeProvider)CaseInsensitiveHashCodeProvider.Default, (IComparer)CaseInsensitiveComparer.Default);
      this.unitPackages = new Hashtable((IHashCodeProvider)CaseInsensitiveHashCodeProvider.Default, (IComparer)CaseInsensitiveComparer.Default);
      this.packageList = new Hashtable((IHashCodeProvider)CaseInsensitiveHashCodeProvider.Default, (IComparer)CaseInsensitiveComparer.Default);
      // Publishes this instance through ComponentReg and subscribes it to the IDE services-created
      // and AppDomain assembly-load events for the rest of its life.
      Elrevia.Vcl.Design.Units.ComponentReg.ComponentManager = this;
      ElreviaIDE.ServicesCreated += new EventHandler(this.OnServicesCreated);
      AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(this.OnAssemblyLoad);
      this.assemblyValidator = new AssemblyValidator();
    }

    /// <summary>
    /// Loads the stored package records first, then the registry list. The registry pass's touched
    /// sweep can remove records just loaded from XML if the registry no longer lists them. The
    /// result is always true.
    /// </summary>
    public bool LoadState(XmlDocument Document, string NodeName){
      XmlNode node;
      bool result = true;

      node = this.FindChildNode(Document, NodeName);
      if(node != null){
        this.LoadPackages(node);
      }

      this.LoadKnownAssemblies();
      return result;
    }

    /// <summary>
    /// Writes the registry list first, then finds or creates the child node, empties it, and
    /// rewrites the packages into it. Document must have a root element when the node has to be
    /// created.
    /// </summary>
    public void SaveState(XmlDocument Document, string NodeName){
      this.SaveKnownAssemblies();
      XmlNode node = this.FindChildNode(Document, NodeName);

      if(node == null){
        node = Document.CreateElement(NodeName);
        Document.DocumentElement.AppendChild(node);
      }

      node.RemoveAll();
      this.SavePackages(node);
    }

    /// <summary>
    /// Registration code must set RegisteringPackage before calling this. Without it, the class is
    /// dropped, and debug builds also fail an assertion.
    /// </summary>
    public void AddClass(ClassReference AClassRef, [In] string APage){
      TInstalledPackage package = registeringPackage;

      if(package != null){
        package.AddClass(AClassRef, APage);
      }
      else {
        Debug.Assert(false, "RegisteringPackage should have been set before AddClass was called. Component not registered.");
      }
    }
    
    [Browsable(false)]
    public AssemblyValidator AsmValidator{
      get {
        AssemblyValidator result = assemblyValidator;
        return result;
      }
    }

    [Browsable(false)]
    public bool LoadingFromRegistry{
      get {
        bool result = loadingFromRegistry;
        return result;
      }
    }

    [Browsable(false)]
    public TInstalledPackage RegisteringPackage{
      get {
        TInstalledPackage result = registeringPackage;
        return result;
      }
      set {
        registeringPackage = value;
      }
    }

    /// <summary>
    /// Searches enabled packages only and returns the first class found. Disabled packages never
    /// provide classes.
    /// </summary>
    public ClassReference FindComponent([In] string ClassName){
      TInstalledPackage package;
      ClassReference componentClass;
      IEnumerator enumerator = installedPackages.Values.GetEnumerator();
      while(enumerator.MoveNext()){
        package = enumerator.Current as TInstalledPackage;
        if(package.Enabled){
          componentClass = package.FindComponent(ClassName);
          if(componentClass != null){
            return componentClass;
          }
        }
      }
      return null;
    }

    /// <summary>
    /// Deletes only values whose data is non-empty and does not start with '_'. This mirrors the
    /// filter in LoadKnownAssemblies.
    /// </summary>
    private static void ClearKnownAssemblyValues([In] RegistryKey key){
      string value;
      string name;
      string[] names = key.GetValueNames();
      int count = (names != null ? names.Length : 0);

      for(int index = 0; index < count; index++){
        name = names[index];
        value = key.GetValue(name) as string;
        if(!string.IsNullOrEmpty(value) && (value[0] != '_')){
          key.DeleteValue(name);
        }
      }
    }

    /// <summary>
    /// Returns the name unchanged when it has no '.'. Otherwise it takes what ExtractFileExt
    /// returns and drops its first character through CopyString starting at position 2. The three
    /// helpers below use the same logic.
    /// </summary>
    private static string GetComponentShortName([In] string name){
      string result;
      if(Elrevia.Delphi.Units.System.Pos(".", name) == 0){
        result = name;
      }
      else {
        result = CopyString(Elrevia.Vcl.Units.SysUtils.ExtractFileExt(name), 2, int.MaxValue);
      }
      return result;
    }

    private static string GetUnitComponentName([In] string name){
      string result;
      if(Elrevia.Delphi.Units.System.Pos(".", name) == 0){
        result = name;
      }
      else {
        result = CopyString(Elrevia.Vcl.Units.SysUtils.ExtractFileExt(name), 2, int.MaxValue);
      }
      return result;
    }

    private static string GetShortUnitName([In] string name){
      string result;
      if(Elrevia.Delphi.Units.System.Pos(".", name) == 0){
        result = name;
      }
      else {
        result = CopyString(Elrevia.Vcl.Units.SysUtils.ExtractFileExt(name), 2, int.MaxValue);
      }
      return result;
    }

    private static string GetReferenceComponentName([In] string name){
      string result;
      if(Elrevia.Delphi.Units.System.Pos(".", name) == 0){
        result = name;
      }
      else {
        result = CopyString(Elrevia.Vcl.Units.SysUtils.ExtractFileExt(name), 2, int.MaxValue);
      }
      return result;
    }

    /// <summary>
    /// Copies by 1-based position, like a Pascal Copy. An index below 1 is moved to 1. A null
    /// value, an index past the end, or a non-positive count gives an empty string. Example:
    /// ("abcdef", 3, int.MaxValue) becomes Substring(2, Math.Min(int.MaxValue, 4)), which is
    /// "cdef". Math.Min keeps the length within the string when count is int.MaxValue.
    /// </summary>
    private static string CopyString(string value, int index, int count){
      if((value == null) || (index > value.Length) || (count <= 0)){
        return "";
      }

      if(index < 1){
        index = 1;
      }

      return value.Substring(index - 1, Math.Min(count, value.Length - index + 1));
    }
  }
}
