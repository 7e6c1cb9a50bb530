/*
 * Profiles a design package's registrations to decide whether it can be demand-loaded, and keeps
 * that decision in an INI-style package cache. BeginProfile saves the current DesignIntf
 * registration handlers and the no-icon handler, then installs its own. While they are installed,
 * each Log* call checks whether the registered class or type comes from one of the
 * PackageLocations. Any miss clears DemandLoadEnabled and adds a reason to ReportLines. EndProfile
 * restores the saved handlers and settles the final flag, after which SavePackageCache writes the
 * cache and an optional report. The constructor reads the cache back through LoadPackageCache.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.Units;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Vcl.Design
{

	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.Design.ComponentReg")]
	public partial class TProfileData : System.IDisposable
	{
		/// <summary>
		/// Assigned during construction, indicates which installed package is being profiled
		/// </summary>
		internal TInstalledPackage DesignPackage;
		internal bool DemandLoadEnabled;
		internal bool HasRegistrations;
		internal TStrings PackageLocations;
		internal TComponentCacheItem[] CacheItems;
		internal TList ComponentEntries;
		internal TList CustomModuleEntries;
		internal TStrings ProfileLog;
		internal TStrings ReportLines;
		internal bool DetailsSet;
		internal bool Detailed;
		internal TDemandLoadState DemandLoadState;
		/// <summary>
		/// Indicates that Dispose has been successfully executed
		/// </summary>
		protected internal bool Disposed_;
		/// <summary>
		/// Leaves PackageLocations holding only the design package itself, so classes from other
		/// packages count as outside the package in later checks.
		/// </summary>
		internal void ResetPackageLocations()
		{
			PackageLocations.Clear();
			AddPackageLocation(this, DesignPackage, true);
		}

		/// <summary>
		/// Converts the class reference to its System.Type and applies the same location test as
		/// HasPackageForType.
		/// </summary>
		internal bool HasPackageForClass([Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))] Elrevia.Delphi.ClassReference e)
		{
			bool result = this.HasPackageForType(TObjectHelper.ClassInfo(e));
			return result;
		}

		/// <summary>
		/// Takes the local file path of the assembly that defines the type. It then compares that
		/// path, ignoring case, with the PackageLocation of each TInstalledPackage stored as an
		/// object in PackageLocations. It returns true on the first match and false when the list
		/// is empty.
		/// </summary>
		internal bool HasPackageForType(System.Type e)
		{
			string f = new System.Uri(e.Assembly.EscapedCodeBase).LocalPath;
			for (int g = 0; g < PackageLocations.Count; g++)
			{
				if (String.Compare((PackageLocations.get_Objects(g) as TInstalledPackage).PackageLocation, f, true) == 0)
					return true;
			}
			return false;
		}

		/// <summary>
		/// Appends one line to ProfileLog: the resource prefix, then the class names joined by ",
		/// ", then "]". For classes TA and TB that is prefix + "TA, TB]". A null array is treated
		/// as empty.
		/// </summary>
		internal void LogComponents([System.Runtime.InteropServices.In] string e, [System.Runtime.InteropServices.In] params Elrevia.Delphi.ClassReference[] f)
		{
			HasRegistrations = true;
			string g;
			bool h;
			int i;

			g = ResourceString("Elrevia.Vcl.Design.ComponentReg:sContentComponents");
			for (i = 0; i < (f != null ? f.Length : 0); i++)
			{
				if (i > 0)
					g = string.Concat(g, ", ", TObjectHelper.ClassName(f[i]));
				else
					g += TObjectHelper.ClassName(f[i]);
				h = this.HasPackageForClass(f[i]);
				// The flag is combined with &=, so a single class outside the package keeps demand
				// loading off for the rest of the profile.
				DemandLoadEnabled &= h;
				if (!h)
					ReportLines.Add(SysUtils.Format(ResourceString("Elrevia.Vcl.Design.ComponentReg:sDemandLoadComponent"), new object[] { TObjectHelper.ClassName(f[i]) }));
			}
			ProfileLog.Add(g + "]");
		}

		/// <summary>
		/// Forwards the classes to the no-icon handler saved in BeginProfile, if there was one, and
		/// logs them. It then finds or creates one ComponentEntry per unit name and class name
		/// pair.
		/// </summary>
		internal void RegisterNoIconComponents([System.Runtime.InteropServices.In] params Elrevia.Delphi.ClassReference[] e)
		{
			if (ade != null)
				ade(e);
			this.LogComponents("", e);

			Elrevia.Delphi.ClassReference f;
			ComponentEntry g;
			int i;
			for (i = 0; i < (e != null ? e.Length : 0); i++)
			{
				f = e[i];
				string h = TypInfo.GetTypeData(TObjectHelper.ClassInfo(f)).UnitName();
				g = FindComponentEntry(this, h, TObjectHelper.ClassName(f));
				if (g == null)
				{
					// No entry matched, for example the class was not in the cache, so a new entry
					// is created with the live class reference.
					g = new ComponentEntry(h, TObjectHelper.ClassName(f), DesignPackage, this, f);
					ComponentEntries.Add(g);
				}
				else
					g.adf = f;
			}
		}

		/// <summary>
		/// Counts as inside the package when either the type or the class reference is non-null and
		/// lives in a package location. &amp;&amp; binds tighter than ||, so the test is (e and e
		/// inside) or (f and f inside). A reason is reported only when an editor factory is given.
		/// </summary>
		internal void LogPropertyEditor(System.Type e, [Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))] Elrevia.Delphi.ClassReference f, [System.Runtime.InteropServices.In] string g, TBasePropertyEditor.BasePropertyEditorFactory h)
		{
			HasRegistrations = true;
			if (acy != null)
				acy(e, f, g, h);

			bool i = (e != null) && (this.HasPackageForType(e)) || (f != null) && (this.HasPackageForClass(f));
			if (!i && h != null)
				ReportLines.Add(SysUtils.Format(ResourceString("Elrevia.Vcl.Design.ComponentReg:sDemandLoadPropertyEditor"), new object[] { TBasePropertyEditor.ClassName(h) }));
			DemandLoadEnabled &= i;
			ProfileLog.Add(SysUtils.Format(ResourceString("Elrevia.Vcl.Design.ComponentReg:sContentPropertyEditor"), new object[] { ComponentReg.GetClassName(h), ComponentReg.GetTypeName(e), g, ComponentReg.GetClassName(f) }));
		}

		/// <summary>
		/// Any property mapper turns demand loading off unconditionally, whatever package it comes
		/// from. It does not set HasRegistrations.
		/// </summary>
		internal void LogPropertyMapper(TPropertyMapperFunc e)
		{
			if (acz != null)
				acz(e);
			DemandLoadEnabled = false;
			ReportLines.Add(ResourceString("Elrevia.Vcl.Design.ComponentReg:sDemandLoadPropertyMapper"));
			ProfileLog.Add(SysUtils.Format(ResourceString("Elrevia.Vcl.Design.ComponentReg:sContentPropertyMapper"), new object[] { ((object) e).ToString() }));
		}

		/// <summary>
		/// A null class counts as outside the package, so it both adds a reason and clears
		/// DemandLoadEnabled.
		/// </summary>
		internal void LogComponentEditor([Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))] Elrevia.Delphi.ClassReference e, TBaseComponentEditor.BaseComponentEditorFactory f)
		{
			HasRegistrations = true;
			if (ada != null)
				ada(e, f);
			bool g = (e != null) && (this.HasPackageForClass(e));
			if (!g)
				ReportLines.Add(SysUtils.Format(ResourceString("Elrevia.Vcl.Design.ComponentReg:sDemandLoadComponentEditor"), new object[] { TBaseComponentEditor.ClassName(f) }));
			DemandLoadEnabled &= g;
			ProfileLog.Add(SysUtils.Format(ResourceString("Elrevia.Vcl.Design.ComponentReg:sContentComponentEditor"), new object[] { ComponentReg.GetClassName(f), ComponentReg.GetClassName(e) }));
		}

		/// <summary>
		/// Follows the same rules as LogComponentEditor, applied to selection editors.
		/// </summary>
		internal void LogSelectionEditor([Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))] Elrevia.Delphi.ClassReference e, TBaseSelectionEditor.BaseSelectionEditorFactory f)
		{
			HasRegistrations = true;
			if (adb != null)
				adb(e, f);
			bool g = (e != null) && (this.HasPackageForClass(e));
			if (!g)
				ReportLines.Add(SysUtils.Format(ResourceString("Elrevia.Vcl.Design.ComponentReg:sDemandLoadSelectionEditor"), new object[] { TBaseSelectionEditor.ClassName(f) }));
			DemandLoadEnabled &= g;
			ProfileLog.Add(SysUtils.Format(ResourceString("Elrevia.Vcl.Design.ComponentReg:sContentSelectionEditor"), new object[] { ComponentReg.GetClassName(f), ComponentReg.GetClassName(e) }));
		}

		/// <summary>
		/// Besides the location check, records the module class in CustomModuleEntries, so it is
		/// written under "Custom Modules" when the cache is saved.
		/// </summary>
		internal void LogCustomModule(int e, [Elrevia.Delphi.TAliasTypeAttribute(typeof(ClassReference))] Elrevia.Delphi.ClassReference f, TBaseCustomModule.BaseCustomModuleFactory g)
		{
			HasRegistrations = true;
			if (adc != null)
				adc(e, f, g);
			bool h = this.HasPackageForClass(f);
			if (!h)
				ReportLines.Add(SysUtils.Format(ResourceString("Elrevia.Vcl.Design.ComponentReg:sDemandLoadCustomModule"), new object[] { TBaseCustomModule.ClassName(g), TObjectHelper.ClassName(f) }));
			DemandLoadEnabled &= h;
			CustomModuleEntries.Add(new CustomModuleEntry(f));
			ProfileLog.Add(SysUtils.Format(ResourceString("Elrevia.Vcl.Design.ComponentReg:sContentCustomModule"), new object[] { ComponentReg.GetClassName(g), ComponentReg.GetClassName(f) }));
		}

		/// <summary>
		/// The state can leave dlDefault only once. Setting the same value again is allowed, but
		/// dlEnable followed by dlDisable throws EInstalledPackageError.
		/// </summary>
		internal void SetDemandLoadState(TDemandLoadState e)
		{
			if (DemandLoadState != TDemandLoadState.dlDefault && DemandLoadState != e) {
						throw new EInstalledPackageError(ResourceString("Elrevia.Vcl.Design.ComponentReg:sDemandLoadStateChange"));
			}
			DemandLoadState = e;
		}

		/// <summary>
		/// Only the first call after BeginProfile takes effect. Later calls are ignored until
		/// BeginProfile clears DetailsSet again.
		/// </summary>
		internal void SetDetailed(bool e)
		{
			if (!DetailsSet) {
				DetailsSet = true;
				Detailed = e;
			}
		}

		/// <summary>
		/// DesignPackage and every list must exist before LoadPackageCache runs, because it reads
		/// the package location and fills ComponentEntries and CustomModuleEntries.
		/// </summary>
		public TProfileData(TInstalledPackage ADesignPackage) : base()
		{
			PackageLocations = new TStringList();
			ComponentEntries = new TList();
			DesignPackage = ADesignPackage;
			ProfileLog = new TStringList();
			ReportLines = new TStringList();
			CustomModuleEntries = new TList();
			LoadPackageCache(ComponentReg.GetIniFile());
		}

		/// <summary>
		/// Disposed_ makes repeated calls do nothing after the first successful one.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				CustomModuleEntries.Free();
				ProfileLog.Free();
				ReportLines.Free();
				ComponentEntries.Free();
				PackageLocations.Free();
				Disposed_ = true;
			}
		}

		/// <summary>
		/// Resets the flag to true so that each Log* call can only lower it. Also clears both logs
		/// and publishes this instance through ComponentReg.profileData. Each handler swap below
		/// must be undone by EndProfile.
		/// </summary>
		public void BeginProfile()
		{
			DemandLoadEnabled = true;
			DetailsSet = false;
			Detailed = false;
			ReportLines.Clear();
			ProfileLog.Clear();
			ComponentReg.profileData = this;
			this.ResetPackageLocations ();

			// Saves old, overrides current, to call old and create a new
			acy = DesignIntf.RegisterPropertyEditorProc;
			DesignIntf.RegisterPropertyEditorProc = new TRegisterPropertyEditorProc(this.LogPropertyEditor);

			// Saves old, overrides current, to call old and create a new
			acz = DesignIntf.RegisterPropertyMapperProc;
			DesignIntf.RegisterPropertyMapperProc = new TRegisterPropertyMapperProc(ComponentReg.RegisterPropertyMapper);

			// Saves old, overrides current, to call old and create a new
			ada = DesignIntf.RegisterComponentEditorProc;
			DesignIntf.RegisterComponentEditorProc = new TRegisterComponentEditorProc(ComponentReg.RegisterComponentEditor);

			// Saves old, overrides current, to call old and create a new
			adb = DesignIntf.RegisterSelectionEditorProc;
			DesignIntf.RegisterSelectionEditorProc = new TRegisterSelectionEditorProc(ComponentReg.RegisterSelectionEditor);

			// Saves old, overrides current, to call old and create a new
			adc = DesignIntf.RegisterCustomModuleProc;
			DesignIntf.RegisterCustomModuleProc = new TRegisterCustomModuleProc(ComponentReg.RegisterCustomModule);

			// The previous no-icon handler is wrapped in a TRegisterNoIconProc, or ade is set to
			// null when none was installed, so RegisterNoIconComponents can call it.
			NoIconProcHandler h = Elrevia.Vcl.Units.Classes.RegisterNoIconProc;
			ade = h != null ? new TRegisterNoIconProc(h.Invoke) : null;
			Elrevia.Vcl.Units.Classes.RegisterNoIconProc = new NoIconProcHandler(ComponentReg.RegisterPropertyEditors);

			CacheItems = null;
			ProfileLog.Add(ResourceString("Elrevia.Vcl.Design.ComponentReg:sContentPackages"));
			for (int i = 0; i < PackageLocations.Count; i++)
				ProfileLog.Add("  " + PackageLocations.get_Strings(i));
		}

		/// <summary>
		/// Passes the custom module to every ComponentEntry in list order.
		/// </summary>
		public void CheckValid([System.Runtime.InteropServices.In] ICustomModule CustomModule)
		{
			for (int i = 0; i < ComponentEntries.Count; i++)
				(ComponentEntries.get_Items(i) as ComponentEntry).CheckValid(CustomModule);
		}

		/// <summary>
		/// Restores the handlers saved in BeginProfile and clears ComponentReg.profileData. It then
		/// settles DemandLoadEnabled.
		/// </summary>
		public void EndProfile()
		{
			ComponentReg.profileData = null;
			DesignIntf.RegisterPropertyEditorProc = acy;
			DesignIntf.RegisterPropertyMapperProc = acz;
			DesignIntf.RegisterComponentEditorProc = ada;
			DesignIntf.RegisterSelectionEditorProc = adb;
			DesignIntf.RegisterCustomModuleProc = adc;
			Elrevia.Vcl.Units.Classes.RegisterNoIconProc = ade != null ? new NoIconProcHandler(ade.Invoke) : null;
			// A package that registered nothing has nothing to defer, so it is reported and not
			// demand-loaded.
			if (DemandLoadEnabled && !HasRegistrations)
			{
				ReportLines.Add(ResourceString("Elrevia.Vcl.Design.ComponentReg:sDemandLoadNothing"));
				DemandLoadEnabled = false;
			}
			// A forced state from SetDemandLoadState overrides the profiling result: dlEnable
			// gives true, and dlDisable gives false.
			if (DemandLoadState != TDemandLoadState.dlDefault)
				DemandLoadEnabled = DemandLoadState == TDemandLoadState.dlEnable;
		}

		/// <summary>
		/// Associates given custom module descendent class with its corresponding designers,
		/// returns true when found and its package is loaded.
		/// </summary>
		public bool LoadCustomModuleClass([System.Runtime.InteropServices.In] string AClassName, [System.Runtime.InteropServices.In] IComponentDesigner Designer)
		{
			// For each entry, looks up the designer's extension in that entry's adk list. When the
			// extension is listed, the name matches (ignoring case) and the cached flag is
			// non-null, the package is registered and the method returns true. When the extension
			// is not listed for an entry, the package is registered anyway and the loop goes on.
			bool result = false;
			for (int i = 0; i < CustomModuleEntries.Count; i++)
			{
				CustomModuleEntry ccm = CustomModuleEntries.get_Items(i) as CustomModuleEntry;
				int index = ccm.adk.IndexOf(Designer.GetExtension());
				if (index > -1)
				{
					if ((SysUtils.SameText(ccm.a, AClassName)) && (ccm.adk.get_Objects(index) != null))
					{
						// Load package from which this came by registering it
						DesignPackage.RegisterPackage();
						result = true;
						break;
					}
				}
				else
					// Unknown custom module used, register package
					DesignPackage.RegisterPackage();
			}
			return result;
		}

		public void LoadPackageCache([System.Runtime.InteropServices.In] TCustomIniFile IniFile)
		{
			ItemHolder e = new ItemHolder();
			string j;
			string k;
			string x;
			ComponentEntry cc;
			CustomModuleEntry ccm;
			// Backslashes in the package location become "|" so the whole path stays one name
			// segment under "Package Cache". "\Components" and similar suffixes then add the
			// deeper levels.
			j = "Package Cache\\" + SysUtils.StringReplace(DesignPackage.PackageLocation, "\\", "|", TReplaceFlags.rfReplaceAll);
			// When the flag is absent or false, nothing else is read and the entry lists stay as
			// they are.
			DemandLoadEnabled = IniFile.ReadBool(j, "Demand Load Package", false);
			if (DemandLoadEnabled)
			{
				k = j + "\\Components";
				TStrings l = new TStringList();
				try
				{
					IniFile.ReadSection(k, l);

					// Read cached registered component data for comparison
					Array.Resize(ref CacheItems, l.Count);
					// Each key in the Components section has the form page|unit|class. NextItem
					// splits it one field at a time.
					for (int i = 0; i < l.Count; i++)
					{
						e.Item = l.get_Strings(i);
						CacheItems[i].FPageName = NextItem(ref e);
						CacheItems[i].FUnitName = NextItem(ref e);
						CacheItems[i].FClassName = NextItem(ref e);
					}

					k = j + "\\NoIconComponents";
					l.Clear();
					IniFile.ReadSection(k + @"\Names", l);

					// Read cached component data for comparison
					ComponentEntries.Clear();
					TStrings m;
					m = new TStringList();
					try
					{
						// Each key under NoIconComponents\Names is unit|class, as written by
						// SavePackageCache. Its own subsection holds boolean values, which are
						// stored in adi as boxed bools.
						for (int i = 0; i < l.Count; i++)
						{
							e.Item = l.get_Strings(i);
							x = k + @"\" + e.Item;
							string n = NextItem(ref e);
							string q = NextItem(ref e);
							cc = new ComponentEntry(n, q, DesignPackage, this, null);
							ComponentEntries.Add(cc);
							IniFile.ReadSection(x, m);
							for (int o = 0; o < m.Count; o++)
							{
								string p = m.get_Strings(o);
								cc.adi.AddObject(p, (System.Object) (IniFile.ReadBool(x, p, false)));
							}
						}
					}
					finally
					{
						m.Free();
					}
					l.Clear();
					CustomModuleEntries.Clear();
					k = j + "\\Custom Modules";
					IniFile.ReadSection(k + @"\Names", l);
					// Read cached module data for comparison
					m = new TStringList();
					try
					{
						for (int i = 0; i < l.Count; i++)
						{
							e.Item = l.get_Strings(i);
							ccm = new CustomModuleEntry(e.Item);
							CustomModuleEntries.Add(ccm);
							x = k + @"\" + e.Item;
							m.Clear();
							IniFile.ReadSection(x, m);
							for (int o = 0; o < m.Count; o++)
								ccm.adk.AddObject(m.get_Strings(o), IniFile.ReadBool(x, m.get_Strings(o), false) ? (System.Object) true : null);
						}
					}
					finally
					{
						m.Free();
					}
				}
				finally
				{
					l.Free();
				}
			}
		}

		/// <summary>
		/// Asks the IDE for the palette services. When they are available, it calls OnBeginUpdate
		/// and then OnEndUpdate.
		/// </summary>
		public void RegisterComponentCache()
		{
			IOTAPaletteServices Services;

			Services = (IOTAPaletteServices)(ElreviaIDE.GetService(typeof(IOTAPaletteServices)));
			if (Services != null)
				Services.OnBeginUpdate();
			if (Services != null)
				Services.OnEndUpdate();
		}

		/// <summary>
		/// Always writes the demand-load flag. Entry data is written only when the flag is true,
		/// using the same key layout LoadPackageCache reads. Both logs are cleared at the end
		/// whether or not a report was written.
		/// </summary>
		public void SavePackageCache([System.Runtime.InteropServices.In] TCustomIniFile IniFile, [System.Runtime.InteropServices.DefaultParameterValue(false)] bool DoReport)
		{
			ComponentEntry cc;
			CustomModuleEntry lccm;
			string p;
			string y;
			string k;
			string x;
			TStream lstm;
			k = "Package Cache\\" + SysUtils.StringReplace(DesignPackage.PackageLocation, @"\", "|", TReplaceFlags.rfReplaceAll);
			IniFile.WriteBool(k, "Demand Load Package", DemandLoadEnabled);
			if (DemandLoadEnabled)
			{
				y = k + @"\Components";
				IniFile.EraseSection(y);
				y = k + @"\NoIconComponents";
				for (int i = 0; i < ComponentEntries.Count; i++)
				{
					cc = (ComponentEntries.get_Items(i) as ComponentEntry);
					p = SysUtils.Format("%s|%s", new object[] { cc.a, cc.b });
					x = y + @"\" + p;
					IniFile.WriteBool(y + @"\Names", p, true);
					for (int j = 0; j < cc.adi.Count; j++)
					{
						p = cc.adi.get_Strings(j);
						// The cast requires every adi object to be a non-null boxed bool, as
						// LoadPackageCache stores them.
						IniFile.WriteBool(x, p, (bool)(cc.adi.get_Objects(j)));
					}
				}
				y = k + @"\Custom Modules";
				for (int i = 0; i < CustomModuleEntries.Count; i++)
				{
					lccm = CustomModuleEntries.get_Items(i) as CustomModuleEntry;
					p = lccm.a;
					x = y + @"\" + p;
					IniFile.WriteBool(y + @"\Names", p, true);
					for (int j = 0; j < lccm.adk.Count; j++)
						IniFile.WriteBool(x, lccm.adk.get_Strings(j), lccm.adk.get_Objects(j) != null);
				}
			}
			// A report is written only when requested and SetDetailed was called during the
			// profile. The file is named after the package with its extension changed to .rpt.
			if (DoReport && DetailsSet)
			{
				lstm = new TFileStream(SysUtils.ChangeFileExt(DesignPackage.PackageName, ".rpt"), 0xFFFF);
				try
				{
					// The order matters. A forced enable with reasons puts the "disqualified" note
					// first. A forced disable with no reasons adds the "qualified" note. Only then
					// is the header inserted above all of these.
					if (ReportLines.Count > 0 && DemandLoadState == TDemandLoadState.dlEnable)
						ReportLines.Insert(0, ResourceString("Elrevia.Vcl.Design.ComponentReg:sDemandLoadDisqualifiedForced"));
					if (ReportLines.Count == 0 && DemandLoadState == TDemandLoadState.dlDisable)
						ReportLines.Add(ResourceString("Elrevia.Vcl.Design.ComponentReg:sDemandLoadQualifiedForced"));
					if (ReportLines.Count > 0)
					{
						ReportLines.Insert(0, ResourceString("Elrevia.Vcl.Design.ComponentReg:sDemandLoadReport"));
						ReportLines.SaveToStream(lstm);
					}
					// The detailed content log follows the report in the same stream, even when
					// the report part is empty.
					if (Detailed)
					{
						if (ProfileLog.Count > 0)
							ProfileLog.Insert(0, ResourceString("Elrevia.Vcl.Design.ComponentReg:sContentDetailed"));
						ProfileLog.SaveToStream(lstm);
					}
				}
				finally
				{
					lstm.Free();
				}
			}
			ReportLines.Clear();
			ProfileLog.Clear();
		}

		public void UnregisterComponentCache()
		{
		}

		/// <summary>
		/// True when no potential mismatches were found and can possibly load
		/// design package using demand loading as specified by DemandLoadState
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public bool CanDemandLoad
		{
			// The value only reflects a final decision after EndProfile, or after a cache read
			// that found the flag.
			get
			{
				return DemandLoadEnabled;
			}
		}

		/// <summary>
		/// These members forward to TObjectHelper with this instance or the given class reference.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		public Elrevia.Delphi.ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(TProfileData.ProfileDataClassRef Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		public static bool ClassNameIs(TProfileData.ProfileDataClassRef Self, [System.Runtime.InteropServices.In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		public static Elrevia.Delphi.ClassReference ClassParent(TProfileData.ProfileDataClassRef Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		public static System.Type ClassInfo(TProfileData.ProfileDataClassRef Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		public static bool InheritsFrom(TProfileData.ProfileDataClassRef Self, Elrevia.Delphi.ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(TProfileData.ProfileDataClassRef Self, [System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		public static string MethodName(TProfileData.ProfileDataClassRef Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}

		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref System.Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Adds the package under its location string unless that exact string is already present,
		/// so the same location is never listed twice.
		/// </summary>
		private static void AddPackageLocation([System.Runtime.InteropServices.In] TProfileData e, TInstalledPackage f, bool g)
		{
			if (e.PackageLocations.IndexOf(f.PackageLocation) < 0)
				e.PackageLocations.AddObject(f.PackageLocation, f);
		}

		/// <summary>
		/// Runs ComponentReg's static constructor before any TProfileData member is used.
		/// </summary>
		static TProfileData()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ComponentReg).TypeHandle);
		}

		/// <summary>
		/// Looks up the identifier among ComponentReg's resource strings.
		/// </summary>
		private static string ResourceString(string Ident)
		{
			return Elrevia.Delphi.Units.System.LoadResourceString(typeof(ComponentReg), Ident);
		}

		/// <summary>
		/// Returns the text before the first "|" and leaves the rest after it in e.Item. For
		/// "Std|Unit1|TFoo", Pos gives the 1-based position 4, so the method returns "Std" and
		/// leaves "Unit1|TFoo".
		/// </summary>
		private static string NextItem([System.Runtime.InteropServices.In] ref ItemHolder e)
		{
			string s = e.Item ?? "";
			int f = Elrevia.Delphi.Units.System.Pos("|", s);
			// No separator is found, so the whole string is returned and e.Item becomes empty. A
			// null or empty item yields "" both ways.
			if (f == 0)
				f = int.MaxValue;
			string g = s.Substring(0, Math.Min(f - 1, s.Length));
			e.Item = s.Substring(Math.Min(f, s.Length));
			return g;
		}

		/// <summary>
		/// A linear search that compares the entry's a with the unit name and its b with the class
		/// name, both ignoring case. It returns the first match, or null when there is none.
		/// </summary>
		private static ComponentEntry FindComponentEntry([System.Runtime.InteropServices.In] TProfileData e, [System.Runtime.InteropServices.In] string f, [System.Runtime.InteropServices.In] string g)
		{
			ComponentEntry result;
			for (int h = 0; h < e.ComponentEntries.Count; h++)
			{
				result = e.ComponentEntries.get_Items(h) as ComponentEntry;
				if (SysUtils.SameText(result.a, f) && (SysUtils.SameText(result.b, g)))
					return result;
			}

			return null;
		}

	}
}
