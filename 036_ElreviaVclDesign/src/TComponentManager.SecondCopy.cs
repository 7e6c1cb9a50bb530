/*
 * Keeps a case-insensitive table of installed component assemblies, keyed by expanded file
 * location, and exposes it through the package install service and component list interfaces. The
 * constructor hooks the IDE's services-created event and the app domain's assembly-load event.
 * Once the designer is initialized, EnsureInitialized runs Load, which unregisters and clears
 * every entry and then calls LoadState. LoadState rebuilds the table from XML entries and then
 * from the registry's Known Assemblies list, dropping entries the registry pass did not touch.
 * SaveState writes the registry list and then rewrites the XML node. The lookup methods scan every
 * package's components in table order.
 */
namespace Elrevia.Vcl.Design
{
    using Elrevia.Delphi;
    using Elrevia.Studio.ToolsAPI;
    using Elrevia.Vcl.Design.Units;
    using Elrevia.Vcl.Units;
    using Elrevia.Studio.Host;
    using Microsoft.Win32;
    using System.Windows.Forms.Design;

[TUnitName("Elrevia.Vcl.Design.ComponentReg")]
    public partial class TComponentManager: System.Object, IOTAPackageInstallService, IOTAComponentList
    {

        /// <summary>
        /// Runs its body at most once, and only after Interop.DesignerInitialized is true. A call
        /// made before then changes nothing, so the later call from this_CreateServices still does
        /// the work.
        /// </summary>
        internal void EnsureInitialized()
        {
          if (!initialized && Elrevia.Vcl.Design.Units.Interop.DesignerInitialized)
          {
            // The flag is set before Load, so if Load throws, later calls do not retry
            // initialization.
            initialized = true;
            Load();
            // The install service is registered only after Load has filled the table. The unload
            // handler is attached after that.
            ElreviaIDE.AddService(typeof(IOTAPackageInstallService), this);
            ((IOTAAssemblyUnloadedService)ElreviaIDE.GetService(typeof(IOTAAssemblyUnloadedService))).AssemblyUnloaded += new AssemblyUnloadedEventHandler(this_AssemblyUnloaded);
          }

        }
        

        /// <summary>
        /// Scans only the direct children of the document element and returns the first whose name
        /// matches exactly, case included. It returns null when the document has no root element or
        /// the root has no children.
        /// </summary>
        private System.Xml.XmlNode FindNode(System.Xml.XmlDocument document, string Name)
        {

            System.Xml.XmlNode nDoc;
            System.Xml.XmlElement docElement;

            docElement = document.DocumentElement;
            if (docElement != null)
            {
              nDoc = docElement.FirstChild;
              if (nDoc != null)
              {
                do
                {
                    if (nDoc.Name == Name)
                    {
                        return nDoc;
                    }
                    nDoc = nDoc.NextSibling;
                } while (nDoc != null);
              }
            }
            // We found no matching node
            return null;

        }
        

        /// <summary>
        /// Input must be Base64: FromBase64String throws FormatException otherwise. LoadAll, the
        /// caller, catches any exception this method raises.
        /// </summary>
        private TInstalledPackage DeserializePackage([System.Runtime.InteropServices.In] string serialized)
        {

            TInstalledPackage result;
            byte[] bytes;

            bytes = System.Convert.FromBase64String(serialized);
            result = ComponentReg.a().Deserialize(new System.IO.MemoryStream(bytes)) as TInstalledPackage;
            result.FixupRegClassChildren();
            return result;

        }
        

        /// <summary>
        /// Adds a new InstalledPackages element on every call. SaveState clears the node with
        /// RemoveAll first, so only one exists. Each package becomes an InstalledPackage element
        /// with exactly one text child holding its Serialize() output. LoadAll requires that
        /// one-child shape when reading back.
        /// </summary>
        private void SaveAll(System.Xml.XmlNode Node)
        {

            System.Xml.XmlNode packageNode;
            TInstalledPackage package;
            System.Xml.XmlNode n;

            n = Node.OwnerDocument.CreateElement("InstalledPackages");
            Node.AppendChild(n);
            // An empty table still leaves an empty InstalledPackages element behind.
            if (installedPackages.Count > 0)
            {
              System.Collections.IEnumerator enumerator = ((System.Collections.IEnumerable)installedPackages.Values).GetEnumerator();
              while (enumerator.MoveNext())
              {
                  package = enumerator.Current as TInstalledPackage;
                  packageNode = Node.OwnerDocument.CreateElement("InstalledPackage");
                  n.AppendChild(packageNode);
                  packageNode.AppendChild(Node.OwnerDocument.CreateTextNode(package.Serialize()));
              }
            }

        }
        

        /// <summary>
        /// The result is never changed from true, so callers cannot detect bad entries from it.
        /// Only the first InstalledPackages child of node is read; later ones are ignored.
        /// </summary>
        private bool LoadAll(System.Xml.XmlNode node)
        {

            System.Xml.XmlNode nDoc;
            System.Xml.XmlNode packagesNode;
            bool result;
            TInstalledPackage package;
            string data;

            result = true;

            nDoc = node.FirstChild;
            if (nDoc != null)
            {
              do
              {
                if (nDoc.Name == "InstalledPackages")
                {
                    packagesNode = nDoc.FirstChild;
                    if (packagesNode == null)
                    {
                        // An empty InstalledPackages element ends the whole scan rather than
                        // moving on to a later sibling.
                        break;
                    }
                    do
                    {
                        // Entries without exactly one child node, or whose text is empty, are
                        // skipped without error.
                        if (packagesNode.ChildNodes.Count == 1)
                        {
                            data = packagesNode.ChildNodes[0].Value;
                            if (data != null && data != "")
                            {
                                package = null;
                                try
                                {
                                  // can potentially throw an error
                                  package = DeserializePackage(data);
                                  package.Manager = this;
                                  // Keyed by the deserialized location. If two entries share a
                                  // location, ignoring case as the table does, the later one wins.
                                  installedPackages[package.PackageLocation] = package;
                                }
                                catch (System.Exception)
                                {
                                  // Only non-null when deserialization succeeded and a later step
                                  // threw. The location key is then kept, with a null value in
                                  // place of the package.
                                  if (package != null)
                                  {
                                    installedPackages[package.PackageLocation] = null;
                                  }
                                }
                            }
                        }
                        packagesNode = packagesNode.NextSibling;
                    } while (packagesNode != null);
                    // Stops after the first InstalledPackages element has been handled.
                    break;
                }
                nDoc = nDoc.NextSibling;
              } while (nDoc != null);
            }

            return result;

        }
        

        /// <summary>
        /// Handler for ElreviaIDE.ServicesCreated, attached in the constructor. Initialization
        /// waits until the IDE services exist.
        /// </summary>
        private void this_CreateServices(object Sender, System.EventArgs e)
        {

            EnsureInitialized();

        }
        

        /// <summary>
        /// Attached in EnsureInitialized. Clears the DesignEditors candidates once, then passes the
        /// unloaded assembly to each package in the table.
        /// </summary>
        private void this_AssemblyUnloaded(object sender, AssemblyUnloadedEventArgs e)
        {

            TInstalledPackage p;

            DesignEditors.ClearCandidates();
            System.Collections.IEnumerator enumerator = ((System.Collections.IEnumerable)installedPackages.Values).GetEnumerator();
            while (enumerator.MoveNext())
            {
                p = enumerator.Current as TInstalledPackage;
                p.AssemblyUnloaded(e.Assembly);
            }

        }
        

        /// <summary>
        /// Fires for every assembly loaded into the domain, including ones loaded by
        /// LoadImplicitPackage. A match is found by simple name through FindInstalled, and only an
        /// enabled package is re-registered.
        /// </summary>
        private void CurrentDomain_AssemblyLoad(object sender, System.AssemblyLoadEventArgs args)
        {

            TInstalledPackage p;

            p = FindInstalled(args.LoadedAssembly);
            if (p != null)
            {
              if (p.Enabled)
              {
                p.RegisterPackage();
              }
            }

        }
        

        /// <summary>
        /// Works as mark and sweep. ResetPackageTouched clears every flag, and each registry value
        /// whose name is an assembly path marks its package touched. RemoveUntouchedPackages then
        /// drops the rest. SaveKnownPackages writes PackageLocation as the value name and
        /// PackageName as the data, which is the layout read here. For example, if the Known
        /// Assemblies key is missing, nothing is marked. Every entry LoadAll read from XML is then
        /// removed, and the state is saved.
        /// </summary>
        private void LoadKnownPackages()
        {

            System.Int32 Index;
            TInstalledPackage p;
            RegistryKey RootKey;
            bool changed;
            System.String RegPath;
            System.String[] names;
            System.String assemblyName;
            System.String assemblyEntry;
            IOTASplashScreenService splashScreen;
            IUIService uiService;
            AddInRemoveForm form;
            System.Exception innerException;
            System.String resourceName;

            splashScreen = ElreviaIDE.GetService(typeof(IOTASplashScreenService)) as IOTASplashScreenService;

            RegPath = ((IOTAService)ElreviaIDE.GetService(typeof(IOTAService))).BaseRegistryKey;
            changed = false;
            ResetPackageTouched();
            RootKey = Registry.CurrentUser.OpenSubKey(RegPath + "\\\\Known Assemblies");
            if (RootKey != null)
            {
              names = RootKey.GetValueNames();
              // A null names array counts as length zero, so the loop body never runs.
              for (Index = 0; Index <= ((names != null ? names.Length : 0) - 1); Index += 1)
              {
                assemblyName = names[Index];
                assemblyEntry = RootKey.GetValue(assemblyName) as string;
                // A value with empty data is skipped. Its package, if any, stays untouched and is
                // removed by the sweep.
                if (assemblyEntry != null && assemblyEntry != "")
                {
                    if (splashScreen != null)
                    {
                      // When the resources are missing, the format string falls back to the key
                      // wrapped in exclamation marks. Only the file-name part of the path is
                      // shown.
                      splashScreen.StatusMessage(SysUtils.Format((( (resourceName = typeof(ComponentReg).FullName) == null ) ? string.Empty : ((System.String)(typeof(ComponentReg).Assembly.GetManifestResourceStream(resourceName + ".resources") != null ? new System.Resources.ResourceManager(resourceName, typeof(ComponentReg).Assembly).GetString("Elrevia.Vcl.Design.ComponentReg:sLoadingAssembly") : "!Elrevia.Vcl.Design.ComponentReg:sLoadingAssembly!"))), new object[] { SysUtils.ExtractFileName(assemblyName) }));
                    }
                    p = null;
                    try
                    {
                      // RaiseException is false, so LoadPackage rethrows and the catch below
                      // handles the failure. An entry already in the table is returned as is.
                      p = LoadPackage(assemblyName, false);
                      if (p != null)
                      {
                        p.Touched = true;
                        // Also registers entries that LoadPackage returned from the table, since
                        // it returns those without calling RegisterPackage.
                        p.RegisterPackage();
                      }
                    }
                    catch (System.Exception E)
                    {
                      changed = true;
                      innerException = E;
                      // Reflection wraps exceptions thrown by invoked code. Unwrapping shows the
                      // real cause's message and stack trace in the dialog.
                      if (E is System.Reflection.TargetInvocationException && E.InnerException != null)
                      {
                        innerException = E.InnerException;
                      }
                      uiService = ElreviaIDE.GetService(typeof(IUIService)) as IUIService;
                      form = new AddInRemoveForm(SysUtils.Format((( (resourceName = typeof(ComponentReg).FullName) == null ) ? string.Empty : ((System.String)(typeof(ComponentReg).Assembly.GetManifestResourceStream(resourceName + ".resources") != null ? new System.Resources.ResourceManager(resourceName, typeof(ComponentReg).Assembly).GetString("Elrevia.Vcl.Design.ComponentReg:sFailedtoLoad") : "!Elrevia.Vcl.Design.ComponentReg:sFailedtoLoad!"))), new object[] { assemblyName, innerException.Message }), innerException.StackTrace);
                      // Falls back to the form's own ShowDialog when no IUIService is available.
                      if (uiService != null)
                      {
                        uiService.ShowDialog(form);
                      }
                      else
                      {
                        form.ShowDialog();
                      }
                      // LoadPackage sets nothing when it throws, so the entry it may already have
                      // stored under this name, expanded as it does, is fetched here. If none
                      // exists, the failure still counts as a change but nothing is disabled or
                      // removed.
                      if (p == null)
                      {
                        p = installedPackages[System.Environment.ExpandEnvironmentVariables(ComponentReg.a(assemblyName))] as TInstalledPackage;
                      }
                      if (p != null)
                      {
                        // Removing leaves the entry untouched, so the sweep deletes it. Keeping
                        // marks it touched but disabled, which skips it in FindComponent and
                        // CurrentDomain_AssemblyLoad.
                        if (form.RemoveEntry)
                        {
                          p.Touched = false;
                        }
                        else
                        {
                          p.Touched = true;
                          p.Enabled = false;
                        }
                      }
                    }
                }
              }
              RootKey.Close();
            }
            // RemoveUntouchedPackages is called before changed is read, so the sweep runs even
            // when a failure already set changed.
            changed = RemoveUntouchedPackages() || changed;
            if (changed)
            {
              // Rewrites both the registry list and the XML from the pruned table.
              SaveStateRoot();
            }

        }
        

        /// <summary>
        /// Deletes and recreates the Known Assemblies subkey, so names of removed packages do not
        /// linger. Then one value per package is written. Nothing is written when the base key
        /// cannot be opened for writing.
        /// </summary>
        private void SaveKnownPackages()
        {

            RegistryKey RootKey;
            RegistryKey SubKey;
            TInstalledPackage P;
            string RegPath;

            RegPath = ((IOTAService)ElreviaIDE.GetService(typeof(IOTAService))).BaseRegistryKey;
            RootKey = Registry.CurrentUser.OpenSubKey(RegPath, true);
            if (RootKey != null)
            {
              SubKey = RootKey.OpenSubKey("Known Assemblies");
              if (SubKey != null)
              {
                // The open handle is closed before the subkey is deleted.
                SubKey.Close();
                RootKey.DeleteSubKey("Known Assemblies");
              }
              SubKey = RootKey.CreateSubKey("Known Assemblies");
              if (SubKey != null)
              {
                System.Collections.IEnumerator enumerator = ((System.Collections.IEnumerable)installedPackages.Values).GetEnumerator();
                while (enumerator.MoveNext())
                {
                  P = enumerator.Current as TInstalledPackage;
                  SubKey.SetValue(P.PackageLocation, P.PackageName);
                }
                SubKey.Close();
              }
              RootKey.Close();
            }

        }
        

        /// <summary>
        /// Uses the same node name, VCLFormsComponents, that Load reads. SaveState also rewrites
        /// the registry list before the document is saved.
        /// </summary>
        private void SaveStateRoot()
        {

            System.Xml.XmlDocument document;
            IOTAPersistenceManager tempPersistenceManager;

            tempPersistenceManager = (IOTAPersistenceManager)ElreviaIDE.GetService(typeof(IOTAPersistenceManager));
            document = tempPersistenceManager.GetDocument();
            SaveState(document, "VCLFormsComponents");
            tempPersistenceManager.SaveDocument(document);
            
        }
        

        /// <summary>
        /// Mark phase of LoadKnownPackages: every entry starts untouched.
        /// </summary>
        private void ResetPackageTouched()
        {

            System.Collections.IEnumerator enumerator = ((System.Collections.IEnumerable)installedPackages.Values).GetEnumerator();
            while (enumerator.MoveNext())
            {
                ((TInstalledPackage)enumerator.Current).Touched = false;
            }

        }
        

        /// <summary>
        /// Copies the values into an array first, because removing entries from a Hashtable while
        /// enumerating it invalidates the enumerator. Returns true if at least one entry was
        /// removed.
        /// </summary>
        private bool RemoveUntouchedPackages()
        {

            int Index;
            bool result;
            TInstalledPackage[] allPackages;

            result = false;
            allPackages = new TInstalledPackage[installedPackages.Values.Count];

            installedPackages.Values.CopyTo(allPackages, 0);
            for (Index = 0; Index <= (allPackages.Length - 1); Index += 1)
            {
              if (!allPackages[Index].Touched)
              {
                if (installedPackages.Contains(allPackages[Index].PackageLocation))
                {
                  installedPackages.Remove(allPackages[Index].PackageLocation);
                  result = true;
                }
              }
            }

            return result;

        }
        

        /// <summary>
        /// The name is normalized through ComponentReg.a and has environment variables expanded.
        /// This lets a stored "%VAR%\x.dll" match the table key of the expanded path. An entry
        /// already in the table is returned without re-registering. Otherwise the assembly name is
        /// read from the file and a package is created, using the simple name for both name
        /// arguments.
        /// </summary>
        private TInstalledPackage LoadPackage(string FileName, bool RaiseException)
        {

            TInstalledPackage result;
            System.Reflection.AssemblyName tempAsmName;
            System.Exception innerException;
            IUIService uiService;

            FileName = System.Environment.ExpandEnvironmentVariables(ComponentReg.a(FileName));
            result = null;
            try
            {
              result = installedPackages[FileName] as TInstalledPackage;
              if (result != null)
              {
                return result;
              }
              tempAsmName = System.Reflection.AssemblyName.GetAssemblyName(FileName);
              result = new TInstalledPackage(this, FileName, tempAsmName.Name, tempAsmName.Name);
              // Stored before RegisterPackage runs. If registration throws with RaiseException
              // false, the entry stays in the table, and LoadKnownPackages fetches it to disable
              // or drop it.
              installedPackages[FileName] = result;
              result.RegisterPackage();
            }
            catch (System.Exception E)
            {
              // With RaiseException true, the partial entry is removed, the unwrapped error is
              // shown, and null is returned. With false, the original exception is rethrown
              // unchanged.
              result = null;
              if (RaiseException)
              {
                if (installedPackages.Contains(FileName))
                {
                  installedPackages.Remove(FileName);
                }

                innerException = E;
                if (E is System.Reflection.TargetInvocationException && E.InnerException != null)
                {
                  innerException = E.InnerException;
                }
                uiService = ElreviaIDE.GetService(typeof(IUIService)) as IUIService;
                uiService.ShowError(innerException);
              }
              else
              {
                throw;
              }
            }
            return result;

        }
        

        /// <summary>
        /// Compares PackageName with the loaded assembly's simple name, ignoring case, and returns
        /// the first hit in table order. The file location is not compared.
        /// </summary>
        private TInstalledPackage FindInstalled(System.Reflection.Assembly TargetAssembly)
        {

            System.String assemblyName;
            TInstalledPackage p;

            assemblyName = TargetAssembly.GetName().Name;

            System.Collections.IEnumerator enumerator = ((System.Collections.IEnumerable)installedPackages.Values).GetEnumerator();
            while (enumerator.MoveNext())
            {
                p = enumerator.Current as TInstalledPackage;
                if (System.String.Compare(p.PackageName, assemblyName, true) == 0)
                {
                    return p;
                }
            }
            // We found no packages to match
            return null;

        }
        

        /// <summary>
        /// Returns a snapshot array, so callers may change the table while walking it. Its order
        /// follows the Hashtable, which defines no order, so "first match" in the lookups below
        /// depends on it.
        /// </summary>
        protected internal Elrevia.Studio.ToolsAPI.IOTAPackageInformation[] get_InstalledPackages()
        {
            Elrevia.Studio.ToolsAPI.IOTAPackageInformation[] result;

            result = new Elrevia.Studio.ToolsAPI.IOTAPackageInformation[installedPackages.Count];
            installedPackages.Values.CopyTo(result, 0);
            return result;
        }
        

        /// <summary>
        /// Errors are shown to the user and yield null, because LoadPackage is called with
        /// RaiseException true. RegisterPackage is called on every non-null result. That includes a
        /// new package LoadPackage has just registered.
        /// </summary>
        protected internal Elrevia.Studio.ToolsAPI.IOTAPackageInformation GetPackageInformation(string filename)
        {
            TInstalledPackage result;
            result = LoadPackage(filename, true);
            if (result != null)
            {
              result.RegisterPackage();
            }
            return result;
        }
        

        /// <summary>
        /// This and the other explicit interface members forward to the protected internal methods
        /// of the same name.
        /// </summary>
        Elrevia.Studio.ToolsAPI.IOTAPackageInformation Elrevia.Studio.ToolsAPI.IOTAPackageInstallService.GetPackageInformation(string filename)
        {
            return this.GetPackageInformation(filename);
        }
        

        /// <summary>
        /// Joins every component's full name across all packages, disabled ones included, with ";".
        /// For example, components A.X and B.Y give "A.X;B.Y". With no components, the result is
        /// "". Because the empty check runs on the result, an empty first name is replaced by the
        /// next name rather than followed by a separator.
        /// </summary>
        protected internal string get_ComponentList()
        {

            int Index;
            int I;
            string result;
            IOTAPackageInformation[] packages;
            Elrevia.Studio.ToolsAPI.IOTAPackageComponent[] Components;

            result = "";
            packages = get_InstalledPackages();
            for (Index = 0; Index <= ((packages != null ? packages.Length : 0) - 1); Index += 1)
            {
              Components = packages[Index].Components;
              for (I = 0; I <= ((Components != null ? Components.Length : 0) - 1); I += 1)
              {
                if (result == null || result == "")
                {
                  result = Components[I].Name;
                }
                else
                {
                  result = result + ";" + Components[I].Name;
                }
              }
            }

            return result;
        }
        

        protected internal string GetPackageFromComponent(string ComponentName)
        {

            int Index;
            int I;
            string result;
            string s;
            IOTAPackageInformation[] packages;
            Elrevia.Studio.ToolsAPI.IOTAPackageComponent[] Components;

            result = "";
            packages = get_InstalledPackages();
            for (Index = 0; Index <= ((packages != null ? packages.Length : 0) - 1); Index += 1)
            {
              Components = packages[Index].Components;
              for (I = 0; I <= ((Components != null ? Components.Length : 0) - 1); I += 1)
              {
                if (RemoveNameSpace(Components[I].Name) == ComponentName && Elrevia.Delphi.Units.System.Pos(",", Components[I].Qualified) != 0)
                {
                  // Math.Min keeps the start index within the string when the comma is among the
                  // last characters.
                  s = Components[I].Qualified.Substring(System.Math.Min(Elrevia.Delphi.Units.System.Pos(",", Components[I].Qualified) + 1, Components[I].Qualified.Length));
                  // A match with only one comma is passed over, and the search continues. The
                  // result is "" if nothing qualifies.
                  if (Elrevia.Delphi.Units.System.Pos(",", s) != 0)
                  {
                    result = s.Substring(0, Elrevia.Delphi.Units.System.Pos(",", s) - 1) + ".dll";
                    return result;
                  }
                }
              }
            }

            return result;
        }
        

        string Elrevia.Studio.ToolsAPI.IOTAComponentList.GetPackageFromComponent(string ComponentName)
        {
            return this.GetPackageFromComponent(ComponentName);
        }
        

        /// <summary>
        /// Returns the Unit of the first component whose short name equals ComponentName exactly.
        /// The result is "" when none does.
        /// </summary>
        protected internal string GetUnitFromComponent(string ComponentName)
        {

            int Index;
            int I;
            string result;
            IOTAPackageInformation[] packages;
            Elrevia.Studio.ToolsAPI.IOTAPackageComponent[] Components;

            result = "";
            packages = get_InstalledPackages();
            for (Index = 0; Index <= ((packages != null ? packages.Length : 0) - 1); Index += 1)
            {
              Components = packages[Index].Components;
              for (I = 0; I <= ((Components != null ? Components.Length : 0) - 1); I += 1)
              {
                if (RemoveNameSpace(Components[I].Name) == ComponentName)
                {
                  result = Components[I].Unit;
                  return result;
                }
              }
            }

            return result;
        }
        

        string Elrevia.Studio.ToolsAPI.IOTAComponentList.GetUnitFromComponent(string ComponentName)
        {
            return this.GetUnitFromComponent(ComponentName);
        }
        

        /// <summary>
        /// Compared ignoring case. With UseNameSpace false, only the last segment of each unit name
        /// is compared, so "Elrevia.Vcl.Forms" matches "Forms". The result is the package's file
        /// location, whereas GetPackageFromComponent builds a dll name from the qualified name.
        /// </summary>
        protected internal string GetPackageFromUnitName(string UnitName, bool UseNameSpace)
        {

            int Index;
            int I;
            string result;
            IOTAPackageInformation[] packages;
            string tempUnitName;
            Elrevia.Studio.ToolsAPI.IOTAPackageComponent[] Components;

            result = "";
            packages = get_InstalledPackages();
            for (Index = 0; Index <= ((packages != null ? packages.Length : 0) - 1); Index += 1)
            {
              Components = packages[Index].Components;
              for (I = 0; I <= ((Components != null ? Components.Length : 0) - 1); I += 1)
              {
                if (UseNameSpace)
                {
                  tempUnitName = Components[I].Unit;
                }
                else
                {
                  tempUnitName = RemoveNameSpace(Components[I].Unit);
                }
                if (SysUtils.SameText(tempUnitName, UnitName))
                {
                  result = packages[Index].PackageLocation;
                  return result;
                }
              }
            }

            return result;
        }
        

        string Elrevia.Studio.ToolsAPI.IOTAComponentList.GetPackageFromUnitName(string UnitName, bool UseNameSpace)
        {
            return this.GetPackageFromUnitName(UnitName, UseNameSpace);
        }
        

        /// <summary>
        /// Does not stop at the first match: every component with this short name, in every
        /// package, adds its references to Project.
        /// </summary>
        protected internal void AddReferencesToProject(Elrevia.Studio.ToolsAPI.IOTAProject Project, string ComponentName)
        {

            int Index;
            int I;
            string tempComponentName;
            IOTAPackageInformation[] packages;
            Elrevia.Studio.ToolsAPI.IOTAPackageComponent[] Components;

            packages = get_InstalledPackages();
            for (Index = 0; Index <= ((packages != null ? packages.Length : 0) - 1); Index += 1)
            {
              Components = packages[Index].Components;
              for (I = 0; I <= ((Components != null ? Components.Length : 0) - 1); I += 1)
              {
                tempComponentName = RemoveNameSpace(Components[I].Name);
                if (tempComponentName == ComponentName)
                {
                  Components[I].AddReferencesToProject(Project);
                }
              }
            }

        }
        

        void Elrevia.Studio.ToolsAPI.IOTAComponentList.AddReferencesToProject(Elrevia.Studio.ToolsAPI.IOTAProject Project, string ComponentName)
        {
            this.AddReferencesToProject(Project, ComponentName);
        }
        

        /// <summary>
        /// Acts only when the table holds a non-null entry for the location. The entry is removed
        /// first and then unregistered.
        /// </summary>
        protected internal void RemovePackageInformation(Elrevia.Studio.ToolsAPI.IOTAPackageInformation info)
        {
            if (installedPackages[info.PackageLocation] != null)
            {
              installedPackages.Remove(info.PackageLocation);
              (info as TInstalledPackage).UnRegisterPackage();
            }
        }
        

        void Elrevia.Studio.ToolsAPI.IOTAPackageInstallService.RemovePackageInformation(Elrevia.Studio.ToolsAPI.IOTAPackageInformation info)
        {
            this.RemovePackageInformation(info);
        }
        

        /// <summary>
        /// Writes both the registry list and the XML document through SaveStateRoot.
        /// </summary>
        protected internal void Save()
        {
            SaveStateRoot();
        }
        

        void Elrevia.Studio.ToolsAPI.IOTAPackageInstallService.Save()
        {
            this.Save();
        }
        

        /// <summary>
        /// OnBeginUpdate and OnEndUpdate bracket the reload, and the finally block makes sure
        /// OnEndUpdate runs even if loading throws. Every current package is unregistered before
        /// the table is cleared. Without a persistence manager, the table stays empty and the
        /// registry is not read.
        /// </summary>
        protected internal void Load()
        {

            TInstalledPackage package;
            System.Collections.IEnumerator enumerator;
            IOTAPaletteServices paletteServices;
            IOTAPersistenceManager persistenceManager;

            paletteServices = (IOTAPaletteServices)ElreviaIDE.GetService(typeof(IOTAPaletteServices));
            if (paletteServices != null)
            {
              paletteServices.OnBeginUpdate();
            }
            try
            {
              if (installedPackages.Count > 0)
              {
                enumerator = ((System.Collections.IEnumerable)installedPackages.Values).GetEnumerator();
                while (enumerator.MoveNext())
                {
                  package = enumerator.Current as TInstalledPackage;
                  package.UnRegisterPackage();
                }
                installedPackages.Clear();
              }
              persistenceManager = (IOTAPersistenceManager)ElreviaIDE.GetService(typeof(IOTAPersistenceManager));
              if (persistenceManager != null)
              {
                LoadState(persistenceManager.GetDocument(), "VCLFormsComponents");
              }
            }
            finally
            {
              if (paletteServices != null)
              {
                paletteServices.OnEndUpdate();
              }
            }
        }
        

        void Elrevia.Studio.ToolsAPI.IOTAPackageInstallService.Load()
        {
            this.Load();
        }
        

        /// <summary>
        /// Loads the assembly by full name and keys it by the local path of its code base. Nothing
        /// is added when that file does not exist or already has an entry.
        /// </summary>
        protected internal void LoadImplicitPackage(System.Reflection.AssemblyName Name)
        {

            TInstalledPackage package;
            System.Reflection.Assembly Asm;
            string codeBase;
            TPackageAttribute packageAttr;

            // Loading raises the domain's AssemblyLoad event, so CurrentDomain_AssemblyLoad may
            // register an existing entry with the same simple name.
            Asm = System.Reflection.Assembly.Load(Name.FullName);
            if (Asm != null)
            {
              Name = Asm.GetName();
              if (Name.EscapedCodeBase != null && Name.EscapedCodeBase != "")
              {
                codeBase = (new System.Uri(Name.EscapedCodeBase)).LocalPath;
                if (SysUtils.FileExists(codeBase))
                {
                  package = installedPackages[codeBase] as TInstalledPackage;
                  if (package == null)
                  {
                    try
                    {
                      packageAttr = ComponentReg.GetPackageAttribute(Asm);
                      // An assembly without the package attribute, or with the bit of value 4 set
                      // in its Flags, is not added.
                      if (packageAttr == null || ((System.Int32)(packageAttr.Flags) & 4) != 0)
                      {
                        return;
                      }
                      package = new TInstalledPackage(this, codeBase, Name.Name, Name.Name);
                      installedPackages[codeBase] = package;
                      package.RegisterPackage();
                    }
                    catch (System.Exception)
                    {
                      // Hashtable.Remove ignores a missing key, so this is harmless when the
                      // failure came before the entry was stored.
                      installedPackages.Remove(codeBase);
                      if (package != null)
                      {
                        package.UnRegisterPackage();
                      }
                    }
                  }
                }
              }
            }
 
        }
        

        /// <summary>
        /// The table hashes and compares keys ignoring case, so paths differing only in case share
        /// one entry. The instance is published through ComponentReg.apr, and both event handlers
        /// are attached here.
        /// </summary>
        public TComponentManager() : base()
        {

            installedPackages = new System.Collections.Hashtable(System.Collections.CaseInsensitiveHashCodeProvider.Default, System.Collections.CaseInsensitiveComparer.Default);
            ComponentReg.apr = this;
            ElreviaIDE.ServicesCreated += new System.EventHandler(this_CreateServices);
            System.AppDomain.CurrentDomain.AssemblyLoad += new System.AssemblyLoadEventHandler(CurrentDomain_AssemblyLoad);

        }
        

        /// <summary>
        /// XML entries are read first and the registry pass runs second, so the registry decides
        /// which entries survive. An XML entry whose location is not a registry value name is
        /// removed. Always returns true.
        /// </summary>
        public bool LoadState(System.Xml.XmlDocument Document, string NodeName)
        {

            System.Xml.XmlNode rootNode;
            bool result;

            result = true;
            rootNode = FindNode(Document, NodeName);
            if (rootNode != null)
            {
              LoadAll(rootNode);
            }
            LoadKnownPackages();

            return result;
        }
        

        /// <summary>
        /// The registry list is written before the XML. The node is created under the document
        /// element if missing, and RemoveAll clears its children and attributes before SaveAll
        /// refills it.
        /// </summary>
        public void SaveState(System.Xml.XmlDocument Document, string NodeName)
        {

            System.Xml.XmlNode rootNode;

            SaveKnownPackages();
            rootNode = FindNode(Document, NodeName);
            if (rootNode == null)
            {
              rootNode = Document.CreateElement(NodeName);
              Document.DocumentElement.AppendChild(rootNode);
            }
            rootNode.RemoveAll();
            SaveAll(rootNode);

        }
        

        /// <summary>
        /// Routes the class to RegisteringPackage. When that is null, the class is not recorded.
        /// Debug.Assert reports this only in builds with DEBUG defined.
        /// </summary>
        public void AddClass([Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))] Elrevia.Delphi.ClassReference AClassRef, [System.Runtime.InteropServices.In] string APage)
        {

            TInstalledPackage package;

            package = RegisteringPackage;
            if (package != null)
            {
              package.AddClass(AClassRef, APage);
            }
            else
            {
              System.Diagnostics.Debug.Assert(false, "RegisteringPackage should have been set before AddClass was called. Component not registered.");
            }

        }
        

        /// <summary>
        /// AddClass sends every class to whichever package this holds at the time of the call.
        /// </summary>
        [System.ComponentModel.BrowsableAttribute(false)]
        public TInstalledPackage RegisteringPackage
        {
            get
            {
              return registeringPackage;
            }

            set
            {
                registeringPackage = value;
            }
        }
        

        /// <summary>
        /// Asks only enabled packages, and returns the first non-null class reference in table
        /// order, or null.
        /// </summary>
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference FindComponent([System.Runtime.InteropServices.In] string ClassName)
        {

            TInstalledPackage p;
            System.Collections.IEnumerator enumerator;
            Elrevia.Delphi.ClassReference result;

            enumerator = ((System.Collections.IEnumerable)installedPackages.Values).GetEnumerator();
            while (enumerator.MoveNext())
            {
              p = enumerator.Current as TInstalledPackage;
              if (p.Enabled)
              {
                 result = p.FindComponent(ClassName);
                 if (result != null)
                 {
                   return result;
                 }
              }
            }
            return null;
        }
        

        /// <summary>
        /// Delegates to TObjectHelper, as ClassType, FieldAddress, Dispatch and the static
        /// class-reference helpers below do.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free((object)this);
        }
        

        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public Elrevia.Delphi.ClassReference ClassType()
        {
            return TObjectHelper.ClassType((object)this);
        }
        

        /// <summary>
        /// Returns the text after the last dot, using ExtractFileExt, so "Elrevia.Vcl.TButton"
        /// gives ".TButton" and then "TButton". A name without a dot is returned unchanged.
        /// </summary>
        private static string RemoveNameSpace([System.Runtime.InteropServices.In] string Name)
        {
            string result;

            if (Elrevia.Delphi.Units.System.Pos(".", Name) == 0)
            {
              result = Name;
            }
            else
            {
              result = SysUtils.ExtractFileExt(Name);
              result = result.Length > 0 ? result.Substring(1) : result;
            }
            return result;
        }
        

        [System.CLSCompliantAttribute(false)]
        [System.Runtime.InteropServices.ComVisibleAttribute(false)]
        public partial class ComponentManagerMeta: Elrevia.Delphi.ClassReference
        {

            public ComponentManagerMeta() : base()
            {

                // Binds this class reference to the TComponentManager type.
                FInstanceTypeHandle = typeof(TComponentManager).TypeHandle;

            }

            static ComponentManagerMeta()
            {

                // Runs once, when the class is first used, creating the shared class reference.
                SharedInstance = new TComponentManager.ComponentManagerMeta();

            }

            /// <summary>
            /// Each call runs the constructor, which re-points ComponentReg.apr to the new instance
            /// and attaches its event handlers again.
            /// </summary>
            public virtual object CreateInstance()
            {
                object result;
                result = new TComponentManager();
                return result;
            }
        }
        

        /// <summary>
        /// Each static helper casts Self to the base class reference and delegates to
        /// TObjectHelper.
        /// </summary>
        [Elrevia.Delphi.TMethodAttribute(4)]
        public static string ClassName(TComponentManager.ComponentManagerMeta Self)
        {
            return TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
        }
        

        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool ClassNameIs(TComponentManager.ComponentManagerMeta Self, [System.Runtime.InteropServices.In] string Name)
        {
            return TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
        }
        

        [Elrevia.Delphi.TMethodAttribute(4)]
        [return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
        public static Elrevia.Delphi.ClassReference ClassParent(TComponentManager.ComponentManagerMeta Self)
        {
            return TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
        }
        

        [Elrevia.Delphi.TMethodAttribute(4)]
        public static System.Type ClassInfo(TComponentManager.ComponentManagerMeta Self)
        {
            return TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
        }
        

        [Elrevia.Delphi.TMethodAttribute(4)]
        public static bool InheritsFrom(TComponentManager.ComponentManagerMeta Self, Elrevia.Delphi.ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
        }
        

        [Elrevia.Delphi.TMethodAttribute(4)]
        public static System.Reflection.MemberInfo MethodAddress(TComponentManager.ComponentManagerMeta Self, [System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
        }
        

        [Elrevia.Delphi.TMethodAttribute(4)]
        public static string MethodName(TComponentManager.ComponentManagerMeta Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
        }
        

        public object FieldAddress([System.Runtime.InteropServices.In] string AName)
        {
            return TObjectHelper.FieldAddress((object)this, AName);
        }
        

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch((object)this, ref Message);
        }
    }
}
