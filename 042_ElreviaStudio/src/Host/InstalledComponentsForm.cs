/*
 * Shows a tabbed dialog for choosing which .NET assembly components, ActiveX controls and design
 * packages appear in the IDE toolbox, and which folders are searched for assemblies. Each tab is
 * filled only the first time it is shown, guarded by a load flag per tab. The first activation
 * runs LoadItems, which creates a separate AppDomain for loading candidate assemblies, looks up
 * the IDE services and restores the last tab and window size from the registry. The .NET list
 * merges installed components, items cached in the project document and newly found assemblies,
 * with duplicates matched on assembly path and type name. Checkbox and category choices reach the
 * install, search path and package services only in buttonOk_Click, while reset, cache clearing
 * and package removal act at once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml;

using Elrevia.Studio.ToolsAPI;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Host
{
	/// <summary>
	/// Summary description for InstalledComponentsForm.
	/// </summary>
	public class InstalledComponentsForm : Form
	{
		#region private classes
		/// <summary>
		/// List row for one .NET toolbox item, with columns for name, category, namespace, assembly
		/// name and version, and assembly path; two rows are equal when they point at the same type
		/// in the same file.
		/// </summary>
		private class ComponentListViewItem : ListViewItem
		{
			private ToolboxItem toolboxItem;
			private string categoryName;
			private Hashtable assemblyLocationHash;
			private string location;
			/// <summary>
			/// These five static fields cache localized category names for all rows, so each
			/// resource string is fetched at most once per process.
			/// </summary>
			private static string strCatWindowsForms;
			private static string strCatWebControls;
			private static string strCatDirServices;
			private static string strCatGeneral;
			private static string strCatVbComp;

			/// <summary>
			/// The install service argument is accepted but not stored; the shared location table
			/// is stored before Initialize runs because Initialize reads it.
			/// </summary>
			public ComponentListViewItem(
				ToolboxItem toolboxItem,
				string categoryName,
				IOTAComponentInstallService installService,
				Hashtable assemblyLocationHash)
			{
				this.assemblyLocationHash = assemblyLocationHash;
				Initialize(toolboxItem, categoryName);
				// New rows start checked; AddComponentToList sets the real checked state after
				// inserting a new row.
				Checked = true;
			}

			/// <summary>
			/// Picks a category from the full type name by prefix, first match wins, so the
			/// System.Windows.Forms, System.Web, System.DirectoryServices and System.Data tests
			/// must stay ahead of the bare "System" test; for example "System.Data.DataSet" gives
			/// "Data Components" while "System.Timers.Timer" gives "Components", and an unmatched
			/// prefix falls back to the general category.
			/// </summary>
			private string CategoryNameFromType(string t)
			{
				// This algorithm is brittle.
				if (t.StartsWith("System.Windows.Forms"))
				{
					if (strCatWindowsForms == null)
						strCatWindowsForms = GlobalResources.GetString("strCatWindowsForms");

					return strCatWindowsForms;
				}
				else if (t.StartsWith("System.Web"))
				{
					if (strCatWebControls == null)
						strCatWebControls = GlobalResources.GetString("strCatWebControls");

					return strCatWebControls;
				}
				else if (t.StartsWith("System.DirectoryServices"))
				{
					if (strCatDirServices == null)
						strCatDirServices = GlobalResources.GetString("strCatDirServices");
					return strCatDirServices;
				}
				else if (t.StartsWith("System.Data"))
					return @"Data Components";
				else if (t.StartsWith("System"))
					return @"Components";
				else if (t.StartsWith("Microsoft.VisualBasic"))
				{
					if (strCatVbComp == null)
						strCatVbComp = GlobalResources.GetString("strCatVbComp");
					return strCatVbComp;
				}
				else if (t.StartsWith("C1."))
					return @"ComponentOne";
				else if (t.StartsWith("SoftwareFX"))
					return @"Software FX";
				else if (t.StartsWith("CrystalDecisions"))
					return @"Crystal Reports";
				else
				{
					if (strCatGeneral == null)
						strCatGeneral = GlobalResources.GetString("strGeneralCat");
					return strCatGeneral;
				}
			}

			/// <summary>
			/// Fills the row from a toolbox item; a null category is derived from the type name,
			/// and a null assembly name stops the method after the name is set, leaving the row
			/// without sub-items.
			/// </summary>
			public void Initialize(ToolboxItem toolboxItem, string categoryName)
			{
				this.toolboxItem = toolboxItem;
				if (categoryName == null)
					categoryName = CategoryNameFromType(toolboxItem.TypeName);
				this.categoryName = categoryName;

				this.Text = toolboxItem.DisplayName;

				AssemblyName assemblyName = toolboxItem.AssemblyName;

				string version;
				if (assemblyName != null)
					version = string.Format("{0} ({1})", assemblyName.Name, assemblyName.Version);
				else
					return;

				// The assembly path is resolved through TypeResolutionService only on a miss, and
				// the result is stored in the table shared by all rows, so each key is resolved
				// once per dialog.
				this.location = (string)this.assemblyLocationHash[assemblyName];
				if (this.location == null)
				{
					location = TypeResolutionService.DefaultResolution.GetPathOfAssembly(assemblyName);
					this.assemblyLocationHash[assemblyName] = location;
				}

				// Takes the namespace by cutting at the last dot, so "System.Windows.Forms.Button"
				// becomes "System.Windows.Forms"; a name with no dot, or one whose only dot is at
				// position 0, is kept whole.
				string namesp = toolboxItem.TypeName;
				int i = namesp.LastIndexOf(".");
				if (i > 0)
					namesp = namesp.Remove(i, namesp.Length - i);

				// The sub-item order must match the column order set up in InitializeComponent,
				// since the sorter and the CategoryName setter address columns by index.
				SubItems.Add(categoryName);
				SubItems.Add(namesp);
				SubItems.Add(version);
				SubItems.Add(location);
			}
			public ToolboxItem ToolboxItem
			{
				get
				{
					return toolboxItem;
				}
			}

			public string CategoryName
			{
				get { return categoryName; }
				set
				{
					if (categoryName != value)
					{
						categoryName = value;
						// Index 1 is the category column, because index 0 is the item's own text.
						SubItems[1].Text = value;
					}
				}
			}

			/// <summary>
			/// AddComponentToList finds duplicates with ArrayList.IndexOf, which calls this method:
			/// the file path is compared ignoring case and the type name exactly, so the same type
			/// reached through differently cased paths counts as one row.
			/// </summary>
			public override bool Equals(object o)
			{
				ComponentListViewItem item = o as ComponentListViewItem;
				if (item != null)
				{
					if (string.Compare(location, item.location, true) == 0 &&
						toolboxItem.TypeName == item.toolboxItem.TypeName)
						return true;
				}
				return false;
			}

			/// <summary>
			/// Combines the path and type name hashes; a path that differs only in case gives a
			/// different hash, and a row with a null location throws here.
			/// </summary>
			public override int GetHashCode()
			{
				return this.location.GetHashCode() + this.toolboxItem.TypeName.GetHashCode();
			}
		}

		/// <summary>
		/// Compares list rows by the text of one column, using the culture-aware String.CompareTo,
		/// so any column sorts alphabetically and ascending only.
		/// </summary>
		private class ListViewSorter : IComparer
		{
			private int sortColumn;

			public ListViewSorter()
			{
			}

			int IComparer.Compare(Object x, Object y)
			{
				ListViewItem itemx = (ListViewItem)x;
				ListViewItem itemy = (ListViewItem)y;
				int sc = sortColumn;
				// Column 0 is the row's own text, and higher indexes are the added sub-items.
				return itemx.SubItems[sc].Text.CompareTo(itemy.SubItems[sc].Text);
			}

			public int SortColumn
			{
				get { return sortColumn; }
				set { sortColumn = value; }
			}
		}

		/// <summary>
		/// List row for one ActiveX control, built either from registry data found by a scan or
		/// from an AxToolboxItem that is already installed; in the first case the toolbox item is
		/// created only when it is first asked for.
		/// </summary>
		private class ActiveXListViewItem : ListViewItem
		{
			private string classid;
			private string filename;
			private Bitmap icon;
			private string categoryName;
			private ToolboxItem toolboxItem;
			private string typeLibraryGuid;
			private string version;
			private string lcid;

			/// <summary>
			/// Registry-scan constructor: no toolbox item exists yet, so InsureToolboxItem builds
			/// one on demand from the file, type library and class id kept here.
			/// </summary>
			public ActiveXListViewItem(string name, string filename, string typeLibraryGuid,
				string classid, Bitmap icon, string categoryName)
			{
				this.Text = name;
				this.filename = filename;
				this.typeLibraryGuid = typeLibraryGuid;
				this.classid = classid;
				this.icon = icon;
				this.categoryName = categoryName;
				this.version = null;

				this.SubItems.Add(categoryName);
				this.SubItems.Add(filename);
				this.SubItems.Add(typeLibraryGuid);
			}

			/// <summary>
			/// Wraps an installed AxToolboxItem; because toolboxItem is set, InsureToolboxItem
			/// never rebuilds it and ValidToolboxItem returns true.
			/// </summary>
			public ActiveXListViewItem(AxToolboxItem item, string categoryName)
			{
				this.Text = item.DisplayName;
				this.toolboxItem = item;
				this.filename = item.Filename;
				this.typeLibraryGuid = item.TypeLibraryGuid;
				this.version = null;
				this.lcid = null;
				this.classid = null;
				this.icon = item.Bitmap;
				this.categoryName = categoryName;

				this.SubItems.Add(categoryName);
				this.SubItems.Add(filename);
				this.SubItems.Add(typeLibraryGuid);
			}

			public Bitmap Icon
			{
				get { return this.icon; }
			}

			public string CategoryName
			{
				get
				{
					return categoryName;
				}
			}

			/// <summary>
			/// Builds the AxToolboxItem on first use: the type library guid, version and locale
			/// come from the file if no guid is known, otherwise from the registry, and every
			/// failure in these steps is swallowed.
			/// </summary>
			private void InsureToolboxItem()
			{
				if (this.toolboxItem == null)
				{
					if (this.typeLibraryGuid == null)
					{
						try
						{
							// Reading the type library also supplies the version and locale; if it
							// throws, the guid stays null and the next block is skipped.
							TypeLibrary typelib = new TypeLibrary(filename);
							this.typeLibraryGuid = "{" + typelib.Guid.ToString() + "}";
							this.version = typelib.Version;
							this.lcid = typelib.Lcid.ToString();
						}
						catch
						{
						}
					}
					if (typeLibraryGuid != null && version == null)
					{
						// With only a guid known, the highest numeric version subkey under
						// HKCR\TypeLib\{guid} is chosen; for subkeys "1.0", "2.1" and "abc", "abc"
						// fails to parse and is skipped, so "2.1" wins.
						Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"TypeLib\" + typeLibraryGuid);
						if (key != null)
						{
							string[] versions = key.GetSubKeyNames();
							double dversion = 0.0;
							for (int i = 0; i < versions.Length; i++)
							{
								try
								{
									double d = Double.Parse(versions[i]);
									if (d > dversion)
									{
										dversion = d;
										this.version = versions[i];
									}
								}
								catch
								{
								}
							}
							key.Close();
						}
						// With no locale read from a file, locale "0" is used for the
						// registry-derived version.
						if (lcid == null)
							lcid = "0";
					}
					// The bitmap and the row's display text are copied onto the new item so the
					// toolbox shows the same icon and name as the list.
					this.toolboxItem = new AxToolboxItem(typeLibraryGuid, version, lcid, classid, filename);
					this.toolboxItem.Bitmap = this.icon;
					this.toolboxItem.DisplayName = this.Text;
				}
			}

			/// <summary>
			/// Reading this property can trigger a type library or registry lookup through
			/// InsureToolboxItem.
			/// </summary>
			public ToolboxItem ToolboxItem
			{
				get
				{
					InsureToolboxItem();
					return this.toolboxItem;
				}
			}

			/// <summary>
			/// Tells whether a toolbox item already exists without building one; buttonOk_Click
			/// uses it so unchecked rows that were never built are skipped.
			/// </summary>
			public bool ValidToolboxItem()
			{
				return this.toolboxItem != null;
			}
		}

		/// <summary>
		/// Wraps package information for the checked package list, which shows and sorts entries by
		/// ToString.
		/// </summary>
		private class PackageInfo
		{
			private IOTAPackageInformation info;
			private string displayStr;

			public PackageInfo(IOTAPackageInformation info)
			{
				this.info = info;
			}

			/// <summary>
			/// The display string is computed once: the package's display name, or the file name of
			/// its location if that name is null or empty.
			/// </summary>
			public override string ToString()
			{
				if (displayStr == null)
				{
					displayStr = info.DisplayName;
					if (displayStr == null || displayStr.Length == 0)
						displayStr = System.IO.Path.GetFileName(info.PackageLocation);
				}
				return displayStr;
			}

			public IOTAPackageInformation Info
			{
				get
				{
					return info;
				}
			}
		}
		#endregion

		/// <summary>
		/// Search path service: its expanded paths are scanned for DLLs, and its raw entries fill
		/// and are rewritten from the search path tab.
		/// </summary>
		private Elrevia.Studio.ToolsAPI.IOTAAssemblySearchPathService globalSearchPaths = null;
		/// <summary>
		/// Help keyword for the current tab, updated as tabs change and used by the Help button and
		/// F1.
		/// </summary>
		private string helpKeyword = "InstalledNETComponents";
		// This is the domain responsible for loading the assemblies
		// discovered during search phase.  This is done in a separate domain
		// so that all loaded assemblies can be unloaded.
		private AppDomain toolboxLoadDomain;
		// Used to manipulate ToolboxItems defined in the registry
		private ToolboxItemLoader itemLoader;
		// Used to manipulate the existing tool state saved with the project
		private ToolboxItemPersister cachedItems;
		// The basic piece of the standard Forms.Design svcs
		private IToolboxService toolboxService;
		// The basic piece of the standard Forms.Design svcs
		private IUIService uiService;
		/// <summary>
		/// Persistence manager that supplies the XML document holding the cached items and cached
		/// assembly names.
		/// </summary>
		private IOTAPersistenceManager persistenceManager;
		private IOTAComponentInstallService installService;
		/// <summary>
		/// Package install service, looked up the first time the packages tab loads; null until
		/// then or if the IDE does not provide it.
		/// </summary>
		private IOTAPackageInstallService pis;
		private IOTABitmapService bitmapService;
		/// <summary>
		/// The persistence document read in LoadItems; the cached item and assembly name sections
		/// are written into it and saved back.
		/// </summary>
		private XmlDocument doc;
		// Need this because o.Equals(o) for Types created by different
		// Type resolvers does not compare favorably.
		private const string cachedAssembliesNode = "CachedInstalledAssemblies";
		/// <summary>
		/// Rows of the .NET list in insertion order, searched with IndexOf so
		/// ComponentListViewItem.Equals decides duplicates.
		/// </summary>
		private ArrayList typeNameHash;
		/// <summary>
		/// ActiveX rows keyed by display name, so a control found both installed and in the
		/// registry scan gets a single row.
		/// </summary>
		private Hashtable axTypeHash;
		/// <summary>
		/// Assembly path per AssemblyName object, shared by every ComponentListViewItem; it is
		/// cleared by reset.
		/// </summary>
		private Hashtable assemblyLocationHash;
		/// <summary>
		/// Set while the constructor removes tabs so tabControl1_SelectedIndexChanged ignores the
		/// index changes this causes.
		/// </summary>
		private bool ignoreChange;
		/// <summary>
		/// These two flags record removed tabs so the visible tab index can be mapped back to the
		/// fixed 0 to 3 numbering the load switch uses.
		/// </summary>
		private bool vclComponentsTabRemoved;
		private bool axComponentsTabRemoved;
		private FolderBrowser folderBrowser = null;
		/// <summary>
		/// Maps a package path to its PackageInfo; it is built case-insensitive so the same file
		/// chosen with different casing is recognised.
		/// </summary>
		private Hashtable netComponentHashes;
		/// <summary>
		/// Makes LoadItems run only once per dialog instance.
		/// </summary>
		private bool loaded;
		/// <summary>
		/// Visible tab index, restored from and saved to the registry.
		/// </summary>
		private int lastTab;
		/// <summary>
		/// Window size read from the registry; zero means no saved value, and the activation
		/// handler then keeps the current size.
		/// </summary>
		private int savedWidth;
		private int savedHeight;
		/// <summary>
		/// Creates the folder browser on first use and keeps it, so later dialogs start from the
		/// previous state.
		/// </summary>
		private FolderBrowser GetBrowser
		{
			get
			{
				if (folderBrowser == null)
				{
					folderBrowser = new FolderBrowser();
					folderBrowser.ShowTextBox = true;
					folderBrowser.Description = GlobalResources.GetString("strSelectSearchPath");
				}
				return folderBrowser;
			}
		}

		/// <summary>
		/// Setting the status text also pumps pending window messages, so the text paints during
		/// long synchronous loads; this pumping is also the only point where a Cancel click can be
		/// processed mid-load.
		/// </summary>
		private string StatusMessage
		{
			get
			{
				return statusBarPanel.Text;
			}
			set
			{
				statusBarPanel.Text = value;
				ProcessApplicationMessages();
			}
		}

		/// <summary>
		/// Fetches the IDE's IUIService on first use and caches it.
		/// </summary>
		private System.Windows.Forms.Design.IUIService UIService
		{
			get
			{
				if (uiService == null)
					uiService = (System.Windows.Forms.Design.IUIService)ElreviaIDE.GetService(typeof(System.Windows.Forms.Design.IUIService));
				return uiService;
			}
		}

		/// <summary>
		/// Runs Application.DoEvents inside a CursorKeeper built from the current cursor.
		/// </summary>
		internal static void ProcessApplicationMessages()
		{
			using (new CursorKeeper(Cursor.Current))
			{
				Application.DoEvents();
			}
		}

		/// <summary>
		/// Separate sorters per list, so each list remembers its own sort column.
		/// </summary>
		private ListViewSorter listViewSorter = new ListViewSorter();
		private ListViewSorter axListViewSorter = new ListViewSorter();
		private bool axLoaded;
		/// <summary>
		/// Static, so the ActiveX registry scan result is shared by every instance of this dialog
		/// and the slow scan runs once per process; reset does not clear it.
		/// </summary>
		private static ArrayList cachedAxItems;
		/// <summary>
		/// These two flags make LoadComponents and LoadSearchPaths run once; reset and cache
		/// clearing set componentsLoaded back to false to force a reload.
		/// </summary>
		private bool componentsLoaded;
		private bool searchPathsLoaded;
		/// <summary>
		/// okayClicked tells the Closed handler whether to reload packages; cancelClicked is polled
		/// between search folders in LoadComponents.
		/// </summary>
		private bool okayClicked;
		private bool cancelClicked;

		// kick us off on first activation
		private bool firstActivationDone;

		#region Construction
		/// <summary>
		/// Builds the controls, then removes tabs: the packages tab goes only when the IDE has no
		/// package install service, and the ActiveX tab is always removed.
		/// </summary>
		public InstalledComponentsForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.assemblyLocationHash = new Hashtable();

			// Each removal is wrapped in ignoreChange so the selection change it causes does not
			// start a load before LoadItems has set up the services.
			if (ElreviaIDE.GetService(typeof(IOTAPackageInstallService)) == null)
			{
				vclComponentsTabRemoved = true;
				ignoreChange = true;
				tabControl1.Controls.Remove(this.tabPageVclComponents);
				tabControl1.SelectedIndex = 0;
				ignoreChange = false;
			}

			axComponentsTabRemoved = true;
			ignoreChange = true;
			tabControl1.Controls.Remove(this.tabPageAxComponents);
			tabControl1.SelectedIndex = 0;
			ignoreChange = false;
		}

		#endregion

		#region Loading

		/// <summary>
		/// Runs once on first activation: sets the layout, creates the load AppDomain, looks up
		/// services, restores the last tab and size, and loads that tab's content; if setup fails,
		/// the domain is unloaded and the exception rethrown.
		/// </summary>
		private void LoadItems()
		{
			if (loaded)
				return;
			using (CursorKeeper cursor = new CursorKeeper(Cursors.WaitCursor))
			{
					// The flag is set before any work, so a failure partway through is not retried
					// on a later call.
					loaded = true;
					// Because the ActiveX tab is removed, the .NET tab's list and group box are
					// stretched and aligned to fill the space, with controls moved to the ActiveX
					// tab's positions.
					lstvwComponents.Anchor = lstvwComponents.Anchor | AnchorStyles.Bottom;
					groupBoxItem.Anchor = groupBoxItem.Anchor | AnchorStyles.Bottom;
					groupBoxItem.Top = groupBox1.Top;
					
					label2.Left = label3.Left;
					textBoxCategory.Left = textBoxAxCat.Left;
					buttonBrowse.Left = buttonSelectAx.Left;

					StatusMessage = GlobalResources.GetString("strCreatingAppDomain");

					// Create an AppDomain to perform cataloging of tool box items.  This domain
					// can be unloaded when we are done.  That will get rid of all loaded items.
					AppDomainSetup setup = new AppDomainSetup();
					AppDomainSetup parentsetup = AppDomain.CurrentDomain.SetupInformation;
					// The new domain's base directory is the folder holding this assembly, taken
					// from its escaped code base URI, so types from this assembly can be created
					// inside it.
					setup.ApplicationBase = System.IO.Path.GetDirectoryName(new System.Uri(typeof(InstalledComponentsForm).Assembly.EscapedCodeBase).LocalPath);
					setup.ApplicationName = parentsetup.ApplicationName;
					setup.CachePath = parentsetup.CachePath;
					setup.ConfigurationFile = parentsetup.ConfigurationFile;

					// Assemblies loaded here can be released by unloading this domain, which
					// Dispose and the failure path below do.
					toolboxLoadDomain = AppDomain.CreateDomain("ToolboxLoadDomain", null, setup);

					// Hook up services needed to edit boxes and to update the toolbox.
					installService = (IOTAComponentInstallService)ElreviaIDE.GetService(typeof(IOTAComponentInstallService));
					// An install service with no components is asked to load its saved state
					// first, so installed items appear on the first tab.
					if (installService != null && installService.InstalledComponents.Length == 0)
						installService.LoadState();
					
					globalSearchPaths = (IOTAAssemblySearchPathService)ElreviaIDE.GetService(typeof(IOTAAssemblySearchPathService));
					toolboxService = (IToolboxService)ElreviaIDE.GetService(typeof(IToolboxService));
					persistenceManager = (IOTAPersistenceManager)ElreviaIDE.GetService(typeof(IOTAPersistenceManager));
					// persistenceManager is used without a null check, so the dialog needs the IDE
					// to provide that service.
					doc = persistenceManager.GetDocument();

					try
					{
						// set up the searching and instantiating structures
						System.Runtime.Remoting.ObjectHandle o = toolboxLoadDomain.CreateInstance(this.GetType().Assembly.FullName,
							@"Elrevia.Studio.Host.ToolboxItemLoader");
						// The loader and the validation helper are created inside the load domain
						// from this assembly by full type name, then unwrapped into usable
						// references.
						itemLoader = (ToolboxItemLoader)o.Unwrap();

						System.Runtime.Remoting.ObjectHandle o2 = toolboxLoadDomain.CreateInstance(this.GetType().Assembly.FullName, @"Elrevia.Studio.Host.AssemblyValidateHelper");
						AssemblyValidateHelper vHelper = (AssemblyValidateHelper)o2.Unwrap();
						// The helper in the new domain is given the validation flag and message
						// held by the static fields in this domain, since static fields are not
						// shared across domains.
						vHelper.DoValidateProp = AssemblyValidateHelper.doValidate;
						vHelper.ValidationErrorMessageProp = AssemblyValidateHelper.validationErrorMessage;

						cachedItems = new ToolboxItemPersister(toolboxService);
						lstvwComponents.ListViewItemSorter = listViewSorter;
						listViewAxComponents.ListViewItemSorter = axListViewSorter;

						IOTAService iotaService = (IOTAService)ElreviaIDE.GetService(typeof(IOTAService));
						// Saved tab and size live under the IDE's base registry key; the values
						// are cast to int, so the registry must store them as DWORDs.
						Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(iotaService.BaseRegistryKey + @"\InstalledComponents");
						if (key != null)
						{
							lastTab = (int)key.GetValue("LastTab", 0);
							savedWidth = (int)key.GetValue("Width", this.Width);
							savedHeight = (int)key.GetValue("Height", this.Height);
							key.Close();
							// A saved tab index beyond the current tab count, for example after a
							// tab is removed, falls back to the first tab.
							if (lastTab >= tabControl1.TabCount)
								lastTab = 0;
							tabControl1.SelectedIndex = lastTab;
						}
						else
						{
							lastTab = 0;
						}
						// Maps the visible index to the switch numbering: with the ActiveX tab
						// removed, visible tab 1 is case 2, the packages tab, and visible tab 2 is
						// case 3, the search paths tab.
						if (axComponentsTabRemoved && lastTab > 0)
							lastTab++;
						switch (lastTab)
						{
							case 0:
								LoadComponents(true);
								break;
							case 1:
								LoadAxComponents();
								break;
							case 2:
								LoadVclDotNetComponents();
								break;
							case 3:
								LoadSearchPaths();
								break;
						}
					}
					catch
					{
						itemLoader = null;
						AppDomain.Unload(toolboxLoadDomain);
						toolboxLoadDomain = null;
						throw;
					}
			}
		}

		/// <summary>
		/// Adds an installed ActiveX item unless a row with the same display name exists, in which
		/// case the existing row is returned unchanged.
		/// </summary>
		private ActiveXListViewItem AddAxItem(AxToolboxItem toolboxItem, string category, bool isChecked)
		{
			if (axTypeHash == null)
				axTypeHash = new Hashtable();
			ActiveXListViewItem item = axTypeHash[toolboxItem.DisplayName] as ActiveXListViewItem;
			if (item == null)
			{
				item = new ActiveXListViewItem(toolboxItem, category);
				axTypeHash.Add(toolboxItem.DisplayName, item);
				listViewAxComponents.Items.Add(item);
				if (toolboxItem.Bitmap != null)
				{
					// The row's image is the bitmap just appended, or index 0, the generic control
					// image added by LoadAxComponents, when there is no bitmap.
					imageListAx.Images.Add(toolboxItem.Bitmap);
					item.ImageIndex = imageListAx.Images.Count - 1;
				}
				else
				{
					item.ImageIndex = 0;
				}
				item.Checked = isChecked;
			}
			return item;
		}

		/// <summary>
		/// Adds the rows from the static scan cache whose name is not listed yet, always unchecked;
		/// the rows themselves are reused, so their image indexes are reassigned against this
		/// dialog's image list.
		/// </summary>
		private void LoadCachedAxComponents()
		{
			for (int i = 0; i < cachedAxItems.Count; i++)
			{
				ActiveXListViewItem item = (ActiveXListViewItem)cachedAxItems[i];
				if (axTypeHash[item.Text] == null)
				{
					if (item.Icon != null)
					{
						imageListAx.Images.Add(item.Icon);
						item.ImageIndex = imageListAx.Images.Count - 1;
					}
					else
					{
						item.ImageIndex = 0;
					}
					item.Checked = false;
					listViewAxComponents.Items.Add(item);
					axTypeHash.Add(item.Text, item);
				}
			}
		}
		/// <summary>
		/// Loads a control's toolbox bitmap named by the default value of
		/// HKCR\CLSID\{id}\ToolboxBitmap32, written as "module,resource id"; it returns null if the
		/// key, value or resource is missing or any step throws.
		/// </summary>
		private Bitmap GetAxIcon(string classid, string filename)
		{
			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"CLSID\" + classid + @"\ToolboxBitmap32");
			if (key != null)
			{
				string bitmapId = (string)key.GetValue(null);
				if (bitmapId != null)
				{
					// A missing or unparsable id leaves resource id 0; for "[!foo.ocx],3" with
					// filename C:\x\foo.ocx, module becomes C:\x\foo.ocx and id 3.
					string[] val = bitmapId.Split(new Char[] { ',' });
					string module = val[0];
					int id = 0;
					try
					{
						if (val.Length > 1)
							id = Int32.Parse(val[1]);
					}
					catch
					{}
					try
					{
						// A module written as "[!" plus the control's own file name plus "]",
						// compared ignoring case, means the control's file itself.
						if (String.Compare(module, @"[!" + System.IO.Path.GetFileName(filename) + @"]", true) == 0)
							module = filename;
						if (bitmapService == null)
							bitmapService = (IOTABitmapService)ElreviaIDE.GetService(typeof(IOTABitmapService));
						IntPtr hbitmap = bitmapService.LoadFromResourceID(module, id);
						if (hbitmap != System.IntPtr.Zero)
						{
							Bitmap bitmap = Image.FromHbitmap(hbitmap);
							// MakeTransparent makes the bitmap's default transparent colour
							// see-through.
							bitmap.MakeTransparent();
							return bitmap;
						}
					}
					catch
					{}
				}
			}
			return null;
		}

		/// <summary>
		/// Fills the ActiveX list once: installed ActiveX items first, checked, then the static
		/// scan cache if present, otherwise a full scan of HKCR\CLSID that also fills the cache.
		/// </summary>
		private void LoadAxComponents()
		{
			if (axLoaded)
				return;
			using (new CursorKeeper(Cursors.WaitCursor))
			{
				SetUpdateState(true);
				try
				{
					axLoaded = true;
					//  transparent color same as our software fx components call huge objects
					Bitmap imgNativeComponent = (Bitmap)pictureBox1.Image;
					// Image 0 is the generic control image, made transparent using its bottom-left
					// pixel; AddAxItem, AddAxControl and buttonOk_Click rely on it being first.
					imageListAx.Images.Add(imgNativeComponent, imgNativeComponent.GetPixel(0, imgNativeComponent.Height - 1));

					if (axTypeHash == null)
						axTypeHash = new Hashtable();

					IOTAInstalledToolboxItem[] tools = installService.InstalledComponents;
					for (int i = 0; i < tools.Length; i++)
					{
						ToolboxItem toolboxItem = tools[i].ToolboxItem;
						if (toolboxItem is AxToolboxItem)
						{
							AddAxItem((AxToolboxItem)toolboxItem, tools[i].CategoryName, true);
						}
					}

					// With the cache filled, the method returns early; the finally block still
					// ends the list update and re-enables the controls.
					if (cachedAxItems != null)
					{
						LoadCachedAxComponents();
						return;
					}
					else
					{
						cachedAxItems = new ArrayList();
					}
					
					// search the reg for all classes with the "Control" subkey
					Microsoft.Win32.RegistryKey classidkeys = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"CLSID");
					if (classidkeys != null)
					{
						string[] subkeys = classidkeys.GetSubKeyNames();
						for (int i = 0; i < subkeys.Length; i++)
						{
							StatusMessage = GlobalResources.GetString("strCheckingReg") + subkeys[i];

							// Every CLSID subkey is tested, and only those with a Control subkey
							// and an InprocServer32 entry produce a row.
							ActiveXListViewItem item = AddAxControl(subkeys[i], null);
							if (item != null)
								cachedAxItems.Add(item);
						}
						classidkeys.Close();
					}
				}
				finally
				{
					SetUpdateState(false);
				}
			}
		}

		/// <summary>
		/// Creates or finds the row for one class id if the registry marks it as a control and
		/// names an in-process server; the type library comes from the caller or the class's
		/// TypeLib key.
		/// </summary>
		private ActiveXListViewItem AddAxControl(string classid, string typelibrary)
		{
			Microsoft.Win32.RegistryKey controlkey = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"CLSID\" + classid + @"\Control");
			if (controlkey != null)
			{
				controlkey.Close();
				Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(@"CLSID\" + classid);
				if (key != null)
				{
					string name = (string)key.GetValue(null);
					string filename = null;
					// Controls without an InprocServer32 key, such as out-of-process servers, are
					// rejected.
					Microsoft.Win32.RegistryKey key2 = key.OpenSubKey(@"InprocServer32");
					if (key2 != null)
					{
						filename = (string)key2.GetValue(null);
						key2.Close();
					}
					else
					{
						key.Close();
						return null;
					}
					if (typelibrary == null)
					{
						Microsoft.Win32.RegistryKey key3 = key.OpenSubKey(@"TypeLib");
						if (key3 != null)
						{
							typelibrary = (string)key3.GetValue(null);
							key3.Close();
						}
					}
					Bitmap bitmap = GetAxIcon(classid, (string)filename);
					// Rows are matched by the class's display name, so an existing row is returned
					// as is and the icon just loaded is not used.
					ActiveXListViewItem item = axTypeHash[name] as ActiveXListViewItem;
					if (item == null)
					{
						item = new ActiveXListViewItem(name, filename, typelibrary, classid, bitmap, "ActiveX");
						if (item.Icon != null)
						{
							imageListAx.Images.Add(item.Icon);
							item.ImageIndex = imageListAx.Images.Count - 1;
						}
						else
						{
							item.ImageIndex = 0;
						}
						listViewAxComponents.Items.Add(item);
						axTypeHash.Add(item.Text, item);
					}
					key.Close();
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// Adds a toolbox item to the .NET list or merges it into the matching row, and always
		/// appends its bitmap and points the row at it.
		/// </summary>
		private ComponentListViewItem AddComponentToList(ToolboxItem toolboxItem, string category, bool isChecked, bool ignoreIfExists)
		{
			StatusMessage = string.Format(GlobalResources.GetString("strLoadingComponent"), toolboxItem.DisplayName);

			// The temporary row resolves and caches the assembly path, which Equals needs for the
			// duplicate lookup.
			ComponentListViewItem item = new ComponentListViewItem(toolboxItem, category, installService, assemblyLocationHash);
			int index = typeNameHash.IndexOf(item);
			if (index >= 0)
			{
				item = (ComponentListViewItem)typeNameHash[index];
				// With ignoreIfExists, an existing row is returned before its image is touched, so
				// installed state beats project-cached state.
				if (ignoreIfExists)
				{
					return item;
				}
				// A checked addition refreshes an existing row from the new item and category; an
				// unchecked one keeps the row as it is and changes only the image.
				if (isChecked)
					item.Initialize(toolboxItem, category);
			}
			else
			{
				typeNameHash.Add(item);				
				lstvwComponents.Items.Add(item);
				item.Checked = isChecked;
			}
			// The image is appended for both new and existing rows, so every call adds one image
			// to imageList1.
			imageList1.Images.Add(toolboxItem.Bitmap);
			item.ImageIndex = imageList1.Images.Count - 1;
			return item;
		}

		/// <summary>
		/// Builds the .NET list from installed items, optionally cached items, and assemblies found
		/// in the search folders, then caches the scan result in the persistence document and sorts
		/// the list.
		/// </summary>
		private void LoadComponents(bool loadCachedItems)
		{
			if (componentsLoaded)
				return;
			// The flag is set before the work, so an exception or cancel does not make the next
			// tab switch retry.
			componentsLoaded = true;
			using (new CursorKeeper(Cursors.WaitCursor))
			{
				SetUpdateState(true);
				try
				{
					// 
					// Implmentation notes:
					// This update algorithm keeps three collections of tool
					// box items while calculating the updated state:
					// 1. Items loaded from the GAC and add-in directories
					// 2. Items sited by the IComponentInstallService
					// 3. Items cached by us that were loaded previously.
					//
					// If the IComponentInstallService does not have anything cached,
					// merge in the informaiton from our project state as well as the
					// information from our initial state.  This algoritm will simply
					// construct a correct collection.
					// 
					// If the IConponentInstallService have cached state, then the 
					// logic is as follows: 
					//
					// - For the situation that the cache information has not been
					//   loaded, bring it in, then merge in the loaded informaiton.
					//
					// - In the case that chached information has been loaded, need to
					//   determine the following things:
					//   - If an item was loaded ealier (ala cachedItems) and this item 
					//     has now been updated on the system, update display 
					//     information (binary on disk, help location, whatever) and 
					//     keep the Installed state.  
					//     
					lstvwComponents.Items.Clear();
					StatusMessage = GlobalResources.GetString("strLoadingInstalledComps");

					// items that have already been installded
					IOTAInstalledToolboxItem[] tools = installService.InstalledComponents;

					// Used to keep check on duplicate type names in the same application domain
					// otherwise, you can use the Reflection.Equals(object o) method as a comparer
					// since Hashtable compares using IComparer.Compare(Object x, Object y), use that mechanism
					typeNameHash = new ArrayList();

					// add items that are already installed
					for (int i = 0; i < tools.Length; i++)
					{
						// Installed ActiveX items are left out here; they appear only in the
						// ActiveX list.
						ToolboxItem toolboxItem = tools[i].ToolboxItem;
						if (!(toolboxItem is AxToolboxItem))
							AddComponentToList(toolboxItem, tools[i].CategoryName, true, false);
					}

					if (loadCachedItems)
					{
						// Load in the state that I think the tools should be configured to
						cachedItems.LoadState(doc, @"CachedItems");

						// add in cached items that are cached from our project
						tools = cachedItems.CachedComponents;
						for (int i = 0; i < tools.Length; i++)
						{
							ToolboxItem toolboxItem = tools[i].ToolboxItem;
							// Cached items are added unchecked and never override a row already
							// created by an installed item.
							AddComponentToList(toolboxItem, tools[i].CategoryName, false, true);
						}
					}
					// Merge in the cached items and those found in the search phase.
					StatusMessage = GlobalResources.GetString("strSearchingForNewAsms");
					// Simple assembly name to full name, for assemblies already scanned; an
					// assembly whose full name is unchanged is not loaded again.
					Hashtable cachedAssemblyNames = new Hashtable();
					try
					{
						if (loadCachedItems)
							LoadCachedAssemblyNames(cachedAssemblyNames);

						// Take the assembly names and load the ToolboxItems in another domain
						ArrayList list = new ArrayList();
						// Each search path is expanded before use; missing folders are skipped,
						// and only top-level *.dll files are examined.
						for (int i = 0; i < globalSearchPaths.Count; i++)
						{
							string searchDir = globalSearchPaths.ExpandedSearchPath(i);
							if (System.IO.Directory.Exists(searchDir))
							{
								StatusMessage = string.Format(GlobalResources.GetString("strSearchingFolder"), searchDir);
								// Cancel is checked once per folder, so a click takes effect only
								// when the status update pumps messages and then only before the
								// next folder.
								if (cancelClicked)
									return;
								string[] files = System.IO.Directory.GetFiles(searchDir, @"*.dll");
								for (int j = 0; j < files.Length; j++)
								{
									try
									{
										// On a multi-proc machine, it is expense to start up this second domain.
										// To avoid the cost, check that the item has not been cached.  This is helpful
										// because when IOTAComponentInstallService does not keep an up-to-date list
										// of loaded assemblies and their state.  Without this check, the state would not 
										// be persisted in the scc file, and every machine would pay the cost for this check.
										AssemblyName assemblyName = AssemblyName.GetAssemblyName(files[j]);
										string fullName = cachedAssemblyNames[assemblyName.Name] as string;
										// A new simple name, or a changed full name such as a
										// different version, queues the assembly and records the
										// new full name; files that are not assemblies throw and
										// are skipped.
										if (fullName == null || fullName != assemblyName.FullName)
										{
											list.Add(assemblyName);
											cachedAssemblyNames[assemblyName.Name] = assemblyName.FullName;
										}
									}
									catch
									{
									}
								}
							}
						}

						// Have to do it this way because of the dang serialization happening behind the scenes.
						AssemblyName[] names = new AssemblyName[list.Count];
						list.CopyTo(names);

						StatusMessage = GlobalResources.GetString("strLoadingInAppDomain");
						// The loader runs in the load domain; its toolbox items come back
						// afterwards.
						itemLoader.LoadItems(names, false);

						ArrayList collection = itemLoader.ToolboxItems.ToolboxItems;
						foreach (ToolboxItem toolboxItem in collection)
						{
							// Found items are added unchecked with a null category, so the
							// category is derived from the type name, and that category is what
							// gets cached.
							ComponentListViewItem item = AddComponentToList(toolboxItem, null, false, false);
							// This is the state that we would want to cache, so that we can speed
							// up the next load by a factor of five or ten.
							cachedItems.SetItem(toolboxItem, item.CategoryName);
						}

						StatusMessage = GlobalResources.GetString("strCachingState");
						// Get a list of assemblies that cannot be loaded on this machine.  All are
						// removed from the cached items collection.  The exception is that if all
						// assemblies cannot be loaded (unlikely) then there is no point in loaing
						// cached information for this machine.
						if (itemLoader.InvalidAssemblies != null)
						{
							ArrayList invalid = itemLoader.InvalidAssemblies;
							foreach (AssemblyName assemblyName in invalid)
								cachedAssemblyNames.Remove(assemblyName.Name);
							if (invalid.Count >= list.Count)
								list.Clear();
						}
						// The cache is written only when at least one assembly was newly loaded,
						// so a rescan with no changes does not rewrite the document.
						if (list.Count > 0)
						{
							cachedItems.SaveState(doc, @"CachedItems");
							SaveCachedAssemblyNames(cachedAssemblyNames);
							persistenceManager.SaveDocument(doc);
						}
					}
					catch (Exception e)
					{
						UIService.ShowError(e);
					}

					// Once we've loaded everyting, finally sort according to our default.
					// Don't want to do this on a per-add basis.
					StatusMessage = GlobalResources.GetString("strSortingListView");
					// Sorting happens once after all additions, using the sort column chosen last.
					lstvwComponents.Sort();
					if (lstvwComponents.Items.Count > 0)
						lstvwComponents.Items[0].Selected = true;
					UpdateButtons();
				}
				finally
				{
					SetUpdateState(false);
				}
				StatusMessage = "";
			}
		}

		/// <summary>
		/// Adds a package to the checked list with its enabled state as the check mark, records it
		/// by path, and returns its index, which is the sorted position once Sorted is on.
		/// </summary>
		private int AddDotNetPackage(IOTAPackageInformation info)
		{
			PackageInfo packageInfo = new PackageInfo(info);
			int index = listBoxPackages.Items.Add(packageInfo, info.Enabled);
			// Maps the package path, case-insensitively, to its list entry so adding a package
			// already shown just checks that entry.
			netComponentHashes[info.PackageLocation] = packageInfo;
			return index;
		}

		/// <summary>
		/// Fills the package list once; if the service is missing, pis stays null and the lookup is
		/// repeated on each visit.
		/// </summary>
		private void LoadVclDotNetComponents()
		{
			if (pis == null)
			{
				pis = (IOTAPackageInstallService)ElreviaIDE.GetService(typeof(IOTAPackageInstallService));
				if (pis != null)
				{
					// Clearing the items also removes any placeholder entry the designer loaded
					// into the list.
					netComponentHashes = new Hashtable(StringComparer.InvariantCultureIgnoreCase);
					listBoxPackages.BeginUpdate();
					try
					{
						listBoxPackages.Items.Clear();
						foreach (IOTAPackageInformation info in pis.InstalledPackages)
						{
							AddDotNetPackage(info);
						}
						// Sorted is turned on after the bulk add, so later additions are placed in
						// sorted order.
						listBoxPackages.Sorted = true;
						if (listBoxPackages.Items.Count > 0)
							listBoxPackages.SelectedIndex = 0;
					}
					finally
					{
						listBoxPackages.EndUpdate();
					}
				}
			}
		}

		/// <summary>
		/// Shows the raw search path entries, not the expanded folders that LoadComponents scans,
		/// and selects the first.
		/// </summary>
		private void LoadSearchPaths()
		{
			if (!searchPathsLoaded)
			{
				searchPathsLoaded = true;
				listBoxSearchPaths.Items.Clear();
				for (int i = 0; i < globalSearchPaths.Count; i++)
				{
					listBoxSearchPaths.Items.Add(globalSearchPaths[i]);
				}
				if (listBoxSearchPaths.Items.Count > 0)
					listBoxSearchPaths.SelectedIndex = 0;
			}
		}

		#endregion

		#region Clean Up any resources being used.
		/// <summary>
		/// Besides the designer components, unloads the load domain, which unloads every assembly
		/// loaded into it.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();

				if (toolboxLoadDomain != null)
				{
					itemLoader = null;
					AppDomain.Unload(toolboxLoadDomain);
					toolboxLoadDomain = null;
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Utility methods

		/// <summary>
		/// Locks or unlocks the lists and main buttons around long loads; locking calls
		/// BeginUpdate, and unlocking calls EndUpdate in reverse order and clears the status text.
		/// </summary>
		private void SetUpdateState(bool lockui)
		{
			if (lockui)
			{
				lstvwComponents.BeginUpdate();
				listViewAxComponents.BeginUpdate();
			}
			else
			{
				StatusMessage = "";
				listViewAxComponents.EndUpdate();
				lstvwComponents.EndUpdate();
			}
			// These Enabled flags are not counted, so the first SetUpdateState(false) re-enables
			// the controls even inside an outer locked section.
			tabControl1.Enabled = !lockui;
			buttonAdd.Enabled = !lockui;
			buttonOk.Enabled = !lockui;
			groupBoxItem.Enabled = !lockui;
			buttonReset.Enabled = !lockui;

			// Pumps messages so the enabled state and list painting show at once.
			ProcessApplicationMessages();
		}

		/// <summary>
		/// Sets the search path buttons from the selection and the text box.
		/// </summary>
		private void UpdateButtons()
		{
			this.buttonDelete.Enabled = this.listBoxSearchPaths.SelectedItem != null;
			// Replace needs a selection, non-empty text and text different from the selected
			// entry.
			this.buttonReplace.Enabled = 
				this.buttonDelete.Enabled &&
				(string)this.listBoxSearchPaths.SelectedItem != this.textBoxSearchPath.Text &&
				this.textBoxSearchPath.Text != "";
			// Add needs non-empty text not already in the list, which keeps the list free of exact
			// duplicates.
			this.buttonAdd.Enabled = 
				this.textBoxSearchPath.Text != "" &&
				this.listBoxSearchPaths.Items.Contains(this.textBoxSearchPath.Text) == false;

			// Up is enabled whenever the index is not 0, and Down whenever it is not the last;
			// with 3 entries and index 2 selected, Down is disabled.
			this.buttonUp.Enabled = this.listBoxSearchPaths.SelectedIndex != 0;
			this.buttonDown.Enabled = this.listBoxSearchPaths.SelectedIndex != this.listBoxSearchPaths.Items.Count - 1;
		}

		private void ShowHelp(string keyword)
		{
			System.ComponentModel.Design.IHelpService help = (System.ComponentModel.Design.IHelpService)
				ElreviaIDE.GetService(typeof(System.ComponentModel.Design.IHelpService));
			if (help != null)
			{
				try
				{
					help.ShowHelpFromKeyword(keyword);
				}
				catch (Exception ex)
				{
					UIService.ShowError(ex);
				}
			}
		}
		/// <summary>
		/// Rewrites the cached assembly names as one Assembly element per entry, with SimpleName
		/// and FullName attributes, under a CachedInstalledAssemblies element below the document
		/// root.
		/// </summary>
		private void SaveCachedAssemblyNames(Hashtable cachedItems)
		{
			System.Xml.XmlNode cachedAssembliesHead = null;
			foreach (System.Xml.XmlNode child in doc.DocumentElement.ChildNodes)
			{
				if (child.Name == cachedAssembliesNode)
				{
					cachedAssembliesHead = child;
					break;
				}
			}
			// The section element is created on first save and reused afterwards.
			if (cachedAssembliesHead == null)
			{
				cachedAssembliesHead = doc.CreateElement(cachedAssembliesNode);
				doc.DocumentElement.AppendChild(cachedAssembliesHead);
			}
			// RemoveAll clears the old children and attributes, so the section holds exactly the
			// table passed in.
			cachedAssembliesHead.RemoveAll();

			foreach (DictionaryEntry toolInfo in cachedItems)
			{
				XmlElement child = cachedAssembliesHead.OwnerDocument.CreateElement("Assembly");
				XmlAttribute attr = child.OwnerDocument.CreateAttribute("SimpleName");
				child.Attributes.Append(attr);
				attr.Value = (string)toolInfo.Key;

				attr = child.OwnerDocument.CreateAttribute("FullName");
				attr.Value = (string)toolInfo.Value;
				child.Attributes.Append(attr);

				cachedAssembliesHead.AppendChild(child);
			}
		}
		/// <summary>
		/// Reads the cached assembly names back into the table, skipping elements that lack either
		/// attribute.
		/// </summary>
		private void LoadCachedAssemblyNames(Hashtable cachedItems)
		{
			cachedItems.Clear();

			foreach(System.Xml.XmlNode child in doc.DocumentElement.ChildNodes)
			{
				if (child.Name == cachedAssembliesNode)
				{
					foreach (System.Xml.XmlNode state in child.ChildNodes)
					{
						if (state.Name == "Assembly")
						{
							XmlAttribute simpleNode = state.Attributes["SimpleName"];
							XmlAttribute fullNode = state.Attributes["FullName"];
							if (simpleNode != null && simpleNode.Value != null &&
								fullNode != null && fullNode.Value != null)
							{
								// A repeated SimpleName makes Hashtable.Add throw; in
								// LoadComponents that exception is caught and shown to the user.
								cachedItems.Add(simpleNode.Value, fullNode.Value);
							}
						}
					}
					// Only the first matching section is read.
					break;
				}
			}
		}
		#endregion
		#region Generated Code

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonOk;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonHelp;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.ListView lstvwComponents;
		private System.Windows.Forms.ColumnHeader columnName;
		private System.Windows.Forms.ColumnHeader columnNamespace;
		private System.Windows.Forms.ColumnHeader columnAsmName;
		private System.Windows.Forms.ColumnHeader columnAsmPath;
		private System.Windows.Forms.TabPage tabPageSearchPaths;
		private System.Windows.Forms.ListBox listBoxSearchPaths;
		private System.Windows.Forms.TextBox textBoxCategory;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.GroupBox groupBoxItem;
		private System.Windows.Forms.ColumnHeader columnCategory;
		private System.Windows.Forms.Button buttonBrowse;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.Button buttonSelectFolder;
		private System.Windows.Forms.TextBox textBoxSearchPath;
		private System.Windows.Forms.Button buttonReplace;
		private System.Windows.Forms.Button buttonAdd;
		private System.Windows.Forms.Button buttonDelete;
		private System.Windows.Forms.Button buttonUp;
		private System.Windows.Forms.Button buttonDown;
		private System.Windows.Forms.ImageList imageListButtons;
		private System.Windows.Forms.Button buttonReset;
		private System.Windows.Forms.TabPage tabPageVclComponents;
		private System.Windows.Forms.CheckedListBox listBoxPackages;
		private System.Windows.Forms.Panel panelVclComponentsTop;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.ListView listViewVclComponents;
		private System.Windows.Forms.Button buttonAddVclComp;
		private System.Windows.Forms.OpenFileDialog openFileDialogVclComps;
		private System.Windows.Forms.ImageList imageListVclComponents;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Button buttonRemovePackage;
		private System.Windows.Forms.PictureBox pictureBoxVclComp;
		private System.Windows.Forms.ContextMenu contextMenu1;
		private System.Windows.Forms.MenuItem menuItemClearCache;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.StatusBarPanel statusBarPanel;
		private System.Windows.Forms.TabPage tabPageNetComponents;
		private System.Windows.Forms.TabPage tabPageAxComponents;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.ListView listViewAxComponents;
		private System.Windows.Forms.ColumnHeader columnHeaderAxName;
		private System.Windows.Forms.ColumnHeader columnHeaderAxCatName;
		private System.Windows.Forms.ColumnHeader columnHeaderAxPath;
		private System.Windows.Forms.ColumnHeader columnHeaderLibrary;
		private System.Windows.Forms.ImageList imageListAx;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.OpenFileDialog openFileDialogAx;
		private System.Windows.Forms.Button buttonSelectAx;
		private System.Windows.Forms.TextBox textBoxAxCat;
		private System.Windows.Forms.Label label4;

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(InstalledComponentsForm));
			this.buttonOk = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonHelp = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPageNetComponents = new System.Windows.Forms.TabPage();
			this.groupBoxItem = new System.Windows.Forms.GroupBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.buttonBrowse = new System.Windows.Forms.Button();
			this.textBoxCategory = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.lstvwComponents = new System.Windows.Forms.ListView();
			this.columnName = new System.Windows.Forms.ColumnHeader();
			this.columnCategory = new System.Windows.Forms.ColumnHeader();
			this.columnNamespace = new System.Windows.Forms.ColumnHeader();
			this.columnAsmName = new System.Windows.Forms.ColumnHeader();
			this.columnAsmPath = new System.Windows.Forms.ColumnHeader();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.tabPageAxComponents = new System.Windows.Forms.TabPage();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.buttonSelectAx = new System.Windows.Forms.Button();
			this.textBoxAxCat = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.listViewAxComponents = new System.Windows.Forms.ListView();
			this.columnHeaderAxName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderAxCatName = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderAxPath = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderLibrary = new System.Windows.Forms.ColumnHeader();
			this.imageListAx = new System.Windows.Forms.ImageList(this.components);
			this.tabPageVclComponents = new System.Windows.Forms.TabPage();
			this.buttonRemovePackage = new System.Windows.Forms.Button();
			this.panelVclComponentsTop = new System.Windows.Forms.Panel();
			this.listViewVclComponents = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.imageListVclComponents = new System.Windows.Forms.ImageList(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.listBoxPackages = new System.Windows.Forms.CheckedListBox();
			this.buttonAddVclComp = new System.Windows.Forms.Button();
			this.pictureBoxVclComp = new System.Windows.Forms.PictureBox();
			this.tabPageSearchPaths = new System.Windows.Forms.TabPage();
			this.label4 = new System.Windows.Forms.Label();
			this.buttonDown = new System.Windows.Forms.Button();
			this.imageListButtons = new System.Windows.Forms.ImageList(this.components);
			this.buttonUp = new System.Windows.Forms.Button();
			this.buttonDelete = new System.Windows.Forms.Button();
			this.buttonAdd = new System.Windows.Forms.Button();
			this.buttonSelectFolder = new System.Windows.Forms.Button();
			this.textBoxSearchPath = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.buttonReplace = new System.Windows.Forms.Button();
			this.listBoxSearchPaths = new System.Windows.Forms.ListBox();
			this.buttonReset = new System.Windows.Forms.Button();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.statusBarPanel = new System.Windows.Forms.StatusBarPanel();
			this.openFileDialogAx = new System.Windows.Forms.OpenFileDialog();
			this.openFileDialogVclComps = new System.Windows.Forms.OpenFileDialog();
			this.contextMenu1 = new System.Windows.Forms.ContextMenu();
			this.menuItemClearCache = new System.Windows.Forms.MenuItem();
			this.tabControl1.SuspendLayout();
			this.tabPageNetComponents.SuspendLayout();
			this.groupBoxItem.SuspendLayout();
			this.tabPageAxComponents.SuspendLayout();
			this.groupBox1.SuspendLayout();
			this.tabPageVclComponents.SuspendLayout();
			this.panelVclComponentsTop.SuspendLayout();
			this.tabPageSearchPaths.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonOk
			// 
			this.buttonOk.AccessibleDescription = resources.GetString("buttonOk.AccessibleDescription");
			this.buttonOk.AccessibleName = resources.GetString("buttonOk.AccessibleName");
			this.buttonOk.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonOk.Anchor")));
			this.buttonOk.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOk.BackgroundImage")));
			this.buttonOk.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonOk.Dock")));
			this.buttonOk.Enabled = ((bool)(resources.GetObject("buttonOk.Enabled")));
			this.buttonOk.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonOk.FlatStyle")));
			this.buttonOk.Font = ((System.Drawing.Font)(resources.GetObject("buttonOk.Font")));
			this.buttonOk.Image = ((System.Drawing.Image)(resources.GetObject("buttonOk.Image")));
			this.buttonOk.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOk.ImageAlign")));
			this.buttonOk.ImageIndex = ((int)(resources.GetObject("buttonOk.ImageIndex")));
			this.buttonOk.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonOk.ImeMode")));
			this.buttonOk.Location = ((System.Drawing.Point)(resources.GetObject("buttonOk.Location")));
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonOk.RightToLeft")));
			this.buttonOk.Size = ((System.Drawing.Size)(resources.GetObject("buttonOk.Size")));
			this.buttonOk.TabIndex = ((int)(resources.GetObject("buttonOk.TabIndex")));
			this.buttonOk.Text = resources.GetString("buttonOk.Text");
			this.buttonOk.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOk.TextAlign")));
			this.buttonOk.Visible = ((bool)(resources.GetObject("buttonOk.Visible")));
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleDescription = resources.GetString("buttonCancel.AccessibleDescription");
			this.buttonCancel.AccessibleName = resources.GetString("buttonCancel.AccessibleName");
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
			this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
			this.buttonCancel.Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
			this.buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
			this.buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
			this.buttonCancel.ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
			this.buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
			this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
			this.buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
			this.buttonCancel.TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
			this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
			this.buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
			this.buttonCancel.Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
			this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
			// 
			// buttonHelp
			// 
			this.buttonHelp.AccessibleDescription = resources.GetString("buttonHelp.AccessibleDescription");
			this.buttonHelp.AccessibleName = resources.GetString("buttonHelp.AccessibleName");
			this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonHelp.Anchor")));
			this.buttonHelp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonHelp.BackgroundImage")));
			this.buttonHelp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonHelp.Dock")));
			this.buttonHelp.Enabled = ((bool)(resources.GetObject("buttonHelp.Enabled")));
			this.buttonHelp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonHelp.FlatStyle")));
			this.buttonHelp.Font = ((System.Drawing.Font)(resources.GetObject("buttonHelp.Font")));
			this.buttonHelp.Image = ((System.Drawing.Image)(resources.GetObject("buttonHelp.Image")));
			this.buttonHelp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonHelp.ImageAlign")));
			this.buttonHelp.ImageIndex = ((int)(resources.GetObject("buttonHelp.ImageIndex")));
			this.buttonHelp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonHelp.ImeMode")));
			this.buttonHelp.Location = ((System.Drawing.Point)(resources.GetObject("buttonHelp.Location")));
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonHelp.RightToLeft")));
			this.buttonHelp.Size = ((System.Drawing.Size)(resources.GetObject("buttonHelp.Size")));
			this.buttonHelp.TabIndex = ((int)(resources.GetObject("buttonHelp.TabIndex")));
			this.buttonHelp.Text = resources.GetString("buttonHelp.Text");
			this.buttonHelp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonHelp.TextAlign")));
			this.buttonHelp.Visible = ((bool)(resources.GetObject("buttonHelp.Visible")));
			this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "dll";
			this.openFileDialog.Filter = resources.GetString("openFileDialog.Filter");
			this.openFileDialog.Multiselect = true;
			this.openFileDialog.Title = resources.GetString("openFileDialog.Title");
			this.openFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog_FileOk);
			// 
			// tabControl1
			// 
			this.tabControl1.AccessibleDescription = resources.GetString("tabControl1.AccessibleDescription");
			this.tabControl1.AccessibleName = resources.GetString("tabControl1.AccessibleName");
			this.tabControl1.Alignment = ((System.Windows.Forms.TabAlignment)(resources.GetObject("tabControl1.Alignment")));
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabControl1.Anchor")));
			this.tabControl1.Appearance = ((System.Windows.Forms.TabAppearance)(resources.GetObject("tabControl1.Appearance")));
			this.tabControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabControl1.BackgroundImage")));
			this.tabControl1.Controls.Add(this.tabPageNetComponents);
			this.tabControl1.Controls.Add(this.tabPageAxComponents);
			this.tabControl1.Controls.Add(this.tabPageVclComponents);
			this.tabControl1.Controls.Add(this.tabPageSearchPaths);
			this.tabControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabControl1.Dock")));
			this.tabControl1.Enabled = ((bool)(resources.GetObject("tabControl1.Enabled")));
			this.tabControl1.Font = ((System.Drawing.Font)(resources.GetObject("tabControl1.Font")));
			this.tabControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabControl1.ImeMode")));
			this.tabControl1.ItemSize = ((System.Drawing.Size)(resources.GetObject("tabControl1.ItemSize")));
			this.tabControl1.Location = ((System.Drawing.Point)(resources.GetObject("tabControl1.Location")));
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.Padding = ((System.Drawing.Point)(resources.GetObject("tabControl1.Padding")));
			this.tabControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabControl1.RightToLeft")));
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.ShowToolTips = ((bool)(resources.GetObject("tabControl1.ShowToolTips")));
			this.tabControl1.Size = ((System.Drawing.Size)(resources.GetObject("tabControl1.Size")));
			this.tabControl1.TabIndex = ((int)(resources.GetObject("tabControl1.TabIndex")));
			this.tabControl1.Text = resources.GetString("tabControl1.Text");
			this.tabControl1.Visible = ((bool)(resources.GetObject("tabControl1.Visible")));
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPageNetComponents
			// 
			this.tabPageNetComponents.AccessibleDescription = resources.GetString("tabPageNetComponents.AccessibleDescription");
			this.tabPageNetComponents.AccessibleName = resources.GetString("tabPageNetComponents.AccessibleName");
			this.tabPageNetComponents.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageNetComponents.Anchor")));
			this.tabPageNetComponents.AutoScroll = ((bool)(resources.GetObject("tabPageNetComponents.AutoScroll")));
			this.tabPageNetComponents.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageNetComponents.AutoScrollMargin")));
			this.tabPageNetComponents.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageNetComponents.AutoScrollMinSize")));
			this.tabPageNetComponents.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageNetComponents.BackgroundImage")));
			this.tabPageNetComponents.Controls.Add(this.groupBoxItem);
			this.tabPageNetComponents.Controls.Add(this.lstvwComponents);
			this.tabPageNetComponents.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageNetComponents.Dock")));
			this.tabPageNetComponents.Enabled = ((bool)(resources.GetObject("tabPageNetComponents.Enabled")));
			this.tabPageNetComponents.Font = ((System.Drawing.Font)(resources.GetObject("tabPageNetComponents.Font")));
			this.tabPageNetComponents.ImageIndex = ((int)(resources.GetObject("tabPageNetComponents.ImageIndex")));
			this.tabPageNetComponents.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageNetComponents.ImeMode")));
			this.tabPageNetComponents.Location = ((System.Drawing.Point)(resources.GetObject("tabPageNetComponents.Location")));
			this.tabPageNetComponents.Name = "tabPageNetComponents";
			this.tabPageNetComponents.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageNetComponents.RightToLeft")));
			this.tabPageNetComponents.Size = ((System.Drawing.Size)(resources.GetObject("tabPageNetComponents.Size")));
			this.tabPageNetComponents.TabIndex = ((int)(resources.GetObject("tabPageNetComponents.TabIndex")));
			this.tabPageNetComponents.Text = resources.GetString("tabPageNetComponents.Text");
			this.tabPageNetComponents.ToolTipText = resources.GetString("tabPageNetComponents.ToolTipText");
			this.tabPageNetComponents.Visible = ((bool)(resources.GetObject("tabPageNetComponents.Visible")));
			// 
			// groupBoxItem
			// 
			this.groupBoxItem.AccessibleDescription = resources.GetString("groupBoxItem.AccessibleDescription");
			this.groupBoxItem.AccessibleName = resources.GetString("groupBoxItem.AccessibleName");
			this.groupBoxItem.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxItem.Anchor")));
			this.groupBoxItem.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxItem.BackgroundImage")));
			this.groupBoxItem.Controls.Add(this.pictureBox1);
			this.groupBoxItem.Controls.Add(this.buttonBrowse);
			this.groupBoxItem.Controls.Add(this.textBoxCategory);
			this.groupBoxItem.Controls.Add(this.label2);
			this.groupBoxItem.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxItem.Dock")));
			this.groupBoxItem.Enabled = ((bool)(resources.GetObject("groupBoxItem.Enabled")));
			this.groupBoxItem.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxItem.Font")));
			this.groupBoxItem.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxItem.ImeMode")));
			this.groupBoxItem.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxItem.Location")));
			this.groupBoxItem.Name = "groupBoxItem";
			this.groupBoxItem.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxItem.RightToLeft")));
			this.groupBoxItem.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxItem.Size")));
			this.groupBoxItem.TabIndex = ((int)(resources.GetObject("groupBoxItem.TabIndex")));
			this.groupBoxItem.TabStop = false;
			this.groupBoxItem.Text = resources.GetString("groupBoxItem.Text");
			this.groupBoxItem.Visible = ((bool)(resources.GetObject("groupBoxItem.Visible")));
			// 
			// pictureBox1
			// 
			this.pictureBox1.AccessibleDescription = resources.GetString("pictureBox1.AccessibleDescription");
			this.pictureBox1.AccessibleName = resources.GetString("pictureBox1.AccessibleName");
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox1.Anchor")));
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox1.Dock")));
			this.pictureBox1.Enabled = ((bool)(resources.GetObject("pictureBox1.Enabled")));
			this.pictureBox1.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox1.Font")));
			this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox1.ImeMode")));
			this.pictureBox1.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox1.Location")));
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox1.RightToLeft")));
			this.pictureBox1.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox1.Size")));
			this.pictureBox1.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox1.SizeMode")));
			this.pictureBox1.TabIndex = ((int)(resources.GetObject("pictureBox1.TabIndex")));
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Text = resources.GetString("pictureBox1.Text");
			this.pictureBox1.Visible = ((bool)(resources.GetObject("pictureBox1.Visible")));
			// 
			// buttonBrowse
			// 
			this.buttonBrowse.AccessibleDescription = resources.GetString("buttonBrowse.AccessibleDescription");
			this.buttonBrowse.AccessibleName = resources.GetString("buttonBrowse.AccessibleName");
			this.buttonBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonBrowse.Anchor")));
			this.buttonBrowse.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonBrowse.BackgroundImage")));
			this.buttonBrowse.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonBrowse.Dock")));
			this.buttonBrowse.Enabled = ((bool)(resources.GetObject("buttonBrowse.Enabled")));
			this.buttonBrowse.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonBrowse.FlatStyle")));
			this.buttonBrowse.Font = ((System.Drawing.Font)(resources.GetObject("buttonBrowse.Font")));
			this.buttonBrowse.Image = ((System.Drawing.Image)(resources.GetObject("buttonBrowse.Image")));
			this.buttonBrowse.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonBrowse.ImageAlign")));
			this.buttonBrowse.ImageIndex = ((int)(resources.GetObject("buttonBrowse.ImageIndex")));
			this.buttonBrowse.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonBrowse.ImeMode")));
			this.buttonBrowse.Location = ((System.Drawing.Point)(resources.GetObject("buttonBrowse.Location")));
			this.buttonBrowse.Name = "buttonBrowse";
			this.buttonBrowse.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonBrowse.RightToLeft")));
			this.buttonBrowse.Size = ((System.Drawing.Size)(resources.GetObject("buttonBrowse.Size")));
			this.buttonBrowse.TabIndex = ((int)(resources.GetObject("buttonBrowse.TabIndex")));
			this.buttonBrowse.Text = resources.GetString("buttonBrowse.Text");
			this.buttonBrowse.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonBrowse.TextAlign")));
			this.buttonBrowse.Visible = ((bool)(resources.GetObject("buttonBrowse.Visible")));
			this.buttonBrowse.Click += new System.EventHandler(this.buttonBrowse_Click);
			// 
			// textBoxCategory
			// 
			this.textBoxCategory.AccessibleDescription = resources.GetString("textBoxCategory.AccessibleDescription");
			this.textBoxCategory.AccessibleName = resources.GetString("textBoxCategory.AccessibleName");
			this.textBoxCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxCategory.Anchor")));
			this.textBoxCategory.AutoSize = ((bool)(resources.GetObject("textBoxCategory.AutoSize")));
			this.textBoxCategory.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxCategory.BackgroundImage")));
			this.textBoxCategory.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxCategory.Dock")));
			this.textBoxCategory.Enabled = ((bool)(resources.GetObject("textBoxCategory.Enabled")));
			this.textBoxCategory.Font = ((System.Drawing.Font)(resources.GetObject("textBoxCategory.Font")));
			this.textBoxCategory.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxCategory.ImeMode")));
			this.textBoxCategory.Location = ((System.Drawing.Point)(resources.GetObject("textBoxCategory.Location")));
			this.textBoxCategory.MaxLength = ((int)(resources.GetObject("textBoxCategory.MaxLength")));
			this.textBoxCategory.Multiline = ((bool)(resources.GetObject("textBoxCategory.Multiline")));
			this.textBoxCategory.Name = "textBoxCategory";
			this.textBoxCategory.PasswordChar = ((char)(resources.GetObject("textBoxCategory.PasswordChar")));
			this.textBoxCategory.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxCategory.RightToLeft")));
			this.textBoxCategory.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxCategory.ScrollBars")));
			this.textBoxCategory.Size = ((System.Drawing.Size)(resources.GetObject("textBoxCategory.Size")));
			this.textBoxCategory.TabIndex = ((int)(resources.GetObject("textBoxCategory.TabIndex")));
			this.textBoxCategory.Text = resources.GetString("textBoxCategory.Text");
			this.textBoxCategory.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxCategory.TextAlign")));
			this.textBoxCategory.Visible = ((bool)(resources.GetObject("textBoxCategory.Visible")));
			this.textBoxCategory.WordWrap = ((bool)(resources.GetObject("textBoxCategory.WordWrap")));
			this.textBoxCategory.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textBoxCategory_KeyDown);
			this.textBoxCategory.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxCategory_KeyPress);
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			// 
			// lstvwComponents
			// 
			this.lstvwComponents.AccessibleDescription = resources.GetString("lstvwComponents.AccessibleDescription");
			this.lstvwComponents.AccessibleName = resources.GetString("lstvwComponents.AccessibleName");
			this.lstvwComponents.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lstvwComponents.Alignment")));
			this.lstvwComponents.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lstvwComponents.Anchor")));
			this.lstvwComponents.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lstvwComponents.BackgroundImage")));
			this.lstvwComponents.CheckBoxes = true;
			this.lstvwComponents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							   this.columnName,
																							   this.columnCategory,
																							   this.columnNamespace,
																							   this.columnAsmName,
																							   this.columnAsmPath});
			this.lstvwComponents.ContextMenu = this.contextMenu1;
			this.lstvwComponents.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lstvwComponents.Dock")));
			this.lstvwComponents.Enabled = ((bool)(resources.GetObject("lstvwComponents.Enabled")));
			this.lstvwComponents.Font = ((System.Drawing.Font)(resources.GetObject("lstvwComponents.Font")));
			this.lstvwComponents.FullRowSelect = true;
			this.lstvwComponents.GridLines = true;
			this.lstvwComponents.HideSelection = false;
			this.lstvwComponents.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lstvwComponents.ImeMode")));
			this.lstvwComponents.LabelWrap = ((bool)(resources.GetObject("lstvwComponents.LabelWrap")));
			this.lstvwComponents.Location = ((System.Drawing.Point)(resources.GetObject("lstvwComponents.Location")));
			this.lstvwComponents.Name = "lstvwComponents";
			this.lstvwComponents.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lstvwComponents.RightToLeft")));
			this.lstvwComponents.Size = ((System.Drawing.Size)(resources.GetObject("lstvwComponents.Size")));
			this.lstvwComponents.SmallImageList = this.imageList1;
			this.lstvwComponents.TabIndex = ((int)(resources.GetObject("lstvwComponents.TabIndex")));
			this.lstvwComponents.Text = resources.GetString("lstvwComponents.Text");
			this.lstvwComponents.View = System.Windows.Forms.View.Details;
			this.lstvwComponents.Visible = ((bool)(resources.GetObject("lstvwComponents.Visible")));
			this.lstvwComponents.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lstvwComponents_ColumnClick);
			this.lstvwComponents.SelectedIndexChanged += new System.EventHandler(this.lstvwComponents_SelectedIndexChanged);
			// 
			// columnName
			// 
			this.columnName.Text = resources.GetString("columnName.Text");
			this.columnName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnName.TextAlign")));
			this.columnName.Width = ((int)(resources.GetObject("columnName.Width")));
			// 
			// columnCategory
			// 
			this.columnCategory.Text = resources.GetString("columnCategory.Text");
			this.columnCategory.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnCategory.TextAlign")));
			this.columnCategory.Width = ((int)(resources.GetObject("columnCategory.Width")));
			// 
			// columnNamespace
			// 
			this.columnNamespace.Text = resources.GetString("columnNamespace.Text");
			this.columnNamespace.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnNamespace.TextAlign")));
			this.columnNamespace.Width = ((int)(resources.GetObject("columnNamespace.Width")));
			// 
			// columnAsmName
			// 
			this.columnAsmName.Text = resources.GetString("columnAsmName.Text");
			this.columnAsmName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnAsmName.TextAlign")));
			this.columnAsmName.Width = ((int)(resources.GetObject("columnAsmName.Width")));
			// 
			// columnAsmPath
			// 
			this.columnAsmPath.Text = resources.GetString("columnAsmPath.Text");
			this.columnAsmPath.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnAsmPath.TextAlign")));
			this.columnAsmPath.Width = ((int)(resources.GetObject("columnAsmPath.Width")));
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tabPageAxComponents
			// 
			this.tabPageAxComponents.AccessibleDescription = resources.GetString("tabPageAxComponents.AccessibleDescription");
			this.tabPageAxComponents.AccessibleName = resources.GetString("tabPageAxComponents.AccessibleName");
			this.tabPageAxComponents.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageAxComponents.Anchor")));
			this.tabPageAxComponents.AutoScroll = ((bool)(resources.GetObject("tabPageAxComponents.AutoScroll")));
			this.tabPageAxComponents.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageAxComponents.AutoScrollMargin")));
			this.tabPageAxComponents.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageAxComponents.AutoScrollMinSize")));
			this.tabPageAxComponents.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageAxComponents.BackgroundImage")));
			this.tabPageAxComponents.Controls.Add(this.groupBox1);
			this.tabPageAxComponents.Controls.Add(this.listViewAxComponents);
			this.tabPageAxComponents.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageAxComponents.Dock")));
			this.tabPageAxComponents.Enabled = ((bool)(resources.GetObject("tabPageAxComponents.Enabled")));
			this.tabPageAxComponents.Font = ((System.Drawing.Font)(resources.GetObject("tabPageAxComponents.Font")));
			this.tabPageAxComponents.ImageIndex = ((int)(resources.GetObject("tabPageAxComponents.ImageIndex")));
			this.tabPageAxComponents.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageAxComponents.ImeMode")));
			this.tabPageAxComponents.Location = ((System.Drawing.Point)(resources.GetObject("tabPageAxComponents.Location")));
			this.tabPageAxComponents.Name = "tabPageAxComponents";
			this.tabPageAxComponents.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageAxComponents.RightToLeft")));
			this.tabPageAxComponents.Size = ((System.Drawing.Size)(resources.GetObject("tabPageAxComponents.Size")));
			this.tabPageAxComponents.TabIndex = ((int)(resources.GetObject("tabPageAxComponents.TabIndex")));
			this.tabPageAxComponents.Text = resources.GetString("tabPageAxComponents.Text");
			this.tabPageAxComponents.ToolTipText = resources.GetString("tabPageAxComponents.ToolTipText");
			this.tabPageAxComponents.Visible = ((bool)(resources.GetObject("tabPageAxComponents.Visible")));
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = resources.GetString("groupBox1.AccessibleDescription");
			this.groupBox1.AccessibleName = resources.GetString("groupBox1.AccessibleName");
			this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBox1.Anchor")));
			this.groupBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBox1.BackgroundImage")));
			this.groupBox1.Controls.Add(this.buttonSelectAx);
			this.groupBox1.Controls.Add(this.textBoxAxCat);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBox1.Dock")));
			this.groupBox1.Enabled = ((bool)(resources.GetObject("groupBox1.Enabled")));
			this.groupBox1.Font = ((System.Drawing.Font)(resources.GetObject("groupBox1.Font")));
			this.groupBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBox1.ImeMode")));
			this.groupBox1.Location = ((System.Drawing.Point)(resources.GetObject("groupBox1.Location")));
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBox1.RightToLeft")));
			this.groupBox1.Size = ((System.Drawing.Size)(resources.GetObject("groupBox1.Size")));
			this.groupBox1.TabIndex = ((int)(resources.GetObject("groupBox1.TabIndex")));
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = resources.GetString("groupBox1.Text");
			this.groupBox1.Visible = ((bool)(resources.GetObject("groupBox1.Visible")));
			// 
			// buttonSelectAx
			// 
			this.buttonSelectAx.AccessibleDescription = resources.GetString("buttonSelectAx.AccessibleDescription");
			this.buttonSelectAx.AccessibleName = resources.GetString("buttonSelectAx.AccessibleName");
			this.buttonSelectAx.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonSelectAx.Anchor")));
			this.buttonSelectAx.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSelectAx.BackgroundImage")));
			this.buttonSelectAx.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonSelectAx.Dock")));
			this.buttonSelectAx.Enabled = ((bool)(resources.GetObject("buttonSelectAx.Enabled")));
			this.buttonSelectAx.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonSelectAx.FlatStyle")));
			this.buttonSelectAx.Font = ((System.Drawing.Font)(resources.GetObject("buttonSelectAx.Font")));
			this.buttonSelectAx.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelectAx.Image")));
			this.buttonSelectAx.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSelectAx.ImageAlign")));
			this.buttonSelectAx.ImageIndex = ((int)(resources.GetObject("buttonSelectAx.ImageIndex")));
			this.buttonSelectAx.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonSelectAx.ImeMode")));
			this.buttonSelectAx.Location = ((System.Drawing.Point)(resources.GetObject("buttonSelectAx.Location")));
			this.buttonSelectAx.Name = "buttonSelectAx";
			this.buttonSelectAx.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonSelectAx.RightToLeft")));
			this.buttonSelectAx.Size = ((System.Drawing.Size)(resources.GetObject("buttonSelectAx.Size")));
			this.buttonSelectAx.TabIndex = ((int)(resources.GetObject("buttonSelectAx.TabIndex")));
			this.buttonSelectAx.Text = resources.GetString("buttonSelectAx.Text");
			this.buttonSelectAx.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSelectAx.TextAlign")));
			this.buttonSelectAx.Visible = ((bool)(resources.GetObject("buttonSelectAx.Visible")));
			this.buttonSelectAx.Click += new System.EventHandler(this.buttonSelectAx_Click);
			// 
			// textBoxAxCat
			// 
			this.textBoxAxCat.AccessibleDescription = resources.GetString("textBoxAxCat.AccessibleDescription");
			this.textBoxAxCat.AccessibleName = resources.GetString("textBoxAxCat.AccessibleName");
			this.textBoxAxCat.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxAxCat.Anchor")));
			this.textBoxAxCat.AutoSize = ((bool)(resources.GetObject("textBoxAxCat.AutoSize")));
			this.textBoxAxCat.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxAxCat.BackgroundImage")));
			this.textBoxAxCat.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxAxCat.Dock")));
			this.textBoxAxCat.Enabled = ((bool)(resources.GetObject("textBoxAxCat.Enabled")));
			this.textBoxAxCat.Font = ((System.Drawing.Font)(resources.GetObject("textBoxAxCat.Font")));
			this.textBoxAxCat.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxAxCat.ImeMode")));
			this.textBoxAxCat.Location = ((System.Drawing.Point)(resources.GetObject("textBoxAxCat.Location")));
			this.textBoxAxCat.MaxLength = ((int)(resources.GetObject("textBoxAxCat.MaxLength")));
			this.textBoxAxCat.Multiline = ((bool)(resources.GetObject("textBoxAxCat.Multiline")));
			this.textBoxAxCat.Name = "textBoxAxCat";
			this.textBoxAxCat.PasswordChar = ((char)(resources.GetObject("textBoxAxCat.PasswordChar")));
			this.textBoxAxCat.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxAxCat.RightToLeft")));
			this.textBoxAxCat.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxAxCat.ScrollBars")));
			this.textBoxAxCat.Size = ((System.Drawing.Size)(resources.GetObject("textBoxAxCat.Size")));
			this.textBoxAxCat.TabIndex = ((int)(resources.GetObject("textBoxAxCat.TabIndex")));
			this.textBoxAxCat.Text = resources.GetString("textBoxAxCat.Text");
			this.textBoxAxCat.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxAxCat.TextAlign")));
			this.textBoxAxCat.Visible = ((bool)(resources.GetObject("textBoxAxCat.Visible")));
			this.textBoxAxCat.WordWrap = ((bool)(resources.GetObject("textBoxAxCat.WordWrap")));
			// 
			// label3
			// 
			this.label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
			this.label3.AccessibleName = resources.GetString("label3.AccessibleName");
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
			this.label3.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
			this.label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
			this.label3.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
			this.label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
			this.label3.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
			this.label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
			this.label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
			this.label3.Name = "label3";
			this.label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
			this.label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
			this.label3.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
			this.label3.Text = resources.GetString("label3.Text");
			this.label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
			this.label3.Visible = ((bool)(resources.GetObject("label3.Visible")));
			// 
			// listViewAxComponents
			// 
			this.listViewAxComponents.AccessibleDescription = resources.GetString("listViewAxComponents.AccessibleDescription");
			this.listViewAxComponents.AccessibleName = resources.GetString("listViewAxComponents.AccessibleName");
			this.listViewAxComponents.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listViewAxComponents.Alignment")));
			this.listViewAxComponents.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listViewAxComponents.Anchor")));
			this.listViewAxComponents.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listViewAxComponents.BackgroundImage")));
			this.listViewAxComponents.CheckBoxes = true;
			this.listViewAxComponents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																									this.columnHeaderAxName,
																									this.columnHeaderAxCatName,
																									this.columnHeaderAxPath,
																									this.columnHeaderLibrary});
			this.listViewAxComponents.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listViewAxComponents.Dock")));
			this.listViewAxComponents.Enabled = ((bool)(resources.GetObject("listViewAxComponents.Enabled")));
			this.listViewAxComponents.Font = ((System.Drawing.Font)(resources.GetObject("listViewAxComponents.Font")));
			this.listViewAxComponents.FullRowSelect = true;
			this.listViewAxComponents.GridLines = true;
			this.listViewAxComponents.HideSelection = false;
			this.listViewAxComponents.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listViewAxComponents.ImeMode")));
			this.listViewAxComponents.LabelWrap = ((bool)(resources.GetObject("listViewAxComponents.LabelWrap")));
			this.listViewAxComponents.Location = ((System.Drawing.Point)(resources.GetObject("listViewAxComponents.Location")));
			this.listViewAxComponents.Name = "listViewAxComponents";
			this.listViewAxComponents.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listViewAxComponents.RightToLeft")));
			this.listViewAxComponents.Size = ((System.Drawing.Size)(resources.GetObject("listViewAxComponents.Size")));
			this.listViewAxComponents.SmallImageList = this.imageListAx;
			this.listViewAxComponents.TabIndex = ((int)(resources.GetObject("listViewAxComponents.TabIndex")));
			this.listViewAxComponents.Text = resources.GetString("listViewAxComponents.Text");
			this.listViewAxComponents.View = System.Windows.Forms.View.Details;
			this.listViewAxComponents.Visible = ((bool)(resources.GetObject("listViewAxComponents.Visible")));
			this.listViewAxComponents.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewAxComponents_ColumnClick);
			// 
			// columnHeaderAxName
			// 
			this.columnHeaderAxName.Text = resources.GetString("columnHeaderAxName.Text");
			this.columnHeaderAxName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderAxName.TextAlign")));
			this.columnHeaderAxName.Width = ((int)(resources.GetObject("columnHeaderAxName.Width")));
			// 
			// columnHeaderAxCatName
			// 
			this.columnHeaderAxCatName.Text = resources.GetString("columnHeaderAxCatName.Text");
			this.columnHeaderAxCatName.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderAxCatName.TextAlign")));
			this.columnHeaderAxCatName.Width = ((int)(resources.GetObject("columnHeaderAxCatName.Width")));
			// 
			// columnHeaderAxPath
			// 
			this.columnHeaderAxPath.Text = resources.GetString("columnHeaderAxPath.Text");
			this.columnHeaderAxPath.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderAxPath.TextAlign")));
			this.columnHeaderAxPath.Width = ((int)(resources.GetObject("columnHeaderAxPath.Width")));
			// 
			// columnHeaderLibrary
			// 
			this.columnHeaderLibrary.Text = resources.GetString("columnHeaderLibrary.Text");
			this.columnHeaderLibrary.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeaderLibrary.TextAlign")));
			this.columnHeaderLibrary.Width = ((int)(resources.GetObject("columnHeaderLibrary.Width")));
			// 
			// imageListAx
			// 
			this.imageListAx.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageListAx.ImageSize")));
			this.imageListAx.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tabPageVclComponents
			// 
			this.tabPageVclComponents.AccessibleDescription = resources.GetString("tabPageVclComponents.AccessibleDescription");
			this.tabPageVclComponents.AccessibleName = resources.GetString("tabPageVclComponents.AccessibleName");
			this.tabPageVclComponents.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageVclComponents.Anchor")));
			this.tabPageVclComponents.AutoScroll = ((bool)(resources.GetObject("tabPageVclComponents.AutoScroll")));
			this.tabPageVclComponents.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageVclComponents.AutoScrollMargin")));
			this.tabPageVclComponents.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageVclComponents.AutoScrollMinSize")));
			this.tabPageVclComponents.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageVclComponents.BackgroundImage")));
			this.tabPageVclComponents.Controls.Add(this.buttonRemovePackage);
			this.tabPageVclComponents.Controls.Add(this.panelVclComponentsTop);
			this.tabPageVclComponents.Controls.Add(this.buttonAddVclComp);
			this.tabPageVclComponents.Controls.Add(this.pictureBoxVclComp);
			this.tabPageVclComponents.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageVclComponents.Dock")));
			this.tabPageVclComponents.Enabled = ((bool)(resources.GetObject("tabPageVclComponents.Enabled")));
			this.tabPageVclComponents.Font = ((System.Drawing.Font)(resources.GetObject("tabPageVclComponents.Font")));
			this.tabPageVclComponents.ImageIndex = ((int)(resources.GetObject("tabPageVclComponents.ImageIndex")));
			this.tabPageVclComponents.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageVclComponents.ImeMode")));
			this.tabPageVclComponents.Location = ((System.Drawing.Point)(resources.GetObject("tabPageVclComponents.Location")));
			this.tabPageVclComponents.Name = "tabPageVclComponents";
			this.tabPageVclComponents.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageVclComponents.RightToLeft")));
			this.tabPageVclComponents.Size = ((System.Drawing.Size)(resources.GetObject("tabPageVclComponents.Size")));
			this.tabPageVclComponents.TabIndex = ((int)(resources.GetObject("tabPageVclComponents.TabIndex")));
			this.tabPageVclComponents.Text = resources.GetString("tabPageVclComponents.Text");
			this.tabPageVclComponents.ToolTipText = resources.GetString("tabPageVclComponents.ToolTipText");
			this.tabPageVclComponents.Visible = ((bool)(resources.GetObject("tabPageVclComponents.Visible")));
			// 
			// buttonRemovePackage
			// 
			this.buttonRemovePackage.AccessibleDescription = resources.GetString("buttonRemovePackage.AccessibleDescription");
			this.buttonRemovePackage.AccessibleName = resources.GetString("buttonRemovePackage.AccessibleName");
			this.buttonRemovePackage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonRemovePackage.Anchor")));
			this.buttonRemovePackage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonRemovePackage.BackgroundImage")));
			this.buttonRemovePackage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonRemovePackage.Dock")));
			this.buttonRemovePackage.Enabled = ((bool)(resources.GetObject("buttonRemovePackage.Enabled")));
			this.buttonRemovePackage.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonRemovePackage.FlatStyle")));
			this.buttonRemovePackage.Font = ((System.Drawing.Font)(resources.GetObject("buttonRemovePackage.Font")));
			this.buttonRemovePackage.Image = ((System.Drawing.Image)(resources.GetObject("buttonRemovePackage.Image")));
			this.buttonRemovePackage.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonRemovePackage.ImageAlign")));
			this.buttonRemovePackage.ImageIndex = ((int)(resources.GetObject("buttonRemovePackage.ImageIndex")));
			this.buttonRemovePackage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonRemovePackage.ImeMode")));
			this.buttonRemovePackage.Location = ((System.Drawing.Point)(resources.GetObject("buttonRemovePackage.Location")));
			this.buttonRemovePackage.Name = "buttonRemovePackage";
			this.buttonRemovePackage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonRemovePackage.RightToLeft")));
			this.buttonRemovePackage.Size = ((System.Drawing.Size)(resources.GetObject("buttonRemovePackage.Size")));
			this.buttonRemovePackage.TabIndex = ((int)(resources.GetObject("buttonRemovePackage.TabIndex")));
			this.buttonRemovePackage.Text = resources.GetString("buttonRemovePackage.Text");
			this.buttonRemovePackage.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonRemovePackage.TextAlign")));
			this.buttonRemovePackage.Visible = ((bool)(resources.GetObject("buttonRemovePackage.Visible")));
			this.buttonRemovePackage.Click += new System.EventHandler(this.buttonRemovePackage_Click);
			// 
			// panelVclComponentsTop
			// 
			this.panelVclComponentsTop.AccessibleDescription = resources.GetString("panelVclComponentsTop.AccessibleDescription");
			this.panelVclComponentsTop.AccessibleName = resources.GetString("panelVclComponentsTop.AccessibleName");
			this.panelVclComponentsTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelVclComponentsTop.Anchor")));
			this.panelVclComponentsTop.AutoScroll = ((bool)(resources.GetObject("panelVclComponentsTop.AutoScroll")));
			this.panelVclComponentsTop.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelVclComponentsTop.AutoScrollMargin")));
			this.panelVclComponentsTop.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelVclComponentsTop.AutoScrollMinSize")));
			this.panelVclComponentsTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelVclComponentsTop.BackgroundImage")));
			this.panelVclComponentsTop.Controls.Add(this.listViewVclComponents);
			this.panelVclComponentsTop.Controls.Add(this.splitter1);
			this.panelVclComponentsTop.Controls.Add(this.listBoxPackages);
			this.panelVclComponentsTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelVclComponentsTop.Dock")));
			this.panelVclComponentsTop.Enabled = ((bool)(resources.GetObject("panelVclComponentsTop.Enabled")));
			this.panelVclComponentsTop.Font = ((System.Drawing.Font)(resources.GetObject("panelVclComponentsTop.Font")));
			this.panelVclComponentsTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelVclComponentsTop.ImeMode")));
			this.panelVclComponentsTop.Location = ((System.Drawing.Point)(resources.GetObject("panelVclComponentsTop.Location")));
			this.panelVclComponentsTop.Name = "panelVclComponentsTop";
			this.panelVclComponentsTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelVclComponentsTop.RightToLeft")));
			this.panelVclComponentsTop.Size = ((System.Drawing.Size)(resources.GetObject("panelVclComponentsTop.Size")));
			this.panelVclComponentsTop.TabIndex = ((int)(resources.GetObject("panelVclComponentsTop.TabIndex")));
			this.panelVclComponentsTop.Text = resources.GetString("panelVclComponentsTop.Text");
			this.panelVclComponentsTop.Visible = ((bool)(resources.GetObject("panelVclComponentsTop.Visible")));
			// 
			// listViewVclComponents
			// 
			this.listViewVclComponents.AccessibleDescription = resources.GetString("listViewVclComponents.AccessibleDescription");
			this.listViewVclComponents.AccessibleName = resources.GetString("listViewVclComponents.AccessibleName");
			this.listViewVclComponents.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("listViewVclComponents.Alignment")));
			this.listViewVclComponents.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listViewVclComponents.Anchor")));
			this.listViewVclComponents.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listViewVclComponents.BackgroundImage")));
			this.listViewVclComponents.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																									 this.columnHeader1,
																									 this.columnHeader2});
			this.listViewVclComponents.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listViewVclComponents.Dock")));
			this.listViewVclComponents.Enabled = ((bool)(resources.GetObject("listViewVclComponents.Enabled")));
			this.listViewVclComponents.Font = ((System.Drawing.Font)(resources.GetObject("listViewVclComponents.Font")));
			this.listViewVclComponents.FullRowSelect = true;
			this.listViewVclComponents.GridLines = true;
			this.listViewVclComponents.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listViewVclComponents.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listViewVclComponents.ImeMode")));
			this.listViewVclComponents.LabelWrap = ((bool)(resources.GetObject("listViewVclComponents.LabelWrap")));
			this.listViewVclComponents.Location = ((System.Drawing.Point)(resources.GetObject("listViewVclComponents.Location")));
			this.listViewVclComponents.MultiSelect = false;
			this.listViewVclComponents.Name = "listViewVclComponents";
			this.listViewVclComponents.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listViewVclComponents.RightToLeft")));
			this.listViewVclComponents.Size = ((System.Drawing.Size)(resources.GetObject("listViewVclComponents.Size")));
			this.listViewVclComponents.SmallImageList = this.imageListVclComponents;
			this.listViewVclComponents.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.listViewVclComponents.TabIndex = ((int)(resources.GetObject("listViewVclComponents.TabIndex")));
			this.listViewVclComponents.Text = resources.GetString("listViewVclComponents.Text");
			this.listViewVclComponents.View = System.Windows.Forms.View.Details;
			this.listViewVclComponents.Visible = ((bool)(resources.GetObject("listViewVclComponents.Visible")));
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = resources.GetString("columnHeader1.Text");
			this.columnHeader1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader1.TextAlign")));
			this.columnHeader1.Width = ((int)(resources.GetObject("columnHeader1.Width")));
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = resources.GetString("columnHeader2.Text");
			this.columnHeader2.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader2.TextAlign")));
			this.columnHeader2.Width = ((int)(resources.GetObject("columnHeader2.Width")));
			// 
			// imageListVclComponents
			// 
			this.imageListVclComponents.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageListVclComponents.ImageSize")));
			this.imageListVclComponents.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// splitter1
			// 
			this.splitter1.AccessibleDescription = resources.GetString("splitter1.AccessibleDescription");
			this.splitter1.AccessibleName = resources.GetString("splitter1.AccessibleName");
			this.splitter1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitter1.Anchor")));
			this.splitter1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitter1.BackgroundImage")));
			this.splitter1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitter1.Dock")));
			this.splitter1.Enabled = ((bool)(resources.GetObject("splitter1.Enabled")));
			this.splitter1.Font = ((System.Drawing.Font)(resources.GetObject("splitter1.Font")));
			this.splitter1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitter1.ImeMode")));
			this.splitter1.Location = ((System.Drawing.Point)(resources.GetObject("splitter1.Location")));
			this.splitter1.MinExtra = ((int)(resources.GetObject("splitter1.MinExtra")));
			this.splitter1.MinSize = ((int)(resources.GetObject("splitter1.MinSize")));
			this.splitter1.Name = "splitter1";
			this.splitter1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitter1.RightToLeft")));
			this.splitter1.Size = ((System.Drawing.Size)(resources.GetObject("splitter1.Size")));
			this.splitter1.TabIndex = ((int)(resources.GetObject("splitter1.TabIndex")));
			this.splitter1.TabStop = false;
			this.splitter1.Visible = ((bool)(resources.GetObject("splitter1.Visible")));
			// 
			// listBoxPackages
			// 
			this.listBoxPackages.AccessibleDescription = resources.GetString("listBoxPackages.AccessibleDescription");
			this.listBoxPackages.AccessibleName = resources.GetString("listBoxPackages.AccessibleName");
			this.listBoxPackages.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listBoxPackages.Anchor")));
			this.listBoxPackages.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listBoxPackages.BackgroundImage")));
			this.listBoxPackages.ColumnWidth = ((int)(resources.GetObject("listBoxPackages.ColumnWidth")));
			this.listBoxPackages.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listBoxPackages.Dock")));
			this.listBoxPackages.Enabled = ((bool)(resources.GetObject("listBoxPackages.Enabled")));
			this.listBoxPackages.Font = ((System.Drawing.Font)(resources.GetObject("listBoxPackages.Font")));
			this.listBoxPackages.HorizontalExtent = ((int)(resources.GetObject("listBoxPackages.HorizontalExtent")));
			this.listBoxPackages.HorizontalScrollbar = ((bool)(resources.GetObject("listBoxPackages.HorizontalScrollbar")));
			this.listBoxPackages.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listBoxPackages.ImeMode")));
			this.listBoxPackages.IntegralHeight = ((bool)(resources.GetObject("listBoxPackages.IntegralHeight")));
			this.listBoxPackages.Items.AddRange(new object[] {
																 resources.GetString("resource")});
			this.listBoxPackages.Location = ((System.Drawing.Point)(resources.GetObject("listBoxPackages.Location")));
			this.listBoxPackages.Name = "listBoxPackages";
			this.listBoxPackages.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listBoxPackages.RightToLeft")));
			this.listBoxPackages.ScrollAlwaysVisible = ((bool)(resources.GetObject("listBoxPackages.ScrollAlwaysVisible")));
			this.listBoxPackages.Size = ((System.Drawing.Size)(resources.GetObject("listBoxPackages.Size")));
			this.listBoxPackages.TabIndex = ((int)(resources.GetObject("listBoxPackages.TabIndex")));
			this.listBoxPackages.ThreeDCheckBoxes = true;
			this.listBoxPackages.Visible = ((bool)(resources.GetObject("listBoxPackages.Visible")));
			this.listBoxPackages.SelectedIndexChanged += new System.EventHandler(this.listBoxPackages_SelectedIndexChanged);
			// 
			// buttonAddVclComp
			// 
			this.buttonAddVclComp.AccessibleDescription = resources.GetString("buttonAddVclComp.AccessibleDescription");
			this.buttonAddVclComp.AccessibleName = resources.GetString("buttonAddVclComp.AccessibleName");
			this.buttonAddVclComp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonAddVclComp.Anchor")));
			this.buttonAddVclComp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAddVclComp.BackgroundImage")));
			this.buttonAddVclComp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonAddVclComp.Dock")));
			this.buttonAddVclComp.Enabled = ((bool)(resources.GetObject("buttonAddVclComp.Enabled")));
			this.buttonAddVclComp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonAddVclComp.FlatStyle")));
			this.buttonAddVclComp.Font = ((System.Drawing.Font)(resources.GetObject("buttonAddVclComp.Font")));
			this.buttonAddVclComp.Image = ((System.Drawing.Image)(resources.GetObject("buttonAddVclComp.Image")));
			this.buttonAddVclComp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAddVclComp.ImageAlign")));
			this.buttonAddVclComp.ImageIndex = ((int)(resources.GetObject("buttonAddVclComp.ImageIndex")));
			this.buttonAddVclComp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonAddVclComp.ImeMode")));
			this.buttonAddVclComp.Location = ((System.Drawing.Point)(resources.GetObject("buttonAddVclComp.Location")));
			this.buttonAddVclComp.Name = "buttonAddVclComp";
			this.buttonAddVclComp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonAddVclComp.RightToLeft")));
			this.buttonAddVclComp.Size = ((System.Drawing.Size)(resources.GetObject("buttonAddVclComp.Size")));
			this.buttonAddVclComp.TabIndex = ((int)(resources.GetObject("buttonAddVclComp.TabIndex")));
			this.buttonAddVclComp.Text = resources.GetString("buttonAddVclComp.Text");
			this.buttonAddVclComp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAddVclComp.TextAlign")));
			this.buttonAddVclComp.Visible = ((bool)(resources.GetObject("buttonAddVclComp.Visible")));
			this.buttonAddVclComp.Click += new System.EventHandler(this.buttonAddVclComp_Click);
			// 
			// pictureBoxVclComp
			// 
			this.pictureBoxVclComp.AccessibleDescription = resources.GetString("pictureBoxVclComp.AccessibleDescription");
			this.pictureBoxVclComp.AccessibleName = resources.GetString("pictureBoxVclComp.AccessibleName");
			this.pictureBoxVclComp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBoxVclComp.Anchor")));
			this.pictureBoxVclComp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBoxVclComp.BackgroundImage")));
			this.pictureBoxVclComp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBoxVclComp.Dock")));
			this.pictureBoxVclComp.Enabled = ((bool)(resources.GetObject("pictureBoxVclComp.Enabled")));
			this.pictureBoxVclComp.Font = ((System.Drawing.Font)(resources.GetObject("pictureBoxVclComp.Font")));
			this.pictureBoxVclComp.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxVclComp.Image")));
			this.pictureBoxVclComp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBoxVclComp.ImeMode")));
			this.pictureBoxVclComp.Location = ((System.Drawing.Point)(resources.GetObject("pictureBoxVclComp.Location")));
			this.pictureBoxVclComp.Name = "pictureBoxVclComp";
			this.pictureBoxVclComp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBoxVclComp.RightToLeft")));
			this.pictureBoxVclComp.Size = ((System.Drawing.Size)(resources.GetObject("pictureBoxVclComp.Size")));
			this.pictureBoxVclComp.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBoxVclComp.SizeMode")));
			this.pictureBoxVclComp.TabIndex = ((int)(resources.GetObject("pictureBoxVclComp.TabIndex")));
			this.pictureBoxVclComp.TabStop = false;
			this.pictureBoxVclComp.Text = resources.GetString("pictureBoxVclComp.Text");
			this.pictureBoxVclComp.Visible = ((bool)(resources.GetObject("pictureBoxVclComp.Visible")));
			// 
			// tabPageSearchPaths
			// 
			this.tabPageSearchPaths.AccessibleDescription = resources.GetString("tabPageSearchPaths.AccessibleDescription");
			this.tabPageSearchPaths.AccessibleName = resources.GetString("tabPageSearchPaths.AccessibleName");
			this.tabPageSearchPaths.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("tabPageSearchPaths.Anchor")));
			this.tabPageSearchPaths.AutoScroll = ((bool)(resources.GetObject("tabPageSearchPaths.AutoScroll")));
			this.tabPageSearchPaths.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("tabPageSearchPaths.AutoScrollMargin")));
			this.tabPageSearchPaths.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("tabPageSearchPaths.AutoScrollMinSize")));
			this.tabPageSearchPaths.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("tabPageSearchPaths.BackgroundImage")));
			this.tabPageSearchPaths.Controls.Add(this.label4);
			this.tabPageSearchPaths.Controls.Add(this.buttonDown);
			this.tabPageSearchPaths.Controls.Add(this.buttonUp);
			this.tabPageSearchPaths.Controls.Add(this.buttonDelete);
			this.tabPageSearchPaths.Controls.Add(this.buttonAdd);
			this.tabPageSearchPaths.Controls.Add(this.buttonSelectFolder);
			this.tabPageSearchPaths.Controls.Add(this.textBoxSearchPath);
			this.tabPageSearchPaths.Controls.Add(this.panel1);
			this.tabPageSearchPaths.Controls.Add(this.buttonReplace);
			this.tabPageSearchPaths.Controls.Add(this.listBoxSearchPaths);
			this.tabPageSearchPaths.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("tabPageSearchPaths.Dock")));
			this.tabPageSearchPaths.Enabled = ((bool)(resources.GetObject("tabPageSearchPaths.Enabled")));
			this.tabPageSearchPaths.Font = ((System.Drawing.Font)(resources.GetObject("tabPageSearchPaths.Font")));
			this.tabPageSearchPaths.ImageIndex = ((int)(resources.GetObject("tabPageSearchPaths.ImageIndex")));
			this.tabPageSearchPaths.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("tabPageSearchPaths.ImeMode")));
			this.tabPageSearchPaths.Location = ((System.Drawing.Point)(resources.GetObject("tabPageSearchPaths.Location")));
			this.tabPageSearchPaths.Name = "tabPageSearchPaths";
			this.tabPageSearchPaths.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("tabPageSearchPaths.RightToLeft")));
			this.tabPageSearchPaths.Size = ((System.Drawing.Size)(resources.GetObject("tabPageSearchPaths.Size")));
			this.tabPageSearchPaths.TabIndex = ((int)(resources.GetObject("tabPageSearchPaths.TabIndex")));
			this.tabPageSearchPaths.Text = resources.GetString("tabPageSearchPaths.Text");
			this.tabPageSearchPaths.ToolTipText = resources.GetString("tabPageSearchPaths.ToolTipText");
			this.tabPageSearchPaths.Visible = ((bool)(resources.GetObject("tabPageSearchPaths.Visible")));
			this.tabPageSearchPaths.Click += new System.EventHandler(this.tabPageSearchPaths_Click);
			// 
			// label4
			// 
			this.label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
			this.label4.AccessibleName = resources.GetString("label4.AccessibleName");
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
			this.label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
			this.label4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock")));
			this.label4.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
			this.label4.Font = ((System.Drawing.Font)(resources.GetObject("label4.Font")));
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign")));
			this.label4.ImageIndex = ((int)(resources.GetObject("label4.ImageIndex")));
			this.label4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode")));
			this.label4.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
			this.label4.Name = "label4";
			this.label4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft")));
			this.label4.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
			this.label4.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
			this.label4.Text = resources.GetString("label4.Text");
			this.label4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign")));
			this.label4.Visible = ((bool)(resources.GetObject("label4.Visible")));
			// 
			// buttonDown
			// 
			this.buttonDown.AccessibleDescription = resources.GetString("buttonDown.AccessibleDescription");
			this.buttonDown.AccessibleName = resources.GetString("buttonDown.AccessibleName");
			this.buttonDown.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonDown.Anchor")));
			this.buttonDown.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonDown.BackgroundImage")));
			this.buttonDown.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonDown.Dock")));
			this.buttonDown.Enabled = ((bool)(resources.GetObject("buttonDown.Enabled")));
			this.buttonDown.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonDown.FlatStyle")));
			this.buttonDown.Font = ((System.Drawing.Font)(resources.GetObject("buttonDown.Font")));
			this.buttonDown.Image = ((System.Drawing.Image)(resources.GetObject("buttonDown.Image")));
			this.buttonDown.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonDown.ImageAlign")));
			this.buttonDown.ImageIndex = ((int)(resources.GetObject("buttonDown.ImageIndex")));
			this.buttonDown.ImageList = this.imageListButtons;
			this.buttonDown.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonDown.ImeMode")));
			this.buttonDown.Location = ((System.Drawing.Point)(resources.GetObject("buttonDown.Location")));
			this.buttonDown.Name = "buttonDown";
			this.buttonDown.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonDown.RightToLeft")));
			this.buttonDown.Size = ((System.Drawing.Size)(resources.GetObject("buttonDown.Size")));
			this.buttonDown.TabIndex = ((int)(resources.GetObject("buttonDown.TabIndex")));
			this.buttonDown.TabStop = false;
			this.buttonDown.Text = resources.GetString("buttonDown.Text");
			this.buttonDown.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonDown.TextAlign")));
			this.buttonDown.Visible = ((bool)(resources.GetObject("buttonDown.Visible")));
			this.buttonDown.Click += new System.EventHandler(this.buttonDown_Click);
			// 
			// imageListButtons
			// 
			this.imageListButtons.ColorDepth = System.Windows.Forms.ColorDepth.Depth16Bit;
			this.imageListButtons.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageListButtons.ImageSize")));
			this.imageListButtons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListButtons.ImageStream")));
			this.imageListButtons.TransparentColor = System.Drawing.Color.White;
			// 
			// buttonUp
			// 
			this.buttonUp.AccessibleDescription = resources.GetString("buttonUp.AccessibleDescription");
			this.buttonUp.AccessibleName = resources.GetString("buttonUp.AccessibleName");
			this.buttonUp.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonUp.Anchor")));
			this.buttonUp.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonUp.BackgroundImage")));
			this.buttonUp.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonUp.Dock")));
			this.buttonUp.Enabled = ((bool)(resources.GetObject("buttonUp.Enabled")));
			this.buttonUp.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonUp.FlatStyle")));
			this.buttonUp.Font = ((System.Drawing.Font)(resources.GetObject("buttonUp.Font")));
			this.buttonUp.Image = ((System.Drawing.Image)(resources.GetObject("buttonUp.Image")));
			this.buttonUp.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonUp.ImageAlign")));
			this.buttonUp.ImageIndex = ((int)(resources.GetObject("buttonUp.ImageIndex")));
			this.buttonUp.ImageList = this.imageListButtons;
			this.buttonUp.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonUp.ImeMode")));
			this.buttonUp.Location = ((System.Drawing.Point)(resources.GetObject("buttonUp.Location")));
			this.buttonUp.Name = "buttonUp";
			this.buttonUp.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonUp.RightToLeft")));
			this.buttonUp.Size = ((System.Drawing.Size)(resources.GetObject("buttonUp.Size")));
			this.buttonUp.TabIndex = ((int)(resources.GetObject("buttonUp.TabIndex")));
			this.buttonUp.TabStop = false;
			this.buttonUp.Text = resources.GetString("buttonUp.Text");
			this.buttonUp.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonUp.TextAlign")));
			this.buttonUp.Visible = ((bool)(resources.GetObject("buttonUp.Visible")));
			this.buttonUp.Click += new System.EventHandler(this.buttonUp_Click);
			// 
			// buttonDelete
			// 
			this.buttonDelete.AccessibleDescription = resources.GetString("buttonDelete.AccessibleDescription");
			this.buttonDelete.AccessibleName = resources.GetString("buttonDelete.AccessibleName");
			this.buttonDelete.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonDelete.Anchor")));
			this.buttonDelete.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonDelete.BackgroundImage")));
			this.buttonDelete.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonDelete.Dock")));
			this.buttonDelete.Enabled = ((bool)(resources.GetObject("buttonDelete.Enabled")));
			this.buttonDelete.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonDelete.FlatStyle")));
			this.buttonDelete.Font = ((System.Drawing.Font)(resources.GetObject("buttonDelete.Font")));
			this.buttonDelete.Image = ((System.Drawing.Image)(resources.GetObject("buttonDelete.Image")));
			this.buttonDelete.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonDelete.ImageAlign")));
			this.buttonDelete.ImageIndex = ((int)(resources.GetObject("buttonDelete.ImageIndex")));
			this.buttonDelete.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonDelete.ImeMode")));
			this.buttonDelete.Location = ((System.Drawing.Point)(resources.GetObject("buttonDelete.Location")));
			this.buttonDelete.Name = "buttonDelete";
			this.buttonDelete.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonDelete.RightToLeft")));
			this.buttonDelete.Size = ((System.Drawing.Size)(resources.GetObject("buttonDelete.Size")));
			this.buttonDelete.TabIndex = ((int)(resources.GetObject("buttonDelete.TabIndex")));
			this.buttonDelete.Text = resources.GetString("buttonDelete.Text");
			this.buttonDelete.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonDelete.TextAlign")));
			this.buttonDelete.Visible = ((bool)(resources.GetObject("buttonDelete.Visible")));
			this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
			// 
			// buttonAdd
			// 
			this.buttonAdd.AccessibleDescription = resources.GetString("buttonAdd.AccessibleDescription");
			this.buttonAdd.AccessibleName = resources.GetString("buttonAdd.AccessibleName");
			this.buttonAdd.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonAdd.Anchor")));
			this.buttonAdd.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonAdd.BackgroundImage")));
			this.buttonAdd.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonAdd.Dock")));
			this.buttonAdd.Enabled = ((bool)(resources.GetObject("buttonAdd.Enabled")));
			this.buttonAdd.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonAdd.FlatStyle")));
			this.buttonAdd.Font = ((System.Drawing.Font)(resources.GetObject("buttonAdd.Font")));
			this.buttonAdd.Image = ((System.Drawing.Image)(resources.GetObject("buttonAdd.Image")));
			this.buttonAdd.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAdd.ImageAlign")));
			this.buttonAdd.ImageIndex = ((int)(resources.GetObject("buttonAdd.ImageIndex")));
			this.buttonAdd.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonAdd.ImeMode")));
			this.buttonAdd.Location = ((System.Drawing.Point)(resources.GetObject("buttonAdd.Location")));
			this.buttonAdd.Name = "buttonAdd";
			this.buttonAdd.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonAdd.RightToLeft")));
			this.buttonAdd.Size = ((System.Drawing.Size)(resources.GetObject("buttonAdd.Size")));
			this.buttonAdd.TabIndex = ((int)(resources.GetObject("buttonAdd.TabIndex")));
			this.buttonAdd.Text = resources.GetString("buttonAdd.Text");
			this.buttonAdd.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonAdd.TextAlign")));
			this.buttonAdd.Visible = ((bool)(resources.GetObject("buttonAdd.Visible")));
			this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
			// 
			// buttonSelectFolder
			// 
			this.buttonSelectFolder.AccessibleDescription = resources.GetString("buttonSelectFolder.AccessibleDescription");
			this.buttonSelectFolder.AccessibleName = resources.GetString("buttonSelectFolder.AccessibleName");
			this.buttonSelectFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonSelectFolder.Anchor")));
			this.buttonSelectFolder.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonSelectFolder.BackgroundImage")));
			this.buttonSelectFolder.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonSelectFolder.Dock")));
			this.buttonSelectFolder.Enabled = ((bool)(resources.GetObject("buttonSelectFolder.Enabled")));
			this.buttonSelectFolder.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonSelectFolder.FlatStyle")));
			this.buttonSelectFolder.Font = ((System.Drawing.Font)(resources.GetObject("buttonSelectFolder.Font")));
			this.buttonSelectFolder.Image = ((System.Drawing.Image)(resources.GetObject("buttonSelectFolder.Image")));
			this.buttonSelectFolder.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSelectFolder.ImageAlign")));
			this.buttonSelectFolder.ImageIndex = ((int)(resources.GetObject("buttonSelectFolder.ImageIndex")));
			this.buttonSelectFolder.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonSelectFolder.ImeMode")));
			this.buttonSelectFolder.Location = ((System.Drawing.Point)(resources.GetObject("buttonSelectFolder.Location")));
			this.buttonSelectFolder.Name = "buttonSelectFolder";
			this.buttonSelectFolder.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonSelectFolder.RightToLeft")));
			this.buttonSelectFolder.Size = ((System.Drawing.Size)(resources.GetObject("buttonSelectFolder.Size")));
			this.buttonSelectFolder.TabIndex = ((int)(resources.GetObject("buttonSelectFolder.TabIndex")));
			this.buttonSelectFolder.Text = resources.GetString("buttonSelectFolder.Text");
			this.buttonSelectFolder.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonSelectFolder.TextAlign")));
			this.buttonSelectFolder.Visible = ((bool)(resources.GetObject("buttonSelectFolder.Visible")));
			this.buttonSelectFolder.Click += new System.EventHandler(this.buttonSelectFolder_Click);
			// 
			// textBoxSearchPath
			// 
			this.textBoxSearchPath.AccessibleDescription = resources.GetString("textBoxSearchPath.AccessibleDescription");
			this.textBoxSearchPath.AccessibleName = resources.GetString("textBoxSearchPath.AccessibleName");
			this.textBoxSearchPath.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBoxSearchPath.Anchor")));
			this.textBoxSearchPath.AutoSize = ((bool)(resources.GetObject("textBoxSearchPath.AutoSize")));
			this.textBoxSearchPath.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBoxSearchPath.BackgroundImage")));
			this.textBoxSearchPath.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBoxSearchPath.Dock")));
			this.textBoxSearchPath.Enabled = ((bool)(resources.GetObject("textBoxSearchPath.Enabled")));
			this.textBoxSearchPath.Font = ((System.Drawing.Font)(resources.GetObject("textBoxSearchPath.Font")));
			this.textBoxSearchPath.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBoxSearchPath.ImeMode")));
			this.textBoxSearchPath.Location = ((System.Drawing.Point)(resources.GetObject("textBoxSearchPath.Location")));
			this.textBoxSearchPath.MaxLength = ((int)(resources.GetObject("textBoxSearchPath.MaxLength")));
			this.textBoxSearchPath.Multiline = ((bool)(resources.GetObject("textBoxSearchPath.Multiline")));
			this.textBoxSearchPath.Name = "textBoxSearchPath";
			this.textBoxSearchPath.PasswordChar = ((char)(resources.GetObject("textBoxSearchPath.PasswordChar")));
			this.textBoxSearchPath.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBoxSearchPath.RightToLeft")));
			this.textBoxSearchPath.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBoxSearchPath.ScrollBars")));
			this.textBoxSearchPath.Size = ((System.Drawing.Size)(resources.GetObject("textBoxSearchPath.Size")));
			this.textBoxSearchPath.TabIndex = ((int)(resources.GetObject("textBoxSearchPath.TabIndex")));
			this.textBoxSearchPath.Text = resources.GetString("textBoxSearchPath.Text");
			this.textBoxSearchPath.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBoxSearchPath.TextAlign")));
			this.textBoxSearchPath.Visible = ((bool)(resources.GetObject("textBoxSearchPath.Visible")));
			this.textBoxSearchPath.WordWrap = ((bool)(resources.GetObject("textBoxSearchPath.WordWrap")));
			this.textBoxSearchPath.TextChanged += new System.EventHandler(this.textBoxSearchPath_TextChanged);
			// 
			// panel1
			// 
			this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
			this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
			this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
			this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
			this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
			this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
			this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel1.Controls.Add(this.label1);
			this.panel1.Controls.Add(this.textBox1);
			this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
			this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
			this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
			this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
			this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
			this.panel1.Name = "panel1";
			this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
			this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
			this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
			this.panel1.Text = resources.GetString("panel1.Text");
			this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// textBox1
			// 
			this.textBox1.AccessibleDescription = resources.GetString("textBox1.AccessibleDescription");
			this.textBox1.AccessibleName = resources.GetString("textBox1.AccessibleName");
			this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("textBox1.Anchor")));
			this.textBox1.AutoSize = ((bool)(resources.GetObject("textBox1.AutoSize")));
			this.textBox1.BackColor = System.Drawing.SystemColors.Control;
			this.textBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("textBox1.BackgroundImage")));
			this.textBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("textBox1.Dock")));
			this.textBox1.Enabled = ((bool)(resources.GetObject("textBox1.Enabled")));
			this.textBox1.Font = ((System.Drawing.Font)(resources.GetObject("textBox1.Font")));
			this.textBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("textBox1.ImeMode")));
			this.textBox1.Location = ((System.Drawing.Point)(resources.GetObject("textBox1.Location")));
			this.textBox1.MaxLength = ((int)(resources.GetObject("textBox1.MaxLength")));
			this.textBox1.Multiline = ((bool)(resources.GetObject("textBox1.Multiline")));
			this.textBox1.Name = "textBox1";
			this.textBox1.PasswordChar = ((char)(resources.GetObject("textBox1.PasswordChar")));
			this.textBox1.ReadOnly = true;
			this.textBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("textBox1.RightToLeft")));
			this.textBox1.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("textBox1.ScrollBars")));
			this.textBox1.Size = ((System.Drawing.Size)(resources.GetObject("textBox1.Size")));
			this.textBox1.TabIndex = ((int)(resources.GetObject("textBox1.TabIndex")));
			this.textBox1.TabStop = false;
			this.textBox1.Text = resources.GetString("textBox1.Text");
			this.textBox1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("textBox1.TextAlign")));
			this.textBox1.Visible = ((bool)(resources.GetObject("textBox1.Visible")));
			this.textBox1.WordWrap = ((bool)(resources.GetObject("textBox1.WordWrap")));
			// 
			// buttonReplace
			// 
			this.buttonReplace.AccessibleDescription = resources.GetString("buttonReplace.AccessibleDescription");
			this.buttonReplace.AccessibleName = resources.GetString("buttonReplace.AccessibleName");
			this.buttonReplace.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonReplace.Anchor")));
			this.buttonReplace.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonReplace.BackgroundImage")));
			this.buttonReplace.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonReplace.Dock")));
			this.buttonReplace.Enabled = ((bool)(resources.GetObject("buttonReplace.Enabled")));
			this.buttonReplace.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonReplace.FlatStyle")));
			this.buttonReplace.Font = ((System.Drawing.Font)(resources.GetObject("buttonReplace.Font")));
			this.buttonReplace.Image = ((System.Drawing.Image)(resources.GetObject("buttonReplace.Image")));
			this.buttonReplace.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonReplace.ImageAlign")));
			this.buttonReplace.ImageIndex = ((int)(resources.GetObject("buttonReplace.ImageIndex")));
			this.buttonReplace.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonReplace.ImeMode")));
			this.buttonReplace.Location = ((System.Drawing.Point)(resources.GetObject("buttonReplace.Location")));
			this.buttonReplace.Name = "buttonReplace";
			this.buttonReplace.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonReplace.RightToLeft")));
			this.buttonReplace.Size = ((System.Drawing.Size)(resources.GetObject("buttonReplace.Size")));
			this.buttonReplace.TabIndex = ((int)(resources.GetObject("buttonReplace.TabIndex")));
			this.buttonReplace.Text = resources.GetString("buttonReplace.Text");
			this.buttonReplace.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonReplace.TextAlign")));
			this.buttonReplace.Visible = ((bool)(resources.GetObject("buttonReplace.Visible")));
			this.buttonReplace.Click += new System.EventHandler(this.buttonReplace_Click);
			// 
			// listBoxSearchPaths
			// 
			this.listBoxSearchPaths.AccessibleDescription = resources.GetString("listBoxSearchPaths.AccessibleDescription");
			this.listBoxSearchPaths.AccessibleName = resources.GetString("listBoxSearchPaths.AccessibleName");
			this.listBoxSearchPaths.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listBoxSearchPaths.Anchor")));
			this.listBoxSearchPaths.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listBoxSearchPaths.BackgroundImage")));
			this.listBoxSearchPaths.ColumnWidth = ((int)(resources.GetObject("listBoxSearchPaths.ColumnWidth")));
			this.listBoxSearchPaths.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listBoxSearchPaths.Dock")));
			this.listBoxSearchPaths.Enabled = ((bool)(resources.GetObject("listBoxSearchPaths.Enabled")));
			this.listBoxSearchPaths.Font = ((System.Drawing.Font)(resources.GetObject("listBoxSearchPaths.Font")));
			this.listBoxSearchPaths.HorizontalExtent = ((int)(resources.GetObject("listBoxSearchPaths.HorizontalExtent")));
			this.listBoxSearchPaths.HorizontalScrollbar = ((bool)(resources.GetObject("listBoxSearchPaths.HorizontalScrollbar")));
			this.listBoxSearchPaths.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listBoxSearchPaths.ImeMode")));
			this.listBoxSearchPaths.IntegralHeight = ((bool)(resources.GetObject("listBoxSearchPaths.IntegralHeight")));
			this.listBoxSearchPaths.ItemHeight = ((int)(resources.GetObject("listBoxSearchPaths.ItemHeight")));
			this.listBoxSearchPaths.Location = ((System.Drawing.Point)(resources.GetObject("listBoxSearchPaths.Location")));
			this.listBoxSearchPaths.Name = "listBoxSearchPaths";
			this.listBoxSearchPaths.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listBoxSearchPaths.RightToLeft")));
			this.listBoxSearchPaths.ScrollAlwaysVisible = ((bool)(resources.GetObject("listBoxSearchPaths.ScrollAlwaysVisible")));
			this.listBoxSearchPaths.Size = ((System.Drawing.Size)(resources.GetObject("listBoxSearchPaths.Size")));
			this.listBoxSearchPaths.TabIndex = ((int)(resources.GetObject("listBoxSearchPaths.TabIndex")));
			this.listBoxSearchPaths.Visible = ((bool)(resources.GetObject("listBoxSearchPaths.Visible")));
			this.listBoxSearchPaths.SelectedIndexChanged += new System.EventHandler(this.listBoxSearchPaths_SelectedIndexChanged);
			// 
			// buttonReset
			// 
			this.buttonReset.AccessibleDescription = resources.GetString("buttonReset.AccessibleDescription");
			this.buttonReset.AccessibleName = resources.GetString("buttonReset.AccessibleName");
			this.buttonReset.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonReset.Anchor")));
			this.buttonReset.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonReset.BackgroundImage")));
			this.buttonReset.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonReset.Dock")));
			this.buttonReset.Enabled = ((bool)(resources.GetObject("buttonReset.Enabled")));
			this.buttonReset.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonReset.FlatStyle")));
			this.buttonReset.Font = ((System.Drawing.Font)(resources.GetObject("buttonReset.Font")));
			this.buttonReset.Image = ((System.Drawing.Image)(resources.GetObject("buttonReset.Image")));
			this.buttonReset.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonReset.ImageAlign")));
			this.buttonReset.ImageIndex = ((int)(resources.GetObject("buttonReset.ImageIndex")));
			this.buttonReset.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonReset.ImeMode")));
			this.buttonReset.Location = ((System.Drawing.Point)(resources.GetObject("buttonReset.Location")));
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonReset.RightToLeft")));
			this.buttonReset.Size = ((System.Drawing.Size)(resources.GetObject("buttonReset.Size")));
			this.buttonReset.TabIndex = ((int)(resources.GetObject("buttonReset.TabIndex")));
			this.buttonReset.Text = resources.GetString("buttonReset.Text");
			this.buttonReset.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonReset.TextAlign")));
			this.buttonReset.Visible = ((bool)(resources.GetObject("buttonReset.Visible")));
			this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
			// 
			// statusBar
			// 
			this.statusBar.AccessibleDescription = resources.GetString("statusBar.AccessibleDescription");
			this.statusBar.AccessibleName = resources.GetString("statusBar.AccessibleName");
			this.statusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("statusBar.Anchor")));
			this.statusBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusBar.BackgroundImage")));
			this.statusBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("statusBar.Dock")));
			this.statusBar.Enabled = ((bool)(resources.GetObject("statusBar.Enabled")));
			this.statusBar.Font = ((System.Drawing.Font)(resources.GetObject("statusBar.Font")));
			this.statusBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("statusBar.ImeMode")));
			this.statusBar.Location = ((System.Drawing.Point)(resources.GetObject("statusBar.Location")));
			this.statusBar.Name = "statusBar";
			this.statusBar.Panels.AddRange(new System.Windows.Forms.StatusBarPanel[] {
																						 this.statusBarPanel});
			this.statusBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("statusBar.RightToLeft")));
			this.statusBar.ShowPanels = true;
			this.statusBar.Size = ((System.Drawing.Size)(resources.GetObject("statusBar.Size")));
			this.statusBar.TabIndex = ((int)(resources.GetObject("statusBar.TabIndex")));
			this.statusBar.Text = resources.GetString("statusBar.Text");
			this.statusBar.Visible = ((bool)(resources.GetObject("statusBar.Visible")));
			// 
			// statusBarPanel
			// 
			this.statusBarPanel.Alignment = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("statusBarPanel.Alignment")));
			this.statusBarPanel.AutoSize = System.Windows.Forms.StatusBarPanelAutoSize.Spring;
			this.statusBarPanel.Icon = ((System.Drawing.Icon)(resources.GetObject("statusBarPanel.Icon")));
			this.statusBarPanel.MinWidth = ((int)(resources.GetObject("statusBarPanel.MinWidth")));
			this.statusBarPanel.Text = resources.GetString("statusBarPanel.Text");
			this.statusBarPanel.ToolTipText = resources.GetString("statusBarPanel.ToolTipText");
			this.statusBarPanel.Width = ((int)(resources.GetObject("statusBarPanel.Width")));
			// 
			// openFileDialogAx
			// 
			this.openFileDialogAx.DefaultExt = "ocx";
			this.openFileDialogAx.Filter = resources.GetString("openFileDialogAx.Filter");
			this.openFileDialogAx.Multiselect = true;
			this.openFileDialogAx.Title = resources.GetString("openFileDialogAx.Title");
			this.openFileDialogAx.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialogAx_FileOk);
			// 
			// openFileDialogVclComps
			// 
			this.openFileDialogVclComps.DefaultExt = "dll";
			this.openFileDialogVclComps.Filter = resources.GetString("openFileDialogVclComps.Filter");
			this.openFileDialogVclComps.Multiselect = true;
			this.openFileDialogVclComps.Title = resources.GetString("openFileDialogVclComps.Title");
			// 
			// contextMenu1
			// 
			this.contextMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																						 this.menuItemClearCache});
			this.contextMenu1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenu1.RightToLeft")));
			// 
			// menuItemClearCache
			// 
			this.menuItemClearCache.Enabled = ((bool)(resources.GetObject("menuItemClearCache.Enabled")));
			this.menuItemClearCache.Index = 0;
			this.menuItemClearCache.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemClearCache.Shortcut")));
			this.menuItemClearCache.ShowShortcut = ((bool)(resources.GetObject("menuItemClearCache.ShowShortcut")));
			this.menuItemClearCache.Text = resources.GetString("menuItemClearCache.Text");
			this.menuItemClearCache.Visible = ((bool)(resources.GetObject("menuItemClearCache.Visible")));
			this.menuItemClearCache.Click += new System.EventHandler(this.menuItemClearCache_Click);
			// 
			// InstalledComponentsForm
			// 
			this.AcceptButton = this.buttonOk;
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.CancelButton = this.buttonCancel;
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.buttonReset);
			this.Controls.Add(this.tabControl1);
			this.Controls.Add(this.buttonHelp);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOk);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "InstalledComponentsForm";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.InstalledComponentsForm_HelpRequested);
			this.Closed += new System.EventHandler(this.InstalledComponentsForm_Closed);
			this.Activated += new System.EventHandler(this.InstalledComponentsForm_Activated);
			this.tabControl1.ResumeLayout(false);
			this.tabPageNetComponents.ResumeLayout(false);
			this.groupBoxItem.ResumeLayout(false);
			this.tabPageAxComponents.ResumeLayout(false);
			this.groupBox1.ResumeLayout(false);
			this.tabPageVclComponents.ResumeLayout(false);
			this.panelVclComponentsTop.ResumeLayout(false);
			this.tabPageSearchPaths.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBarPanel)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Checks that every chosen file is a .NET assembly; the first failure names that file and
		/// keeps the dialog open.
		/// </summary>
		private void openFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			e.Cancel = false;
			string filename = null;
			try
			{
				for (int i = 0; i < openFileDialog.FileNames.Length; i++)
				{
					filename = openFileDialog.FileNames[i];
					AssemblyName assemblyName = AssemblyName.GetAssemblyName(filename);
				}
			}
			catch (Exception)
			{
				this.UIService.ShowError(string.Format(GlobalResources.GetString("strNotValidAssembly"), filename));
				e.Cancel = true;
			}
		}
		/// <summary>
		/// Applies the dialog: each .NET and loaded ActiveX row is added, updated or removed in the
		/// install service, the search paths are replaced, state is saved, package enabled flags
		/// are written, and the dialog closes.
		/// </summary>
		private void buttonOk_Click(object sender, System.EventArgs e)
		{
			this.okayClicked = true;
			installService.OnBeginUpdate();
			try
			{
				// An unchecked row with no installed match needs nothing; a checked one is added,
				// an installed checked one takes the row's category, and an installed unchecked
				// one is removed.
				for (int i = 0; i < lstvwComponents.Items.Count; i++)
				{
					ComponentListViewItem item = (ComponentListViewItem)lstvwComponents.Items[i];
					IOTAInstalledToolboxItem tool = installService.ItemFromToolboxItem(item.ToolboxItem);
					if (tool == null)
					{
						if (item.Checked)
							installService.Add(item.ToolboxItem, item.CategoryName);
					}
					else if (item.Checked)
					{
						tool.CategoryName = item.CategoryName;
					}
					else
					{
						installService.Remove(tool.ToolboxItem);
					}
				}

				// ActiveX rows are applied only if that list was loaded, so an unvisited list
				// changes nothing.
				if (axLoaded)
				{
					for (int i = 0; i < listViewAxComponents.Items.Count; i++)
					{
						ActiveXListViewItem item = (ActiveXListViewItem)listViewAxComponents.Items[i];
						// Rows that are unchecked and were never built are skipped, which avoids
						// building toolbox items, and reading type libraries, for the many scanned
						// controls that are not chosen.
						if (item.Checked || item.ValidToolboxItem())
						{
							IOTAInstalledToolboxItem tool = installService.ItemFromToolboxItem(item.ToolboxItem);
							if (tool == null)
							{
								if (item.Checked)
								{
									ToolboxItem toolboxItem = item.ToolboxItem;
									// A control without a bitmap gets a copy of the generic image
									// 0 before it is added.
									if (toolboxItem.Bitmap == null)
										toolboxItem.Bitmap = new Bitmap(imageListAx.Images[0]);
									installService.Add(toolboxItem, item.CategoryName);
								}
							}
							else
							{
								if (item.Checked)
								{
									tool.CategoryName = item.CategoryName;
								}
								else
								{
									installService.Remove(tool.ToolboxItem);
								}
							}
						}
					}
				}
				// The search paths are rewritten only if their tab was loaded, so an unvisited tab
				// leaves them as they are.
				if (searchPathsLoaded)
				{
					this.globalSearchPaths.Clear();
					for (int i = 0; i < listBoxSearchPaths.Items.Count; i++)
					{
						this.globalSearchPaths.Add((string)listBoxSearchPaths.Items[i]);
					}
				}
			}
			finally
			{
				// OnEndUpdate runs even if an update throws, pairing the OnBeginUpdate call above.
				installService.OnEndUpdate();
			}
			installService.SaveState();
			globalSearchPaths.Save();
			// Package enabled flags come from the check marks by index, which works because each
			// list entry is a PackageInfo.
			if (pis != null)
			{
				for (int i = 0; i < listBoxPackages.Items.Count; i++)
				{
					PackageInfo pi = (PackageInfo)listBoxPackages.Items[i];
					pi.Info.Enabled = listBoxPackages.GetItemChecked(i);
				}
				pis.Save();
			}
			Close();
		}
		/// <summary>
		/// Loads components from chosen assembly files into the category typed in the box, adds
		/// them checked, and scrolls to the last one added.
		/// </summary>
		private void buttonBrowse_Click(object sender, System.EventArgs e)
		{

			//
			// Implementation notes:  the most complicated part of this algorithm is
			// adding an assembly to the cache.  The algorithm is:
			// 1. Add toolbox items to the static list and the IComponentInstallService at the same time
			// 2. Clone the table, and clean out items.
			// 
			if (this.textBoxCategory.Text == "")
			{
				this.UIService.ShowError(GlobalResources.GetString("strBlankCatName"));
				return;
			}
			// The file dialog's FileOk handler has already rejected files that are not assemblies.
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					ListViewItem lItem = null;
					SetUpdateState(true);
					try
					{
						// Get the names of the assemblies.  Remember to pay attention to removed items
						// because they are probably still in the assemblies collection
						AssemblyName[] assemblies = new AssemblyName[openFileDialog.FileNames.Length];
						// The names are read in this domain and passed to the loader in the load
						// domain.
						for (int i = 0; i < openFileDialog.FileNames.Length; i++)
						{
							assemblies[i] = AssemblyName.GetAssemblyName(openFileDialog.FileNames[i]);
						}

						// Load the items
						itemLoader.LoadItems(assemblies, true);
						// If any chosen assembly is in the loader's invalid list, the validation
						// message is shown and nothing is added; the return still runs the finally
						// block.
						if (itemLoader.InvalidAssemblies != null)
						{
							bool foundItem = false;
							for (int i = 0; i < assemblies.Length; ++i)
							{
								foreach (System.Reflection.AssemblyName invalidName in itemLoader.InvalidAssemblies)
								{
									if (invalidName.FullName == assemblies[i].FullName)
									{
										foundItem = true;
										break;
									}
								}
							}
							if (foundItem)
							{
								this.UIService.ShowMessage(AssemblyValidateHelper.validationErrorMessage);
								return;
							}
						}

						// add the tools to the toolbox
						ArrayList lTools = itemLoader.ToolboxItems.ToolboxItems;
						// A valid assembly may hold no toolbox components, and this is reported
						// rather than treated as an error.
						if (lTools.Count == 0)
						{
							this.UIService.ShowMessage(GlobalResources.GetString("strNoComps"));
							return;
						}
						// Each item is added with the typed category and checked, refreshing any
						// row that already exists.
						foreach (ToolboxItem toolboxItem in lTools)
						{
							lItem = AddComponentToList(toolboxItem, textBoxCategory.Text, true, false);
							lItem.Checked = true;
						}
					}
					finally
					{
						SetUpdateState(false);
					}

					// lItem is the last row added, used to show the result of the import.
					if (lItem != null)
					{
						lstvwComponents.EnsureVisible(lItem.Index);
						lItem.Selected = true;
					}
				}
				catch (Exception ex)
				{
					this.UIService.ShowError(ex);
				}
			}
		}

		/// <summary>
		/// Re-sorts only when a different column is clicked; clicking the current column again does
		/// nothing.
		/// </summary>
		private void lstvwComponents_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			if (e.Column != listViewSorter.SortColumn)
			{
				listViewSorter.SortColumn = e.Column;
				lstvwComponents.Sort();
			}
		}
		private void lstvwComponents_SelectedIndexChanged(object sender, System.EventArgs e)
		{
		}
		private void textBoxCategory_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}

		private void textBoxCategory_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
		}

		private void buttonApply_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The chosen folder goes into the text box only, and Add or Replace then puts it in the
		/// list.
		/// </summary>
		private void buttonSelectFolder_Click(object sender, System.EventArgs e)
		{
			if (GetBrowser.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
			{
				textBoxSearchPath.Text = GetBrowser.DirectoryPath;
			}
		}

		/// <summary>
		/// Copying the selected entry into the text box fires TextChanged, and the buttons are
		/// updated again.
		/// </summary>
		private void listBoxSearchPaths_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.textBoxSearchPath.Text = (string)this.listBoxSearchPaths.SelectedItem;
			this.UpdateButtons();
		}

		private void tabPageSearchPaths_Click(object sender, System.EventArgs e)
		{
		}

		private void textBoxSearchPath_TextChanged(object sender, System.EventArgs e)
		{
			this.UpdateButtons();
		}

		/// <summary>
		/// Removes the selected path and keeps a selection: deleting index 2 of 3 selects the new
		/// last entry, index 1, while deleting the only entry sets index -1, which clears the
		/// selection.
		/// </summary>
		private void buttonDelete_Click(object sender, System.EventArgs e)
		{
			int index = listBoxSearchPaths.SelectedIndex;
			if (index >= 0)
			{
				listBoxSearchPaths.Items.RemoveAt(index);
				if (index >= listBoxSearchPaths.Items.Count)
					index = listBoxSearchPaths.Items.Count - 1;
				if (index < listBoxSearchPaths.Items.Count)
					listBoxSearchPaths.SelectedIndex = index;
			}
		}

		/// <summary>
		/// Overwrites the selected entry in place, keeping its position in the search order.
		/// </summary>
		private void buttonReplace_Click(object sender, System.EventArgs e)
		{
			if (listBoxSearchPaths.SelectedIndex >= 0)
				listBoxSearchPaths.Items[listBoxSearchPaths.SelectedIndex] = textBoxSearchPath.Text;
		}

		/// <summary>
		/// Appends the typed path at the end of the list and selects it.
		/// </summary>
		private void buttonAdd_Click(object sender, System.EventArgs e)
		{
			int i = listBoxSearchPaths.Items.Add(textBoxSearchPath.Text);
			listBoxSearchPaths.SelectedIndex = i;
		}

		/// <summary>
		/// Swaps the selected entry with the one above and moves the selection with it; list order
		/// is search order when the paths are saved.
		/// </summary>
		private void buttonUp_Click(object sender, System.EventArgs e)
		{
			if (listBoxSearchPaths.SelectedIndex > 0)
			{
				int index = listBoxSearchPaths.SelectedIndex;
				string s = (string)listBoxSearchPaths.Items[index];
				listBoxSearchPaths.Items[index] = listBoxSearchPaths.Items[index - 1];
				listBoxSearchPaths.Items[index - 1] = s;
				listBoxSearchPaths.SelectedIndex = index - 1;
			}
		}

		/// <summary>
		/// Swaps the selected entry with the one below; the bounds check keeps the last entry and
		/// an empty selection out.
		/// </summary>
		private void buttonDown_Click(object sender, System.EventArgs e)
		{
			if (listBoxSearchPaths.SelectedIndex >= 0 && listBoxSearchPaths.SelectedIndex < listBoxSearchPaths.Items.Count - 1)
			{
				int index = listBoxSearchPaths.SelectedIndex;
				string s = (string)listBoxSearchPaths.Items[index];
				listBoxSearchPaths.Items[index] = listBoxSearchPaths.Items[index + 1];
				listBoxSearchPaths.Items[index + 1] = s;
				listBoxSearchPaths.SelectedIndex = index + 1;
			}
		}

		/// <summary>
		/// After confirmation, clears the path and ActiveX caches, resets the install service's
		/// types at once, and reloads the .NET and ActiveX lists only when they are the current
		/// tab.
		/// </summary>
		private void buttonReset_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show(this, GlobalResources.GetString("strResetConfirm"), GlobalResources.GetString("strResetComps"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				assemblyLocationHash.Clear();
				if (axTypeHash != null)
					axTypeHash.Clear();
				listViewAxComponents.Items.Clear();
				// ResetTypesToDefault takes effect now, not at OK.
				installService.ResetTypesToDefault();
				// A loaded list that is not on screen just has its flag cleared, so it reloads
				// when its tab is next selected.
				if (componentsLoaded)
				{
					componentsLoaded = false;
					if (tabControl1.SelectedIndex == 0)
						LoadComponents(true);
				}
				// The ActiveX list is never reloaded here while that tab is removed.
				if (axLoaded && !axComponentsTabRemoved)
				{
					axLoaded = false;
					if (tabControl1.SelectedIndex == 1)
						LoadAxComponents();
				}
			}
		}

		/// <summary>
		/// The flag stops a LoadComponents call that is still running at its next folder check.
		/// </summary>
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			this.cancelClicked = true;
			this.Close();
		}

		private void buttonHelp_Click(object sender, System.EventArgs e)
		{
			ShowHelp(helpKeyword);
		}

		/// <summary>
		/// Runs only on the first activation: applies a saved size if one is known, then runs
		/// LoadItems with the controls locked.
		/// </summary>
		private void InstalledComponentsForm_Activated(object sender, System.EventArgs e)
		{
			if(!this.firstActivationDone)
			{
				firstActivationDone = true;
				this.tabControl1.Visible = true;
				if (this.savedWidth != 0)
					this.Width = this.savedWidth;
				if (this.savedHeight != 0)
					this.Height = this.savedHeight;
				SetUpdateState(true);
				try
				{
					LoadItems();
				}
				finally
				{
					SetUpdateState(false);
				}
			}
		}

		/// <summary>
		/// Loads the newly selected tab's content and switches the help keyword; errors are shown
		/// instead of thrown.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (this.ignoreChange)
				return;
			try
			{
				// Maps the visible index to the fixed numbering: with only the ActiveX tab
				// removed, visible 1 is case 2 and visible 2 is case 3; with the packages tab
				// removed as well, visible 1 becomes 2 and then 3, the search paths tab.
				int tab = tabControl1.SelectedIndex;
				if (axComponentsTabRemoved && tab > 0)
					tab++;
				if (vclComponentsTabRemoved && tab > 1)
					tab++;
				switch (tab)
				{
					case 0:
						helpKeyword = "InstalledNETComponents";
						LoadComponents(true);
						break;
					case 1:
						helpKeyword = "InstalledActiveX";
						LoadAxComponents();
						break;
					case 2:
						helpKeyword = "VclDotNetComponents";
						LoadVclDotNetComponents();
						break;
					case 3:
						helpKeyword = "AssemblySearchPaths";
						LoadSearchPaths();
						break;
				}
				// The visible index, not the mapped case, is what gets saved for the next opening.
				lastTab = tabControl1.SelectedIndex;
			}
			catch (Exception ex)
			{
				UIService.ShowError(ex);
			}
		}

		/// <summary>
		/// Same rule as the .NET list: a sort happens only when the column changes.
		/// </summary>
		private void listViewAxComponents_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			if (e.Column != axListViewSorter.SortColumn)
			{
				axListViewSorter.SortColumn = e.Column;
				listViewAxComponents.Sort();
			}
		}

		/// <summary>
		/// Imports controls from chosen type library files into the ActiveX list, checked; the
		/// category box must not be empty, and a message is shown if no control was found.
		/// </summary>
		private void buttonSelectAx_Click(object sender, System.EventArgs e)
		{
			if (textBoxAxCat.Text == "")
			{
				this.UIService.ShowError(GlobalResources.GetString("strBlankCatName"));
				return;
			}
			if (openFileDialogAx.ShowDialog() == DialogResult.OK)
			{
				try
				{
					ListViewItem lItem = null;
					SetUpdateState(true);
					try
					{
						for (int i = 0; i < openFileDialogAx.FileNames.Length; i++)
						{
							string filename = openFileDialogAx.FileNames[i];
							TypeLibrary typelib = new TypeLibrary(filename);
							ITypeLib tl = typelib.TypeLib;
							string typeLibraryGuid = "{" + typelib.Guid.ToString() + "}";
							// Each type in the library is tried as a control: the guid read from
							// its attribute block is passed as a class id to AddAxControl, which
							// returns null for classes not registered as controls.
							for (int j = 0; j < tl.GetTypeInfoCount(); j++)
							{
								ITypeInfo typeInfo;
								tl.GetTypeInfo(j, out typeInfo);
								IntPtr pTypeAttr;
								typeInfo.GetTypeAttr(out pTypeAttr);
								try
								{
									System.Runtime.InteropServices.ComTypes.TYPELIBATTR typelibAttr = (System.Runtime.InteropServices.ComTypes.TYPELIBATTR)Marshal.PtrToStructure(pTypeAttr, typeof(System.Runtime.InteropServices.ComTypes.TYPELIBATTR));
									ListViewItem item = AddAxControl("{" + typelibAttr.guid.ToString() + "}",
										typeLibraryGuid);
									if (item != null)
									{
										item.Checked = true;
										lItem = item;
									}
								}
								finally
								{
									// The attribute block is released even if marshalling or
									// AddAxControl throws.
									typeInfo.ReleaseTypeAttr(pTypeAttr);
								}
							}
						}
					}
					finally
					{
						SetUpdateState(false);
					}
					if (lItem != null)
					{
						listViewAxComponents.EnsureVisible(lItem.Index);
						lItem.Selected = true;
					}
					else
					{
						// No control row was produced from any of the chosen files.
						this.UIService.ShowError(GlobalResources.GetString("strFailedComponentsFind"));
					}
				}
				catch(Exception ex)
				{
					this.UIService.ShowError(ex);
				}
			}
		}

		/// <summary>
		/// Rejects the selection at the first file without a readable type library and names that
		/// file.
		/// </summary>
		private void openFileDialogAx_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			for (int i = 0; i < openFileDialogAx.FileNames.Length; i++)
			{
				string filename = openFileDialogAx.FileNames[i];
				if (TypeLibrary.GetTypeLibrary(filename) == null)
				{
					this.UIService.ShowError(string.Format(GlobalResources.GetString("strNotValidAxComponent"), filename));
					e.Cancel = true;
					return;
				}
			}
		}

		/// <summary>
		/// Shows help for the current tab, and marks the request handled so no default help is
		/// shown.
		/// </summary>
		private void InstalledComponentsForm_HelpRequested(object sender, System.Windows.Forms.HelpEventArgs hlpevent)
		{
			ShowHelp(helpKeyword);
			hlpevent.Handled = true;
		}


		/// <summary>
		/// Adds chosen package files: files already listed are just checked, new ones are added,
		/// the last new one is selected, and packages the service now lists but the dialog lacks
		/// are added too.
		/// </summary>
		private void buttonAddVclComp_Click(object sender, System.EventArgs e)
		{
			if (openFileDialogVclComps.ShowDialog() == DialogResult.OK)
			{
				try
				{
					int itemIndex = -1;
					foreach (string filename in openFileDialogVclComps.FileNames)
					{
						// The lookup ignores case because netComponentHashes was built with a
						// case-insensitive comparer.
						object entry = netComponentHashes[filename];
						if (entry != null)
						{
							listBoxPackages.SetItemChecked(listBoxPackages.Items.IndexOf(entry), true);
						}
						else
						{
							// Packages the service returns no information for are skipped without
							// a message.
							IOTAPackageInformation info = pis.GetPackageInformation(filename);
							if (info != null)
								itemIndex = AddDotNetPackage(info);
						}
					}
					if (itemIndex != -1)
						listBoxPackages.SelectedIndex = itemIndex;
					// Picks up packages the service lists that have no entry yet.
					foreach (IOTAPackageInformation info in pis.InstalledPackages)
					{
						if (netComponentHashes[info.PackageLocation] == null)
						{
							AddDotNetPackage(info);
						}
					}
				}
				catch (Exception ex)
				{
					this.UIService.ShowError(ex);
				}
			}
		}

		/// <summary>
		/// Rebuilds the component list for the selected package, or clears it and disables Remove
		/// when nothing is selected.
		/// </summary>
		private void listBoxPackages_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			listViewVclComponents.BeginUpdate();
			try
			{
				listViewVclComponents.Items.Clear();
				// The image list is rebuilt each time with the generic image at index 0, which
				// components without an image use.
				imageListVclComponents.Images.Clear();
				Bitmap imgNativeComponent = (Bitmap)pictureBoxVclComp.Image;
				imageListVclComponents.Images.Add(imgNativeComponent, imgNativeComponent.GetPixel(0, imgNativeComponent.Height - 1));
				PackageInfo info = listBoxPackages.SelectedItem as PackageInfo;
				if (info != null)
				{
					StatusMessage = info.Info.PackageLocation;
					foreach (IOTAPackageComponent component in info.Info.Components)
					{
						int index = 0;
						if (component.Image != null)
						{
							index = imageListVclComponents.Images.Count;
							imageListVclComponents.Images.Add(component.Image);
						}
						string displayStr = component.Name;
						// Shows the name after the last dot, so "Pkg.Units.TMyButton" becomes
						// "TMyButton"; with no dot, i is -1 and the whole name stays.
						int i = displayStr.LastIndexOf(".");
						displayStr = displayStr.Remove(0, i + 1);
						ListViewItem item = listViewVclComponents.Items.Add(displayStr, index);
						item.SubItems.Add(component.Unit);
					}
					buttonRemovePackage.Enabled = true;
				}
				else
				{
					this.StatusMessage = null;
					this.buttonRemovePackage.Enabled = false;
				}
			}
			finally
			{
				listViewVclComponents.EndUpdate();
			}
		}

		/// <summary>
		/// Removes the selected package from the list and the service at once, not at OK, and
		/// selects the entry now at the same position, or the one before it if the last entry was
		/// removed.
		/// </summary>
		private void buttonRemovePackage_Click(object sender, System.EventArgs e)
		{
			int index = listBoxPackages.SelectedIndex;
			PackageInfo info = (PackageInfo)listBoxPackages.SelectedItem;
			listBoxPackages.Items.Remove(listBoxPackages.SelectedItem);
			netComponentHashes.Remove(info.Info.PackageLocation);
			if (listBoxPackages.Items.Count > 0)
			{
				// Removing index 2 of 3 leaves 2 entries, so index 1 is selected.
				if (index >= listBoxPackages.Items.Count)
					index--;
				listBoxPackages.SelectedIndex = index;
			}
			pis.RemovePackageInformation(info.Info);
		}

		/// <summary>
		/// If OK was not clicked, package information is reloaded to undo changes made while the
		/// dialog was open; the current tab and window size are always saved.
		/// </summary>
		private void InstalledComponentsForm_Closed(object sender, System.EventArgs e)
		{
			if (pis != null && !this.okayClicked)
			{
				// The design time packages may have been changed by the installed components dialog.
				pis.Load();
			}
			IOTAService service = (IOTAService)ElreviaIDE.GetService(typeof(IOTAService));
			Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(service.BaseRegistryKey + @"\InstalledComponents");
			if (key != null)
			{
				key.SetValue("LastTab", lastTab);
				key.SetValue("Width", this.Width);
				key.SetValue("Height", this.Height);
				key.Close();
			}
		}

		/// <summary>
		/// Clears the cached items in the document, saves it, and rebuilds the list without cached
		/// items or cached assembly names, so every DLL in the search folders is loaded again.
		/// </summary>
		private void menuItemClearCache_Click(object sender, System.EventArgs e)
		{
			this.cachedItems.ClearCache(this.doc, @"CachedItems");
			this.persistenceManager.SaveDocument(doc);
			this.componentsLoaded = false;
			this.LoadComponents(false);
		}
	}
	#endregion
}
