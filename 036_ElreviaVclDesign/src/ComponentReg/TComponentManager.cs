/*
 * Keeps the set of installed component packages in a case-insensitive table keyed by expanded file
 * path, restoring it from the IDE's persisted XML document and the per-user registry list of known
 * assemblies, and writing both back. The constructor only hooks events; when IDE services exist,
 * Load unregisters everything, reads serialized packages from the "VCLFormsComponents" node, then
 * reconciles with the registry by marking listed packages touched and dropping the rest. SaveState
 * writes the registry list first and then replaces the XML node's content. The lookup members walk
 * every package's components to map component names to units, assembly files and project
 * references.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Host;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.SysUtils;
using System;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Xml;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Reflection;
using System.Windows.Forms.Design;

namespace Elrevia.Vcl.Design.ComponentReg {
	public partial class TComponentManager : IOTAPackageInstallService, IOTAComponentList {
		/// <summary>
		/// Bit tested against a package attribute's Flags in LoadImplicitPackage; an assembly whose
		/// attribute has this bit set is not added.
		/// </summary>
		private const int ExcludedPackageFlags = 4;

		#region General Methods

		/// <summary>
		/// Scans only the direct children of the document element and returns the first whose name
		/// matches exactly (ordinal, case-sensitive); returns null when the document has no root or
		/// nothing matches.
		/// </summary>
		private XmlNode FindNode(XmlDocument AXMLDoc, [In] string ANodeName) {
			if (AXMLDoc.DocumentElement != null) {
				XmlNode ajx = AXMLDoc.DocumentElement.FirstChild;
				while (ajx != null) {
					if (SameString(ajx.Name, ANodeName))
						return ajx;
					ajx = ajx.NextSibling;
				}
			}
			return null;
		}

		/// <summary>
		/// Null is treated as empty, so SameString(null, "") is true; the comparison is ordinal and
		/// case-sensitive.
		/// </summary>
		private static bool SameString(string A, string B) {
			return string.CompareOrdinal(A ?? "", B ?? "") == 0;
		}

		/// <summary>
		/// One-based substring in the Pascal Copy style: a start below 1 is clamped to the first
		/// character and the count is clipped to what remains, so CopyString("abc", 2,
		/// int.MaxValue) gives lstart 1, count 2, "bc"; null input, a start past the end or a count
		/// of zero or less give "".
		/// </summary>
		private static string CopyString(string S, int AIndex, int ACount) {
			if (S == null)
				return "";
			int lstart = AIndex < 1 ? 0 : AIndex - 1;
			if (lstart >= S.Length || ACount <= 0)
				return "";
			if (ACount > S.Length - lstart)
				ACount = S.Length - lstart;
			return S.Substring(lstart, ACount);
		}

		#endregion
		#region Load/Save Methods

		/// <summary>
		/// Always returns true; packages are read only when the named node exists, but the registry
		/// pass always runs afterwards and may save persisted state again.
		/// </summary>
		public bool LoadState(XmlDocument Document, string NodeName) {
			bool result = true;

			XmlNode lnode;

			lnode = FindNode(Document, NodeName);
			if (lnode != null)
				ReadPackages(lnode);

			LoadKnownAssemblies();

			return result;
		}

		/// <summary>
		/// The registry list is written before the XML; the node is created under the document root
		/// if absent, and RemoveAll empties it so earlier package entries are not kept alongside
		/// the new ones.
		/// </summary>
		public void SaveState(XmlDocument Document, string NodeName) {
			SaveKnownAssemblies();

			XmlNode lnode;

			lnode = FindNode(Document, NodeName);
			if (lnode == null) {
				lnode = Document.CreateElement(NodeName);
				Document.DocumentElement.AppendChild(lnode);
			}

			lnode.RemoveAll();

			WritePackages(lnode);
		}


		#endregion

		#region Access Methods

		/// <summary>
		/// Callers must set RegisteringPackage before registering classes; with no registering
		/// package the class is not added, and Debug.Assert reports this only in debug builds.
		/// </summary>
		public void AddClass(ClassReference AClassRef, [In] string APage) {
			TInstalledPackage lpackage = tRegisteringPackage;
			if (lpackage != null)
				lpackage.AddClass(AClassRef, APage);
			else
				System.Diagnostics.Debug.Assert(false, "RegisteringPackage should have been set before AddClass was called. Component not registered.");
		}


		#endregion

		#region InstalledPackages

		/// <summary>
		/// Maps expanded package file path to TInstalledPackage; the constructor makes its keys
		/// case-insensitive.
		/// </summary>
		Hashtable tloaded;
		/// <summary>
		/// Package that AddClass currently forwards registrations to, set through
		/// RegisteringPackage.
		/// </summary>
		TInstalledPackage tRegisteringPackage;

		/// <summary>
		/// Decodes the base64 text that WritePackages stores, deserializes it with the unit's
		/// binary formatter and runs FixupRegClassChildren on the result before returning it.
		/// </summary>
		private TInstalledPackage DeserializePackage([In] string AData) {
			TInstalledPackage result;

			byte[] lbytes = global::System.Convert.FromBase64String(AData);
			result = Unit.GetBinaryFormatter().Deserialize(new MemoryStream(lbytes)) as TInstalledPackage;
			result.FixupRegClassChildren();

			return result;
		}

		/// <summary>
		/// Writes one InstalledPackages element with an InstalledPackage child per table entry,
		/// each holding the package's serialized text as its single text node, which is the shape
		/// ReadPackages expects.
		/// </summary>
		private void WritePackages(XmlNode ANode) {
			XmlNode lnode;

			XmlNode lpackages = ANode.OwnerDocument.CreateElement("InstalledPackages");
			ANode.AppendChild(lpackages);
			if (tloaded.Count > 0) {
				foreach (object ai in tloaded.Values) {
					TInstalledPackage lpackage = ai as TInstalledPackage;
					lnode = ANode.OwnerDocument.CreateElement("InstalledPackage");
					lpackages.AppendChild(lnode);
					lnode.AppendChild(ANode.OwnerDocument.CreateTextNode(lpackage.Serialize()));
				}
			}
		}

		/// <summary>
		/// Reads only the first InstalledPackages child; each entry is deserialized, attached to
		/// this manager and stored under its location, replacing any earlier entry with that key,
		/// and an exception in one entry does not stop the rest. Always returns true.
		/// </summary>
		private bool ReadPackages(XmlNode ANode) {
			XmlNode lnode;
			XmlNode ai;
			TInstalledPackage lpackage;
			bool result = true;

			ai = ANode.FirstChild;
			if (ai != null)
				do {
					if (SameString(ai.Name, "InstalledPackages")) {
						lnode = ai.FirstChild;
						// An empty InstalledPackages element ends reading at once.
						if (lnode == null)
							break;

						do {
							// Only elements with exactly one child node, the text written by
							// WritePackages, are considered; any other shape is skipped.
							if (lnode.ChildNodes.Count == 1) {
								string lvalue = lnode.ChildNodes[0].Value;
								if (!SameString(lvalue, null)) {
									lpackage = null;
									try {
										lpackage = DeserializePackage(lvalue);
										lpackage.Manager = this;
										tloaded[lpackage.get_PackageLocation()] = lpackage;
									}
									catch (Exception) {
										if (lpackage != null)
											tloaded[lpackage.get_PackageLocation()] = null;
									}
								}
							}
							lnode = lnode.NextSibling;
						} while (lnode != null);
						// Any later InstalledPackages elements are ignored.
						break;
					}
					ai = ai.NextSibling;
				} while (ai != null);

			return result;
		}

		/// <summary>
		/// Load needs the persistence, palette and IDE services, so it waits for this event; only
		/// after loading is this manager published as the package install service and subscribed to
		/// assembly unloads.
		/// </summary>
		private void OnServicesCreated(object Sender, EventArgs AArgs) {
			Load();

			ElreviaIDE.AddService(typeof(IOTAPackageInstallService), this);

			(ElreviaIDE.GetService(typeof(IOTAAssemblyUnloadedService)) as IOTAAssemblyUnloadedService).AssemblyUnloaded += new AssemblyUnloadedEventHandler(OnAssemblyUnloaded);
		}

		/// <summary>
		/// Clears the design editor candidates, then lets every package react to the unloaded
		/// assembly.
		/// </summary>
		private void OnAssemblyUnloaded(object Sender, AssemblyUnloadedEventArgs Args) {
			DesignEditors.Unit.ClearCandidates();
			TInstalledPackage lpackage;
			IEnumerator al = tloaded.Values.GetEnumerator();
			for (; al.MoveNext(); ) {
				lpackage = al.Current as TInstalledPackage;
				lpackage.AssemblyUnloaded(Args.Assembly);
			}
		}

		/// <summary>
		/// Runs for each assembly loaded into the app domain; a tracked package matched by simple
		/// name is registered again only while it is enabled.
		/// </summary>
		private void OnAssemblyLoad(object ASender, AssemblyLoadEventArgs AArgs) {
			TInstalledPackage lpackage = FindPackageByAssembly(AArgs.LoadedAssembly);
			if (lpackage?.get_Enabled() == true)
				lpackage.RegisterPackage();
		}

		/// <summary>
		/// Reconciles the table with the registry's Known Assemblies values, whose names are
		/// package paths. Each listed package with a non-empty value is loaded or reused, marked
		/// touched and registered; afterwards untouched packages are dropped. A load failure shows
		/// a dialog whose answer either drops the entry or keeps it disabled, and any failure or
		/// removal saves persisted state.
		/// </summary>
		private void LoadKnownAssemblies() {
			TInstalledPackage lpackage;
			RegistryKey lkey;
			bool lupdate;
			int y;
			string lbase;
			string[] lnames;
			string lname;
			string lvalue;
			IUIService lservice;
			AddInRemoveForm lform;
			string ls;

			IOTASplashScreenService lsplash = ElreviaIDE.GetService(typeof(IOTASplashScreenService)) as IOTASplashScreenService;

			lbase = (ElreviaIDE.GetService(typeof(IOTAService)) as IOTAService).BaseRegistryKey;

			lupdate = false;

			// Touched flags are reset first so that only packages listed in the registry survive
			// RemoveUntouched.
			ClearTouched();

			lkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(lbase + "\\\\Known Assemblies");
			if (lkey != null) {
				lnames = lkey.GetValueNames();
				for (y = 0; y <= (lnames != null ? lnames.Length : 0) - 1; y++) {
					lname = lnames[y];
					lvalue = lkey.GetValue(lname) as string;
					// Entries with a missing or empty value are skipped, stay untouched and are
					// removed at the end.
					if (!SameString(lvalue, null) && !SameString(lvalue, "")) {
						if (lsplash != null)
							lsplash.StatusMessage(Elrevia.Vcl.Units.SysUtils.Format(Unit.sLoadingAssembly, new object[] { Elrevia.Vcl.Units.SysUtils.ExtractFileName(lname) }));
						lpackage = null;
						try {
							// AShowErrors is false, so LoadPackage rethrows and the dialog below
							// handles the error.
							lpackage = LoadPackage(lname, false);
							if (lpackage != null) {
								lpackage.Touched = true;
								lpackage.RegisterPackage();
							}
						}
						catch (Exception __e1) {
							lupdate = true;
							Exception lerr = __e1;
							// Reflection wraps exceptions thrown inside invoked code, so the inner
							// exception's message is shown when there is one.
							if ((__e1 is System.Reflection.TargetInvocationException) && ((__e1 as System.Reflection.TargetInvocationException).InnerException != null))
								lerr = (__e1 as System.Reflection.TargetInvocationException).InnerException;

							lservice = ElreviaIDE.GetService(typeof(IUIService)) as IUIService;

							ls = Elrevia.Vcl.Units.SysUtils.Format(Unit.sFailedtoLoad, new object[] { lname, lerr.Message });

							lform = new AddInRemoveForm(ls, lerr.StackTrace);
							if (lservice != null)
								lservice.ShowDialog(lform);
							else
								lform.ShowDialog();
							// LoadPackage may have stored the entry before throwing, so it is
							// looked up with the same expanded key LoadPackage uses.
							if (lpackage == null)
								lpackage = tloaded[Environment.ExpandEnvironmentVariables(Unit.ConvertEnvironmentVariables(lname))] as TInstalledPackage;

							// Removing leaves the package untouched so RemoveUntouched drops it;
							// keeping it marks it touched but disabled, so FindComponent and
							// OnAssemblyLoad skip it.
							if (lpackage != null)
								if (lform.RemoveEntry)
									lpackage.Touched = false;
								else {
									lpackage.Touched = true;
									lpackage.set_Enabled(false);
								}
						}
					}
				}
				lkey.Close();
			}

			// RemoveUntouched is called first so it still runs when lupdate is already true.
			lupdate = RemoveUntouched() || lupdate;

			if (lupdate)
				SavePersistedState();
		}

		/// <summary>
		/// Rebuilds the registry list from nothing: the subkey is deleted and recreated, then one
		/// value per package is written with the location as name and the package name as data.
		/// Nothing happens if the base key cannot be opened for writing.
		/// </summary>
		private void SaveKnownAssemblies() {
			RegistryKey lkey;
			RegistryKey lknown;
			TInstalledPackage lpackage;
			string lbase = (ElreviaIDE.GetService(typeof(IOTAService)) as IOTAService).BaseRegistryKey;

			lknown = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(lbase, true);
			if (lknown != null) {
				lkey = lknown.OpenSubKey("Known Assemblies");
				if (lkey != null) {
					lkey.Close();
					lknown.DeleteSubKey("Known Assemblies");
				}

				lkey = lknown.CreateSubKey("Known Assemblies");
				if (lkey != null) {
					foreach (object ai in tloaded.Values) {
						lpackage = ai as TInstalledPackage;
						lkey.SetValue(lpackage.get_PackageLocation(), lpackage.PackageName);
					}
					lkey.Close();
				}

				lknown.Close();
			}
		}

		/// <summary>
		/// Saves into the same "VCLFormsComponents" node that Load reads; because this goes through
		/// SaveState, the registry list is rewritten too.
		/// </summary>
		private void SavePersistedState() {
			IOTAPersistenceManager lpersist = ElreviaIDE.GetService(typeof(IOTAPersistenceManager)) as IOTAPersistenceManager;

			System.Xml.XmlDocument ldocument = lpersist.GetDocument();
			SaveState(ldocument, "VCLFormsComponents");

			lpersist.SaveDocument(ldocument);
		}

		private void ClearTouched() {
			IEnumerator ai = tloaded.Values.GetEnumerator();
			while (ai.MoveNext())
				(ai.Current as TInstalledPackage).Touched = false;
		}

		/// <summary>
		/// Values are copied to an array first because a Hashtable cannot be changed while it is
		/// being enumerated. Returns true when at least one package was removed.
		/// </summary>
		private bool RemoveUntouched() {
			bool result = false;
			TInstalledPackage[] larr = new TInstalledPackage[tloaded.Values.Count];
			tloaded.Values.CopyTo(larr, 0);
			for (int y = 0; y < larr.Length; y++) {
				if ((!larr[y].Touched) && (tloaded.Contains(larr[y].get_PackageLocation()))) {
					tloaded.Remove(larr[y].get_PackageLocation());
					result = true;
				}
			}

			return result;
		}

		/// <summary>
		/// The name is converted and expanded so it matches the table's keys. An existing entry is
		/// returned without registering again; otherwise the file's assembly name is read, and the
		/// new package is stored and registered. On error with AShowErrors the entry is removed,
		/// the inner error is shown and null returned; otherwise the exception is rethrown and a
		/// newly stored entry stays in the table.
		/// </summary>
		private TInstalledPackage LoadPackage([In] string AName, [In] bool AShowErrors) {
			TInstalledPackage result;

			AName = Environment.ExpandEnvironmentVariables(Unit.ConvertEnvironmentVariables(AName));

			result = null;
			try {
				result = tloaded[AName] as TInstalledPackage;
				if (result != null)
					return result;
				AssemblyName lname = AssemblyName.GetAssemblyName(AName);
				result = new TInstalledPackage(this, AName, lname.Name, lname.Name);
				tloaded[AName] = result;
				result.RegisterPackage();
			}
			catch (Exception e) {
				Exception lerr = e;
				result = null;
				if (AShowErrors) {
					if (tloaded.Contains(AName))
						tloaded.Remove(AName);

					Exception lprev = lerr;
					if ((e is System.Reflection.TargetInvocationException) && ((e as System.Reflection.TargetInvocationException).InnerException != null))
						lprev = (e as System.Reflection.TargetInvocationException).InnerException;

					IUIService lservice = ElreviaIDE.GetService(typeof(IUIService)) as IUIService;
					lservice.ShowError(lprev);
				}
				else
					throw;
			}
			return result;
		}

		/// <summary>
		/// Matches on simple assembly name ignoring case; the first match in the table's
		/// enumeration order is returned.
		/// </summary>
		private TInstalledPackage FindPackageByAssembly(Assembly AAssembly) {
			TInstalledPackage lpackage;
			string lname = AAssembly.GetName().Name;
			IEnumerator ai = tloaded.Values.GetEnumerator();
			while (ai.MoveNext()) {
				lpackage = ai.Current as TInstalledPackage;
				if (String.Compare(lpackage.PackageName, lname, true) == 0)
					return lpackage;
			}

			return null;
		}


		/// <summary>
		/// Returns a snapshot array; later changes to the table do not affect it.
		/// </summary>
		protected internal IOTAPackageInformation[] InstalledPackages {
			get {
				IOTAPackageInformation[] larr = new IOTAPackageInformation[tloaded.Count];
				tloaded.Values.CopyTo(larr, 0);
				return larr;
			}
		}

		/// <summary>
		/// Errors are shown rather than thrown, so a failed load returns null; RegisterPackage is
		/// called here even when LoadPackage already registered or reused the package.
		/// </summary>
		protected internal IOTAPackageInformation GetPackageInformation(string filename) {
			TInstalledPackage lpackage = LoadPackage(filename, true);
			lpackage?.RegisterPackage();
			return lpackage as IOTAPackageInformation;
		}

		IOTAPackageInformation IOTAPackageInstallService.GetPackageInformation(string filename) {
			return GetPackageInformation(filename);
		}


		/// <summary>
		/// Joins every component name of every package with semicolons, so components A, B and C
		/// give "A;B;C"; no components give "".
		/// </summary>
		protected internal string ComponentList {
			get {
				string result = "";
				IOTAPackageComponent[] lcomponents;
				IOTAPackageInformation[] lpackages = InstalledPackages;
				for (int y = 0; y < (lpackages != null ? lpackages.Length : 0); y++) {
					lcomponents = lpackages[y].Components;
					for (int i = 0; i < (lcomponents != null ? lcomponents.Length : 0); i++) {
						if (SameString(result, ""))
							result = lcomponents[i].Name;
						else
							result = result + ";" + lcomponents[i].Name;
					}
				}
				return result;
			}
		}


		/// <summary>
		/// Matches the component's short type name, then takes the second comma-separated field of
		/// its qualified name and appends ".dll". For "Ns.TFoo, FooPkg, Version=1.0": the first
		/// comma is at 8, copying from 10 gives "FooPkg, Version=1.0", its comma is at 7, so
		/// "FooPkg.dll". The +2 skips the comma and one space; a qualified name without a second
		/// comma yields nothing for that component.
		/// </summary>
		protected internal string GetPackageFromComponent(string ComponentName) {
			IOTAPackageComponent[] lcomponents;
			IOTAPackageInformation[] lpackages = InstalledPackages;
			for (int y = 0; y < (lpackages != null ? lpackages.Length : 0); y++) {
				lcomponents = lpackages[y].Components;
				for (int i = 0; i < (lcomponents != null ? lcomponents.Length : 0); i++) {
					if (SameString(TypeNameForPackage(lcomponents[i].Name), ComponentName) && (Elrevia.Delphi.Units.System.Pos(",", lcomponents[i].Qualified) != 0)) {
						string ls = CopyString(lcomponents[i].Qualified, Elrevia.Delphi.Units.System.Pos(",", lcomponents[i].Qualified) + 2, int.MaxValue);
						if (Elrevia.Delphi.Units.System.Pos(",", ls) != 0)
							return CopyString(ls, 1, Elrevia.Delphi.Units.System.Pos(",", ls) - 1) + ".dll";
					}
				}
			}
			return "";
		}

		string IOTAComponentList.GetPackageFromComponent(string ComponentName) {
			return GetPackageFromComponent(ComponentName);
		}


		/// <summary>
		/// Returns the unit of the first component whose short type name matches, or "" when none
		/// does.
		/// </summary>
		protected internal string GetUnitFromComponent(string ComponentName) {
			IOTAPackageComponent[] lcomponents;
			IOTAPackageInformation[] lpackages = InstalledPackages;
			for (int y = 0; y < (lpackages != null ? lpackages.Length : 0); y++) {
				lcomponents = lpackages[y].Components;
				for (int i = 0; i < (lcomponents != null ? lcomponents.Length : 0); i++) {
					if (SameString(TypeNameForUnit(lcomponents[i].Name), ComponentName))
						return lcomponents[i].Unit;
				}
			}
			return "";
		}

		string IOTAComponentList.GetUnitFromComponent(string ComponentName) {
			return GetUnitFromComponent(ComponentName);
		}

		/// <summary>
		/// Returns the location of the first package with a component whose unit matches ignoring
		/// case; with UseNameSpace false only the part after the last dot is compared, so
		/// "Vcl.Forms" matches "Forms".
		/// </summary>
		protected internal string GetPackageFromUnitName(string UnitName, bool UseNameSpace) {
			IOTAPackageComponent[] lcomponents;
			IOTAPackageInformation[] lpackages = InstalledPackages;
			for (int y = 0; y < (lpackages != null ? lpackages.Length : 0); y++) {
				lcomponents = lpackages[y].Components;
				for (int i = 0; i < (lcomponents != null ? lcomponents.Length : 0); i++) {
					string lcomponentUnitName;
					if (UseNameSpace)
						lcomponentUnitName = lcomponents[i].Unit;
					else
						lcomponentUnitName = UnitNameWithoutNamespace(lcomponents[i].Unit);
					if (Elrevia.Vcl.Units.SysUtils.SameText(lcomponentUnitName, UnitName))
						return lpackages[y].PackageLocation;
				}
			}
			return "";
		}

		string IOTAComponentList.GetPackageFromUnitName(string UnitName, bool UseNameSpace) {
			return GetPackageFromUnitName(UnitName, UseNameSpace);
		}

		/// <summary>
		/// Unlike the lookups, this acts on every matching component in every package, not just the
		/// first.
		/// </summary>
		protected internal void AddReferencesToProject(IOTAProject Project, string ComponentName) {
			IOTAPackageComponent[] lcomponents;
			IOTAPackageInformation[] lpackages = InstalledPackages;
			for (int y = 0; y < (lpackages != null ? lpackages.Length : 0); y++) {
				lcomponents = lpackages[y].Components;
				for (int i = 0; i < (lcomponents != null ? lcomponents.Length : 0); i++) {
					if (SameString(TypeNameForReferences(lcomponents[i].Name), ComponentName))
						lcomponents[i].AddReferencesToProject(Project);
				}
			}
		}

		void IOTAComponentList.AddReferencesToProject(IOTAProject Project, string ComponentName) {
			AddReferencesToProject(Project, ComponentName);
		}

		/// <summary>
		/// Only a location with a non-null table entry is removed and unregistered; anything else
		/// is ignored. The info passed in must be a TInstalledPackage for the unregister call.
		/// </summary>
		protected internal void RemovePackageInformation(IOTAPackageInformation info) {
			if (tloaded[info.PackageLocation] != null) {
				tloaded.Remove(info.PackageLocation);
				(info as TInstalledPackage).UnRegisterPackage();
			}
		}

		void IOTAPackageInstallService.RemovePackageInformation(IOTAPackageInformation info) {
			RemovePackageInformation(info);
		}

		protected internal void Save() {
			SavePersistedState();
		}

		void IOTAPackageInstallService.Save() {
			Save();
		}

		/// <summary>
		/// Palette updates are bracketed so that changes are batched, and the finally block ends
		/// the update even if loading throws. All packages are unregistered and cleared before
		/// reloading; with no persistence manager the table stays empty.
		/// </summary>
		protected internal void Load() {
			IOTAPersistenceManager lpersist;
			TInstalledPackage lpackage;

			IOTAPaletteServices lpals = ElreviaIDE.GetService(typeof(IOTAPaletteServices)) as IOTAPaletteServices;

			if (lpals != null)
				lpals.OnBeginUpdate();
			try {
				if (tloaded.Count > 0) {
					foreach (object ai in tloaded.Values) {
						lpackage = ai as TInstalledPackage;
						lpackage.UnRegisterPackage();
					}

					tloaded.Clear();
				}

				lpersist = ElreviaIDE.GetService(typeof(IOTAPersistenceManager)) as IOTAPersistenceManager;
				if (lpersist != null)
					LoadState(lpersist.GetDocument(), "VCLFormsComponents");
			}
			finally {
				if (lpals != null)
					lpals.OnEndUpdate();
			}
		}

		void IOTAPackageInstallService.Load() {
			Load();
		}

		/// <summary>
		/// Loads the assembly by full name and uses its code base file as the key. Missing files,
		/// paths already in the table, assemblies without a package attribute and those with the
		/// excluded flag are skipped; if registration throws, the entry is removed and
		/// unregistered.
		/// </summary>
		protected internal void LoadImplicitPackage(AssemblyName Name) {
			TInstalledPackage lpackage;

			Assembly lasm = Assembly.Load(Name.FullName);
			if (lasm != null) {
				Name = lasm.GetName(false);
				if (!SameString(Name.EscapedCodeBase, "")) {
					TPackageAttribute lpa;
					string ls = new Uri(Name.EscapedCodeBase).LocalPath;
					if (Elrevia.Vcl.Units.SysUtils.FileExists(ls)) {
						lpackage = tloaded[ls] as TInstalledPackage;
						if (lpackage == null) {
							try {
								lpa = Unit.GetPackageAttribute(lasm);
								if ((lpa == null) || (((int) (lpa.Flags)) & ExcludedPackageFlags) != 0)
									return;

								lpackage = new TInstalledPackage(this, ls, Name.Name, Name.Name);
								tloaded[ls] = lpackage;
								lpackage.RegisterPackage();
							}
							catch (Exception) {
								tloaded.Remove(ls);
								if (lpackage != null)
									lpackage.UnRegisterPackage();
							}
						}
					}
				}
			}
		}

		#endregion

		/// <summary>
		/// Keys ignore case, so paths that differ only in case share one entry. Loading waits for
		/// ServicesCreated; assembly loads are watched from construction on.
		/// </summary>
		public TComponentManager() {
			tloaded = new Hashtable(CaseInsensitiveHashCodeProvider.Default as System.Collections.IHashCodeProvider, CaseInsensitiveComparer.Default as IComparer);

			Unit.ComponentManager = this;

			ElreviaIDE.ServicesCreated += new EventHandler(OnServicesCreated);
			AppDomain.CurrentDomain.AssemblyLoad += new AssemblyLoadEventHandler(OnAssemblyLoad);
		}

		#region Componentmanager
		/// <summary>
		/// Returns the text after the last dot, so "Ns.TFoo" becomes "TFoo" through ExtractFileExt
		/// ".TFoo" and copying from 2; names without a dot are returned unchanged.
		/// </summary>
		private static string TypeNameForPackage([In] string AName) {
			if (Elrevia.Delphi.Units.System.Pos(".", AName) == 0)
				return AName;
			else
				return CopyString(Elrevia.Vcl.Units.SysUtils.ExtractFileExt(AName), 2, int.MaxValue);
		}

		private static string TypeNameForUnit([In] string AName) {
			if (Elrevia.Delphi.Units.System.Pos(".", AName) == 0)
				return AName;
			else
				return CopyString(Elrevia.Vcl.Units.SysUtils.ExtractFileExt(AName), 2, int.MaxValue);
		}

		/// <summary>
		/// Same dot rule applied to unit names, so "Vcl.Forms" becomes "Forms".
		/// </summary>
		private static string UnitNameWithoutNamespace([In] string AName) {
			if (Elrevia.Delphi.Units.System.Pos(".", AName) == 0)
				return AName;
			else
				return CopyString(Elrevia.Vcl.Units.SysUtils.ExtractFileExt(AName), 2, int.MaxValue);
		}

		private static string TypeNameForReferences([In] string AName) {
			if (Elrevia.Delphi.Units.System.Pos(".", AName) == 0)
				return AName;
			else
				return CopyString(Elrevia.Vcl.Units.SysUtils.ExtractFileExt(AName), 2, int.MaxValue);
		}

		/// <summary>
		/// Hidden from property browsers; AddClass reads the backing field.
		/// </summary>
		[Browsable(false)]
		public TInstalledPackage RegisteringPackage {
			get { return tRegisteringPackage; }
			set { tRegisteringPackage = value; }
		}

		/// <summary>
		/// Searches only enabled packages and returns the first class found in the table's
		/// enumeration order, or null.
		/// </summary>
		public ClassReference FindComponent([In] string ClassName) {
			TInstalledPackage lpackage;
			ClassReference result;

			IEnumerator ai = tloaded.Values.GetEnumerator();
			while (ai.MoveNext()) {
				lpackage = ai.Current as TInstalledPackage;
				if (lpackage.get_Enabled()) {
					result = lpackage.FindComponent(ClassName);
					if (result != null)
						return result;
				}
			}
			return null;
		}


		#endregion
	}
}
