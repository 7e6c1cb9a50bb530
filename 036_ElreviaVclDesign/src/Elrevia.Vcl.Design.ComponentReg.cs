/*
 * Keeps the IDE's table of installed design-time component packages, keyed by file location
 * without regard to case, and moves it between memory, the persisted XML document and a "Known
 * Assemblies" registry list. Loading reads the XML state first and then the registry list, marking
 * each package it loads, registering it and sweeping away packages that were not marked. Saving
 * writes the registry list and then one base64 entry per package into the XML node. Lookups such
 * as component, unit or package name scan every installed package's components. Load and unload
 * events from the app domain and the IDE re-register or notify the matching packages.
 */
#define DEBUG

namespace Elrevia.Vcl.Design {
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Design.Units;
using Microsoft.Win32;

using System.Collections;     // Hashtable, IEnumerator;
using System.IO;              // MemoryStream;
using System.Reflection;      // MemberInfo, Assembly, AssemblyName;
using System.Runtime.CompilerServices;  // RuntimeHelpers;
using System.Runtime.InteropServices;   // ComVisible;
using System.Windows.Forms.Design; // IUIService;
using System.Xml;   // XmlNode;
using Elrevia.Studio.ToolsAPI;  // IOTASplashScreenService, etc.;
using Elrevia.Studio.Host;

[TUnitName("Elrevia.Vcl.Design.ComponentReg")]
public partial class TComponentManager : IOTAPackageInstallService, IOTAComponentList, IInternalUnitList
{
    /// <summary>
    /// Runs only once, and only after the designer reports it is initialized; until then it does
    /// nothing and can be called again, as OnServicesCreated does. The flag is set before Load, so
    /// a nested call made during loading returns at once.
    /// </summary>
    internal void Initialize()
    {
        if (!FInitialized && Elrevia.Vcl.Design.Units.Interop.DesignerInitialized)
        {
            FInitialized = true;
            Load(); // load installed components
            // The service is published only after Load has filled the package table.
            ElreviaIDE.AddService(typeof(IOTAPackageInstallService), this);
            ((IOTAAssemblyUnloadedService)ElreviaIDE.GetService(typeof(IOTAAssemblyUnloadedService))).AssemblyUnloaded += OnAssemblyUnloaded;
        }
    }

    /// <summary>
    /// Searches only the direct children of the document element and returns the first whose name
    /// matches exactly, with case. Returns null when there is no root element or no match.
    /// </summary>
    private XmlNode FindNode(XmlDocument Document, string NodeName)
    {
        XmlNode Node, Result;
        if (Document.DocumentElement != null)
        {
            Node = Document.DocumentElement.FirstChild;
            if (Node != null) 
                do 
                {
                    if (Node.Name == NodeName)
                    {
                        Result = Node;
                        return Result;
                    }
                    Node = Node.NextSibling;
                } while (Node != null);
        }
        Result = null;
        return Result;
    }

    /// <summary>
    /// Decodes base64 and deserializes with ComponentReg's formatter. It then calls
    /// FixupRegClassChildren on the result. Bad base64 or stream data throws to the caller;
    /// Load(XmlNode) catches this.
    /// </summary>
    private TInstalledPackage DeserializeInstalledPackage(/* [In] */ string SerializedData)
    {
        TInstalledPackage Result;
        byte[] BinaryData = System.Convert.FromBase64String(SerializedData);
        Result = ComponentReg.Formatter().Deserialize(new MemoryStream(BinaryData)) as TInstalledPackage;
        Result.FixupRegClassChildren();
        return Result;
    }

    /// <summary>
    /// Always adds an InstalledPackages element, even when the table is empty. Each package becomes
    /// one InstalledPackage element whose only child is a text node holding p.Serialize(). Entries
    /// come out in Hashtable order, which is unspecified.
    /// </summary>
    private void Save(XmlNode Node)
    {
        XmlNode PackageListNode, PackageNode;
        TInstalledPackage p;
        PackageListNode = Node.OwnerDocument.CreateElement("InstalledPackages");
        Node.AppendChild(PackageListNode);
        if (FInstalledPackages.Count > 0)
        {
            IEnumerator PackageEnumerator = FInstalledPackages.Values.GetEnumerator();
            while (PackageEnumerator.MoveNext())
            {
                p = PackageEnumerator.Current as TInstalledPackage;
                PackageNode = Node.OwnerDocument.CreateElement("InstalledPackage");
                PackageListNode.AppendChild(PackageNode);
                PackageNode.AppendChild(Node.OwnerDocument.CreateTextNode(p.Serialize()));
            }
        }
    }

    /// <summary>
    /// Always returns true. Only the first InstalledPackages child is read. An entry is used only
    /// when it has exactly one child node with a non-empty value, which is the text node that Save
    /// writes.
    /// </summary>
    private bool Load(XmlNode Node)
    {
        bool Result = true;
        XmlNode PackageListNode, PackageNode;
        TInstalledPackage p;
        PackageListNode = Node.FirstChild;
        if (PackageListNode != null)
        {
            do
            {
                if (PackageListNode.Name == "InstalledPackages")
                {
                    PackageNode = PackageListNode.FirstChild;
                    if (PackageNode != null)
                    {
                        do
                        {
                            if (PackageNode.ChildNodes.Count == 1)
                            {
                                string ser = PackageNode.ChildNodes[0].Value;
                                if ((ser != null) && (ser != ""))
                                {
                                    p = null;
                                    try
                                    {
                                        p = DeserializeInstalledPackage(ser);
                                        p.Manager = this;
                                        // Keyed by the deserialized location, so a later entry
                                        // with the same location, in any case, replaces an earlier
                                        // one.
                                        FInstalledPackages[p.PackageLocation] = p;
                                    }
                                    catch (System.Exception)
                                    {
                                        // p is non-null only when the failure came after
                                        // deserialization succeeded. The location then stays in
                                        // the table with a null value. A failure inside
                                        // deserialization leaves p null, and the entry is skipped.
                                        if (p != null)
                                            FInstalledPackages[p.PackageLocation] = null;
                                    }
                                }
                            }
                            PackageNode = PackageNode.NextSibling;
                        } while (PackageNode != null);
                    }
                    break;
                }
                PackageListNode = PackageListNode.NextSibling;
            } while (PackageListNode != null);
        }
        return Result;
    }

    /// <summary>
    /// Subscribed in the constructor, so Initialize gets another chance once the IDE services
    /// exist.
    /// </summary>
    private void OnServicesCreated(object Sender, System.EventArgs Args)
    {
        Initialize();
    }

    /// <summary>
    /// Clears the DesignEditors candidates first, then passes the unloaded assembly to every
    /// installed package.
    /// </summary>
    private void OnAssemblyUnloaded(object Sender, AssemblyUnloadedEventArgs Args)
    {
        Elrevia.Vcl.Design.Units.DesignEditors.ClearCandidates();
        TInstalledPackage p;
        IEnumerator PackageEnumerator = FInstalledPackages.Values.GetEnumerator();
        while (PackageEnumerator.MoveNext())
        {
            p = PackageEnumerator.Current as TInstalledPackage;
            p.AssemblyUnloaded(Args.Assembly);
        }
    }

    /// <summary>
    /// Fires for every assembly loaded into the domain. It registers only a package already in the
    /// table whose name matches the assembly's simple name, and only if that package is enabled.
    /// </summary>
    private void OnAssemblyLoaded(object Sender, System.AssemblyLoadEventArgs Args)
    {
        TInstalledPackage P = GetPackageFromAssembly(Args.LoadedAssembly);
        if ((P != null) && (P.Enabled))
            P.RegisterPackage();
    }

    /// <summary>
    /// Works as mark and sweep: every package is unmarked, each listed assembly that loads is
    /// marked, and unmarked packages are then removed. LoadingFromRegistry reports true for the
    /// whole run and is reset in the finally block, even on failure.
    /// </summary>
    private void LoadInstalledAssemblies()
    {
        FLoadingFromRegistry = true;
        try
        {
            TInstalledPackage p;
            int I;
            RegistryKey KnownAssemblies;
            bool Dirty;
            int Count;
            string RegKey;
            string[] Assemblies;
            string s, v;
            IUIService UIService;
            AddInRemoveForm Dialog;
            string Msg;
            IOTASplashScreenService SplashScreenService;
            IOTATimerServices TimerService;
            int T = 0, StartUp;
            SplashScreenService = ElreviaIDE.GetService(typeof(IOTASplashScreenService)) as IOTASplashScreenService;
            TimerService = ElreviaIDE.GetService(typeof(IOTATimerServices)) as IOTATimerServices;
            StartUp = TimerService.StartTimer("Design Assembly Load", "Startup");
            RegKey = ((IOTAService)ElreviaIDE.GetService(typeof(IOTAService))).BaseRegistryKey;
            Dirty = false;
            // set the touch flag to false for all installed packages
            UnTouchPackages();
            // read the configuration from the registry
            KnownAssemblies = Registry.CurrentUser.OpenSubKey(RegKey + "\\\\Known Assemblies");
            if (KnownAssemblies != null)
            {
                Assemblies = KnownAssemblies.GetValueNames();
                // Count is the last index. With no value names it is -1, so the loop does not run.
                Count = (Assemblies != null ? Assemblies.Length : 0) - 1;
                for (I = 0; I <= Count; ++I ) // Iterate
                {
                    s = Assemblies[I];
                    v = KnownAssemblies.GetValue(s) as string;
                    // The value name is the assembly path and the data is the package name.
                    // Entries whose data is empty or starts with '_' are skipped, and
                    // DeleteKeyValues also leaves them in place.
                    if ((v != null) && (v != "") && (v[0] != '_')) 
                    {
                        if (SplashScreenService != null)
                            SplashScreenService.StatusMessage(SysUtils.Format(ResourceStrings.sLoadingAssembly, new object[] { SysUtils.ExtractFileName(s) }));
                        p = null;
                        try
                        {
                            T = TimerService.StartTimer(SysUtils.ExtractFileName(s), "Design Assembly Load");
                            // Passing false makes LoadPackage rethrow, so a failure reaches the
                            // dialog below. An assembly already in the table from the XML state is
                            // returned as is, then marked and registered here.
                            p = LoadPackage(s, false);
                            if (p != null)
                            {
                                p.Touched = true;
                                p.RegisterPackage();
                            }
                        }
                        catch (ESilentPackageLoadException)
                        {
                            // currently the designer doesn't handle ESilentPackageLoadException
                            // intelligently, so we'll swallow it here for now... 
                        }
                        catch (System.Exception E)
                        {
                            // Any reported failure forces a save at the end.
                            Dirty = true;
                            UIService = ElreviaIDE.GetService(typeof(IUIService)) as IUIService;
                            Msg = ExceptionForm.CollateExceptionMessages(E);
                            Msg = SysUtils.Format(ResourceStrings.sFailedtoLoad, new object[] { s, Msg });
                            Dialog = new AddInRemoveForm(Msg, E.StackTrace);
                            if (UIService != null)
                                UIService.ShowDialog(Dialog);
                            else
                                Dialog.ShowDialog();
                            // When LoadPackage threw, p is still null. The lookup uses the same
                            // expanded key that LoadPackage uses. LoadPackage leaves an entry it
                            // added in the table when it rethrows, so that entry can be found
                            // here.
                            if (p == null)
                                p = FInstalledPackages[System.Environment.ExpandEnvironmentVariables(ComponentReg.ConvertEnvVars(s))] as TInstalledPackage;
                            if (p != null)
                            {
                                // If the user chooses removal, the package stays unmarked and
                                // RemoveUntouchedPackages drops it. Otherwise it is kept but
                                // disabled, so FindComponent and OnAssemblyLoaded skip it.
                                if (Dialog.RemoveEntry)
                                    p.Touched = false;
                                else
                                {
                                    p.Touched = true;
                                    p.Enabled = false;
                                }
                            }
                        }
                        // Runs after the silent exception is swallowed, as well as after success
                        // or a reported failure.
                        TimerService.StopTimer(T);
                    }
                }
                KnownAssemblies.Close();
            }
            // if we had trouble name any missing packages then save the registry
            Dirty = RemoveUntouchedPackages() | Dirty;
            if (Dirty)
                SaveState();
            TimerService.StopTimer(StartUp);
        }
        finally
        {
            FLoadingFromRegistry = false;
        }
    }

    /// <summary>
    /// Does nothing if the base key cannot be opened for writing. Otherwise it clears the old list,
    /// keeping '_' entries, or creates the subkey, then writes one value per package.
    /// </summary>
    private void SaveInstalledAssemblies()
    {
        RegistryKey KnownAssemblies = null;
        TInstalledPackage p;
        RegistryKey Root;
        string Fname;
        string RegKey, RootDir;
        IOTAService apiService = (IOTAService)ElreviaIDE.GetService(typeof(IOTAService));
        RegKey = apiService.BaseRegistryKey;
        RootDir = apiService.RootDirectory;
        Root = Registry.CurrentUser.OpenSubKey(RegKey, true);
        if (Root != null)
        {
            KnownAssemblies = Root.OpenSubKey("Known Assemblies", true);
            if (KnownAssemblies != null)
                DeleteKeyValues(KnownAssemblies);
            else
                KnownAssemblies = Root.CreateSubKey("Known Assemblies");
            if (KnownAssemblies != null)
            {
                IEnumerator InstallEnumerator = FInstalledPackages.Values.GetEnumerator();
                while (InstallEnumerator.MoveNext())
                {
                    p = InstallEnumerator.Current as TInstalledPackage;
                    // The value name is the location with the root directory turned into "$(QUAVABEX)",
                    // matched without regard to case. With root "C:\R", the location
                    // "C:\r\bin\X.dll" gives "$(QUAVABEX)\bin\X.dll". The value data is the package
                    // name.
                    Fname = SysUtils.StringReplace(p.PackageLocation, RootDir, "$(QUAVABEX)", TReplaceFlags.rfReplaceAll | TReplaceFlags.rfIgnoreCase);
                    KnownAssemblies.SetValue(Fname, p.PackageName);
                }
                KnownAssemblies.Close();
            }
            Root.Close();
        }
    }

    /// <summary>
    /// Writes both the registry list and the "VCLFormsComponents" XML node through
    /// SaveState(Document, NodeName), then saves the document.
    /// </summary>
    private void SaveState()
    {
        XmlDocument Document;
        IOTAPersistenceManager pm = (IOTAPersistenceManager)ElreviaIDE.GetService(typeof(IOTAPersistenceManager));
        Document = pm.GetDocument();
        SaveState(Document, "VCLFormsComponents");
        pm.SaveDocument(Document);
    }

    private void UnTouchPackages()
    {
        IEnumerator PackageEnumerator = FInstalledPackages.Values.GetEnumerator();
        while (PackageEnumerator.MoveNext())
            (PackageEnumerator.Current as TInstalledPackage).Touched = false;
    }

    /// <summary>
    /// The values are copied to an array first because removing from a Hashtable while enumerating
    /// it would invalidate the enumerator. Returns true if at least one package was removed.
    /// </summary>
    private bool RemoveUntouchedPackages()
    {
        int I;
        bool Result = false;
        TInstalledPackage[] pa = new TInstalledPackage[FInstalledPackages.Values.Count];
        FInstalledPackages.Values.CopyTo(pa, 0);
        for (I = 0; I <= pa.Length - 1; ++I )    // Iterate
        {
            if ((!pa[I].Touched) && (FInstalledPackages.Contains(pa[I].PackageLocation)))
            {
                FInstalledPackages.Remove(pa[I].PackageLocation);
                Result = true;
            }
        }
        return Result;
    }

    /// <summary>
    /// The filename is normalized first by ConvertEnvVars and then by ExpandEnvironmentVariables.
    /// That result is the table key. An existing entry is returned without registering it again.
    /// </summary>
    private TInstalledPackage LoadPackage(string Filename, bool HandleExceptions)
    {
        Filename = System.Environment.ExpandEnvironmentVariables(ComponentReg.ConvertEnvVars(Filename));
        TInstalledPackage Result = null;
        try
        {
            Result = FInstalledPackages[Filename] as TInstalledPackage;
            if (Result == null)
            {
                // Throws for a missing file or a file that is not an assembly. The package is
                // added to the table before it registers, so components registered during
                // RegisterPackage find it there.
                AssemblyName AssemblyName = AssemblyName.GetAssemblyName(Filename);
                Result = new TInstalledPackage(this, Filename, AssemblyName.Name, AssemblyName.Name);
                FInstalledPackages[Filename] = Result;
                Result.RegisterPackage();
            }
        }
        catch (ESilentPackageLoadException)
        {
            // currently the designer doesn't handle ESilentPackageLoadException
            // intelligently, so we'll swallow it here for now... 
        }
        catch (System.Exception E)
        {
            Result = null;
            // When HandleExceptions is true, the entry is removed, the error is shown and null is
            // returned. When it is false, the exception is rethrown and any entry added above
            // stays in the table. A swallowed ESilentPackageLoadException thrown from
            // RegisterPackage instead returns the new package and leaves it in the table.
            if (HandleExceptions)
            {
                if (FInstalledPackages.Contains(Filename))
                    FInstalledPackages.Remove(Filename);
                IUIService UIService = ElreviaIDE.GetService(typeof(IUIService)) as IUIService;
                UIService.ShowError(E);
            }
            else
                throw;
        }
        return Result;
    }

    /// <summary>
    /// Returns the first package whose PackageName equals the assembly's simple name, ignoring
    /// case, or null.
    /// </summary>
    private TInstalledPackage GetPackageFromAssembly(Assembly AAssembly)
    {
        TInstalledPackage P;
        string Name;
        IEnumerator PackageEnumerator;
        Name = AAssembly.GetName().Name;
        PackageEnumerator = FInstalledPackages.Values.GetEnumerator();
        while (PackageEnumerator.MoveNext())
        {
            P = PackageEnumerator.Current as TInstalledPackage;
            if (string.Compare(P.PackageName, Name, true) == 0)
                return P;
        }
        return null;
    }

    /// <summary>
    /// Returns a new array of the table's values in Hashtable order. Changing the array does not
    /// change the table.
    /// </summary>
    protected internal IOTAPackageInformation[] get_InstalledPackages()
    {
        IOTAPackageInformation[] Result = new IOTAPackageInformation[FInstalledPackages.Count];
        FInstalledPackages.Values.CopyTo(Result, 0);
        return Result;
    }

    /// <summary>
    /// Errors are shown rather than thrown, and null is returned. A package that is found gets
    /// RegisterPackage again here, even if it was already installed.
    /// </summary>
    protected internal IOTAPackageInformation GetPackageInformation(string filename)
    {
        IOTAPackageInformation Result;
        TInstalledPackage P0;
        P0 = LoadPackage(filename, true);
        if (P0 != null)
            P0.RegisterPackage();
        Result = P0;
        return Result;
    }
    IOTAPackageInformation IOTAPackageInstallService.GetPackageInformation(string filename)
    {
        return GetPackageInformation(filename);
    }

    /// <summary>
    /// Acts only when the table holds a non-null entry at the package's location. It drops the
    /// package's non-empty unit names from the unit list, removes the entry, then unregisters.
    /// </summary>
    protected internal void RemovePackageInformation(IOTAPackageInformation info)
    {
        int I;
        if (FInstalledPackages[info.PackageLocation] != null)
        {
            IOTAPackageComponent[] Components = info.Components;
            for (I = 0; I <= (Components != null ? Components.Length : 0) - 1; ++I ) // Iterate
                if ((Components[I].Unit != null) && (Components[I].Unit != ""))
                    FPackageUnitList.Remove(Components[I].Unit);
            FInstalledPackages.Remove(info.PackageLocation);
            (info as TInstalledPackage).UnRegisterPackage();
        }
    }
    void IOTAPackageInstallService.RemovePackageInformation(IOTAPackageInformation info)
    {
        RemovePackageInformation(info);
    }

    protected internal void Save()
    {
        SaveState();
    }
    void IOTAPackageInstallService.Save()
    {
        Save();
    }

    /// <summary>
    /// Palette updates are bracketed so the palette is told once about the whole reload; the
    /// finally block closes the bracket even on failure. Every current package is unregistered and
    /// the table is cleared before the saved state is read again.
    /// </summary>
    protected internal void Load()
    {
        TInstalledPackage p;
        IOTAPaletteServices pf = (IOTAPaletteServices)ElreviaIDE.GetService(typeof(IOTAPaletteServices));
        if (pf != null)
            pf.OnBeginUpdate();
        try
        {
            IOTAPersistenceManager ps;
            if (FInstalledPackages.Count > 0)
            {
                IEnumerator PackageEnumerator = FInstalledPackages.Values.GetEnumerator();
                while (PackageEnumerator.MoveNext())
                {
                    p = PackageEnumerator.Current as TInstalledPackage;
                    p.UnRegisterPackage();
                }
                FInstalledPackages.Clear();
            }
            ps = (IOTAPersistenceManager)ElreviaIDE.GetService(typeof(IOTAPersistenceManager));
            if (ps != null)
                LoadState(ps.GetDocument(), "VCLFormsComponents");
        }
        finally
        {
            if (pf != null)
                pf.OnEndUpdate();
        }
    }
    void IOTAPackageInstallService.Load()
    {
        Load();
    }

    /// <summary>
    /// Case-insensitive lookup in the unit table. It gives null when the unit is missing or its
    /// value is not a string.
    /// </summary>
    protected internal string GetPackageFromUnit(string unitName)
    {
        string Result = FPackageUnitList[unitName] as string;
        return Result;
    }
    string IOTAPackageInstallService.GetPackageFromUnit(string unitName)
    {
        return GetPackageFromUnit(unitName);
    }

    /// <summary>
    /// Joins every component name of every package with ';'. For example, components A and B in one
    /// package and C in another give "A;B;C", in Hashtable order. It gives "" when there are none.
    /// </summary>
    protected internal string get_ComponentList()
    {
        int I, J;
        string Result = "";
        IOTAPackageComponent[] Components;
        IOTAPackageInformation[] list = get_InstalledPackages();
        for (I = 0; I <= (list != null ? list.Length : 0) - 1; ++I ) // Iterate
        {
            Components = list[I].Components;
            for (J = 0; J <= (Components != null ? Components.Length : 0) - 1; ++J ) // Iterate
            {
                if (string.IsNullOrEmpty(Result))
                    Result = Components[J].Name;
                else
                    Result = Result + ";" + Components[J].Name;
            }
        }
        return Result;
    }

    /// <summary>
    /// Matches on the segment after the last dot of the component name, with case. It reads the
    /// assembly name from Qualified, the part between its first and second commas. Pos returns 0
    /// when the text is absent.
    /// </summary>
    protected internal string GetPackageFromComponent(string ComponentName)
    {
        int I, J;
        string Result = "";
        IOTAPackageComponent[] Components;
        IOTAPackageInformation[] mylist = get_InstalledPackages();
        for (I = 0; I <= (mylist != null ? mylist.Length : 0) - 1; ++I ) // Iterate
        {
            Components = mylist[I].Components;
            for (J = 0; J <= (Components != null ? Components.Length : 0) - 1; ++J ) // Iterate
            {
                string Qualified = Components[J].Qualified;
                if ((GetUnitName(Components[J].Name) == ComponentName) && (Elrevia.Delphi.Units.System.Pos(",", Qualified) != 0))
                {
                    int CommaPos = Elrevia.Delphi.Units.System.Pos(",", Qualified);
                    // Counting Pos from 1, CommaPos + 1 skips the comma and the character after
                    // it. For example, "X.TFoo, FooPkg, Version=1" has Pos 7, and Substring(8)
                    // gives "FooPkg, Version=1".
                    string n = (CommaPos + 1 <= Qualified.Length) ? Qualified.Substring(CommaPos + 1) : "";
                    if (Elrevia.Delphi.Units.System.Pos(",", n) != 0)
                    {
                        // Continuing the example, the next comma is at Pos 7, so Substring(0, 6)
                        // plus ".dll" gives "FooPkg.dll". Without a second comma, the search goes
                        // on.
                        Result = n.Substring(0, Elrevia.Delphi.Units.System.Pos(",", n) - 1) + ".dll";
                        return Result;
                    }
                }
            }
        }
        return Result;
    }
    string IOTAComponentList.GetPackageFromComponent(string ComponentName)
    {
        return GetPackageFromComponent(ComponentName);
    }

    /// <summary>
    /// Returns the Unit of the first component whose last name segment equals ComponentName, with
    /// case, or "" if none matches.
    /// </summary>
    protected internal string GetUnitFromComponent(string ComponentName)
    {
        int I, J;
        string Result = "";
        IOTAPackageComponent[] Components;
        IOTAPackageInformation[] tl = get_InstalledPackages();
        for (I = 0; I <= (tl != null ? tl.Length : 0) - 1; ++I ) // Iterate
        {
            Components = tl[I].Components;
            for (J = 0; J <= (Components != null ? Components.Length : 0) - 1; ++J ) // Iterate
            {
                if (GetUnitName(Components[J].Name) == ComponentName)
                {
                    Result = Components[J].Unit;
                    return Result;
                }
            }
        }
        return Result;
    }
    string IOTAComponentList.GetUnitFromComponent(string ComponentName)
    {
        return GetUnitFromComponent(ComponentName);
    }

    /// <summary>
    /// With UseNameSpace the whole unit name is compared; without it, only the part after the last
    /// dot. Both ignore case. For example, unit "Vcl.StdCtrls" matches "StdCtrls" only when
    /// UseNameSpace is false. Returns the first matching package's location, or "".
    /// </summary>
    protected internal string GetPackageFromUnitName(string UnitName, bool UseNameSpace)
    {
        int I, J;
        string Result = "";
        IOTAPackageComponent[] Components;
        IOTAPackageInformation[] tl = get_InstalledPackages();
        for (I = 0; I <= (tl != null ? tl.Length : 0) - 1; ++I ) // Iterate
        {
            Components = tl[I].Components;
            for (J = 0; J <= (Components != null ? Components.Length : 0) - 1; ++J ) // Iterate
            {
                string nn;
                if (UseNameSpace)
                    nn = Components[J].Unit;
                else
                    nn = GetUnitName(Components[J].Unit);
                if (SysUtils.SameText(nn, UnitName))
                {
                    Result = tl[I].PackageLocation;
                    return Result;
                }
            }
        }
        return Result;
    }
    string IOTAComponentList.GetPackageFromUnitName(string UnitName, bool UseNameSpace)
    {
        return GetPackageFromUnitName(UnitName, UseNameSpace);
    }

    /// <summary>
    /// Unlike the lookups above, this does not stop at the first match. Every matching component in
    /// every package adds its references.
    /// </summary>
    protected internal void AddReferencesToProject(IOTAProject Project, string ComponentName)
    {
        int I, J;
        IOTAPackageComponent[] Components;
        IOTAPackageInformation[] ipi = get_InstalledPackages();
        for (I = 0; I <= (ipi != null ? ipi.Length : 0) - 1; ++I ) // Iterate
        {
            Components = ipi[I].Components;
            for (J = 0; J <= (Components != null ? Components.Length : 0) - 1; ++J ) // Iterate
            {
                string Name = GetUnitName(Components[J].Name);
                if (Name == ComponentName)
                {
                    Components[J].AddReferencesToProject(Project);
                }
            }
        }
    }
    void IOTAComponentList.AddReferencesToProject(IOTAProject Project, string ComponentName)
    {
        AddReferencesToProject(Project, ComponentName);
    }

    /// <summary>
    /// Returns the live case-insensitive table, not a copy, so a caller's changes are seen by this
    /// manager.
    /// </summary>
    protected internal Hashtable GetPackageUnitList()
    {
        Hashtable Result = FPackageUnitList;
        return Result;
    }
    Hashtable IInternalUnitList.GetPackageUnitList()
    {
        return GetPackageUnitList();
    }

    /// <summary>
    /// Returns the live table itself, as with the unit list.
    /// </summary>
    protected internal Hashtable GetPackageList()
    {
        Hashtable Result = FPackageList;
        return Result;
    }
    Hashtable IInternalUnitList.GetPackageList()
    {
        return GetPackageList();
    }

    /// <summary>
    /// Assembly.Load throws if the name cannot be resolved. The package path comes from the code
    /// base. Only an existing file that is not already installed is considered, and only when it
    /// has a package attribute with flag bit 4 clear.
    /// </summary>
    protected internal void LoadImplicitPackage(AssemblyName Name)
    {
        TInstalledPackage P;
        Assembly Asm = Assembly.Load(Name.FullName);
        if (Asm != null)
        {
            Name = Asm.GetName(false);
            if ((Name.EscapedCodeBase != null) && (Name.EscapedCodeBase != ""))
            {
                string Filename = new System.Uri(Name.EscapedCodeBase).LocalPath;
                if (SysUtils.FileExists(Filename))
                {
                    P = FInstalledPackages[Filename] as TInstalledPackage;
                    if (P == null)
                    {
                        TPackageAttribute Attr;
                        try
                        {
                            Attr = ComponentReg.GetPackageAttribute(Asm);
                            if ((Attr == null) || (((int)Attr.Flags & 4) != 0)) 
                                // no package attribute or excluded by its flags, so bail
                                return;
                            // the assembly has a package attribute, so create a new TInstalledPackage
                            // giving it the path name and assembly name
                            P = new TInstalledPackage(this, Filename, Name.Name, Name.Name);
                            // add it to the list of installed assemblies
                            FInstalledPackages[Filename] = P;
                            // and register all the components
                            P.RegisterPackage();
                        }
                        catch (System.Exception)
                        {
                            // A failure in RegisterPackage removes the entry and unregisters
                            // whatever was registered. Remove does nothing when no entry was
                            // added.
                            FInstalledPackages.Remove(Filename);
                            // unregister all the components
                            if (P != null)
                                P.UnRegisterPackage();
                        }
                    }
                }
            }
        }
    }
    
    /// <summary>
    /// All three tables compare keys without regard to case, so paths and unit names match in any
    /// case. Each new manager becomes ComponentReg.ComponentManager and subscribes to
    /// ServicesCreated and to the domain's AssemblyLoad.
    /// </summary>
    public TComponentManager() : base()
    {
        FInstalledPackages = new Hashtable(System.Collections.CaseInsensitiveHashCodeProvider.Default, System.Collections.CaseInsensitiveComparer.Default);
        FPackageUnitList = new Hashtable(System.Collections.CaseInsensitiveHashCodeProvider.Default, System.Collections.CaseInsensitiveComparer.Default);
        FPackageList = new Hashtable(System.Collections.CaseInsensitiveHashCodeProvider.Default, System.Collections.CaseInsensitiveComparer.Default);
        ComponentReg.ComponentManager = this;
        Elrevia.Studio.ToolsAPI.ElreviaIDE.ServicesCreated += OnServicesCreated;
        System.AppDomain.CurrentDomain.AssemblyLoad += OnAssemblyLoaded;
        FAsmValidator = new AssemblyValidator();
    }

    static TComponentManager()
    {
        // Forces ComponentReg's static constructor to run before this type is first used.
        RuntimeHelpers.RunClassConstructor(typeof(ComponentReg).TypeHandle);
    }

    /// <summary>
    /// The XML state is read before the registry list, so assemblies it restored are found again by
    /// LoadPackage and kept rather than created anew. Always returns true.
    /// </summary>
    public bool LoadState(XmlDocument Document, string NodeName)
    {
        bool Result = true;
        XmlNode Node;
        Node = FindNode(Document, NodeName);
        if (Node != null)
            Load(Node);
        LoadInstalledAssemblies();
        return Result;
    }

    /// <summary>
    /// The registry list is written first. The node is then found, or created under the document
    /// element, and emptied with RemoveAll, which also removes attributes, before the packages are
    /// written.
    /// </summary>
    public void SaveState(XmlDocument Document, string NodeName)
    {
        SaveInstalledAssemblies();
        XmlNode Node = FindNode(Document, NodeName);
        if (Node == null)
        {
            Node = Document.CreateElement(NodeName);
            Document.DocumentElement.AppendChild(Node);
        }
        Node.RemoveAll();
        Save(Node);
    }

    /// <summary>
    /// Classes are recorded only while RegisteringPackage is set; otherwise they are dropped.
    /// Because DEBUG is defined at the top, the Debug.Assert call stays in the build.
    /// </summary>
    public void AddClass(ClassReference AClassRef, /* [In] */ string APage)
    {
        if (FRegisteringPackage != null)
            FRegisteringPackage.AddClass(AClassRef, APage);
        else
            // make sure we know about any situation where it might happen
            System.Diagnostics.Debug.Assert(false, "RegisteringPackage should have been set before AddClass was called. Component not registered.");
    }

    #region Property Accessors
    [System.ComponentModel.Browsable(false)]
    public AssemblyValidator AsmValidator { get { AssemblyValidator Result = FAsmValidator; return Result; } }

    /// <summary>
    /// True only while LoadInstalledAssemblies runs.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public bool LoadingFromRegistry { get { bool Result = FLoadingFromRegistry; return Result; } }

    /// <summary>
    /// AddClass forwards to whatever package is set here, so it must be set before that package's
    /// classes are added.
    /// </summary>
    [System.ComponentModel.Browsable(false)]
    public TInstalledPackage RegisteringPackage { get { TInstalledPackage Result = FRegisteringPackage; return Result; } set { FRegisteringPackage = value; } }
    #endregion
    
    /// <summary>
    /// Returns the first hit among enabled packages only. Packages are visited in Hashtable order,
    /// so when two packages define the same class name, which one wins is not fixed.
    /// </summary>
    public ClassReference FindComponent(/* [In] */ string ClassName)
    {
        TInstalledPackage P;
        ClassReference C;
        IEnumerator PackageEnumerator = FInstalledPackages.Values.GetEnumerator();
        while (PackageEnumerator.MoveNext())
        {
            P = PackageEnumerator.Current as TInstalledPackage;
            if (P.Enabled)
            {
                C = P.FindComponent(ClassName);
                if (C != null)
                    return C;
            }
        }
        return null;
    }

    public void Free() 
    {
        TObjectHelper.Free(this);
    }

    public ClassReference ClassType()
    {
        return TObjectHelper.ClassType(this);
    }

    /// <summary>
    /// The class-reference object for TComponentManager. The static constructor creates the shared
    /// Instance and also runs TComponentManager's static constructor. Each CreateInstance call
    /// builds a new manager, which replaces ComponentReg.ComponentManager and adds its own event
    /// subscriptions.
    /// </summary>
    [System.CLSCompliant(false), ComVisible(false)]
    public class ComponentManagerClass : ClassReference
    {
        public static ComponentManagerClass Instance;
        
        public ComponentManagerClass() : base()
        {
            // get meta class handle from instance upon creation
            FInstanceTypeHandle = typeof(TComponentManager).TypeHandle;
        }
        
        static ComponentManagerClass()
        {
            // pre-create meta class instance
            Instance = new TComponentManager.ComponentManagerClass();
            // ensure that the static constructor for the corresponding object type is also called
            RuntimeHelpers.RunClassConstructor(typeof(TComponentManager).TypeHandle);
        }
        
        public virtual object CreateInstance()
        {
            object Result = new TComponentManager();
            return Result;
        }
    }
    
    /// <summary>
    /// This and the class-level helpers below take the class reference as Self and forward to
    /// TObjectHelper.
    /// </summary>
    [TMethod(4u)]
    public static string ClassName(TComponentManager.ComponentManagerClass Self)
    {
        return TObjectHelper.ClassName(Self);
    }

    [TMethod(4u)]
    public static bool ClassNameIs(TComponentManager.ComponentManagerClass Self, /* [In] */ string Name)
    {
        return TObjectHelper.ClassNameIs(Self, Name);
    }

    [TMethod(4u)]
    public static ClassReference ClassParent(TComponentManager.ComponentManagerClass Self)
    {
        return TObjectHelper.ClassParent(Self);
    }

    [TMethod(4u)]
    public static System.Type ClassInfo(TComponentManager.ComponentManagerClass Self)
    {
        return TObjectHelper.ClassInfo(Self);
    }

    [TMethod(4u)]
    public static bool InheritsFrom(TComponentManager.ComponentManagerClass Self, ClassReference AClass)
    {
        return TObjectHelper.InheritsFrom(Self, AClass);
    }

    [TMethod(4u)]
    public static MemberInfo MethodAddress(TComponentManager.ComponentManagerClass Self, /* [In] */ string AName)
    {
        return TObjectHelper.MethodAddress(Self, AName);
    }

    [TMethod(4u)]
    public static string MethodName(TComponentManager.ComponentManagerClass Self, MemberInfo ACode)
    {
        return TObjectHelper.MethodName(Self, ACode);
    }

    public object FieldAddress(/* [In] */ string AName)
    {
        return TObjectHelper.FieldAddress(this, AName);
    }

    public void Dispatch(ref object Message)
    {
        TObjectHelper.Dispatch(this, ref Message);
    }

    /// <summary>
    /// Deletes only values whose data is a non-empty string not starting with '_'. Empty,
    /// non-string and underscore entries survive, matching the entries that LoadInstalledAssemblies
    /// ignores.
    /// </summary>
    private static void DeleteKeyValues(/* [In] */ RegistryKey Key)
    {
        int I0, Count0;
        string s, Name;
        string[] Names = Key.GetValueNames();
        Count0 = (Names != null ? Names.Length : 0) - 1;
        for (I0 = 0; I0 <= Count0; ++I0 ) // Iterate
        {
            Name = Names[I0];
            s = Key.GetValue(Name) as string;
            if ((s != null) && (s != "") && (s[0] != '_')) 
            {
                Key.DeleteValue(Name);
            }
        }
    }

    /// <summary>
    /// Returns the part after the last dot, or the whole name when it has no dot. For example,
    /// "Vcl.StdCtrls.TButton" gives ".TButton" from ExtractFileExt, and dropping the dot leaves
    /// "TButton"; a name ending in a dot gives "".
    /// </summary>
    private static string GetUnitName(/* [In] */ string Name)
    {
        string Result;
        if (Elrevia.Delphi.Units.System.Pos(".", Name) == 0)
            Result = Name;
        else
        {
            string Ext = SysUtils.ExtractFileExt(Name);
            Result = Ext.Length > 0 ? Ext.Substring(1) : "";
        }
        return Result;
    }
}

}
