// Stands in for the native IDE core: its service table. Extensions the managed parts register
// are kept here and answered for every interface they implement; the core's own services are
// stand-ins below.
using System;
using System.Collections;
using System.Globalization;
using System.IO;
using Elrevia.Studio.Refactoring;
using Elrevia.Studio.ToolsAPI;

namespace IdeHost
{
    public class IDEServices : IElreviaIDEServices
    {
        private ArrayList extensions = new ArrayList();
        private Hashtable services = new Hashtable();

        public IDEServices()
        {
            services[typeof(IOTAService)] = new OTAService();
            services[typeof(Elrevia.Studio.Interop.IInteropMessageService)] = new MessageView();
            services[typeof(IOTAModuleServices)] = new FileModuleServices();
            services[typeof(IOTAFileHistoryManager)] = new FileHistory();
            services[typeof(IOTAProjectFileStorage)] = new ProjectFileStorage();
            services[typeof(IOTAMainMenuService)] = new MainMenu();
            services[typeof(IOTAProjectManagerMenuServices)] = new ProjectManagerMenu();
            services[typeof(IRefactoringUserInterface)] = new RefactoringView();
            services[typeof(IOTAModuleHandlerGauntletService)] = services[typeof(IOTAModuleServices)];
            services[typeof(IFindReferenceUserInterface)] = new FindReferencesView();
            services[typeof(Elrevia.Studio.Interop.IInteropPopupMenuService)] = new PopupMenu();
            services[typeof(IModuleExplorerServices)] = new Jobs002.StructureOptions();
            services[typeof(IOTATimerServices)] = new TimerServices();
            services[typeof(ZaldeTix.Explorer.IDataExplorerEvents)] = new Jobs049.ExplorerPages();
        }

        public int AddOTAExtension(object extension)
        {
            return extensions.Add(extension);
        }

        public void RemoveOTAExtension(int index)
        {
            extensions[index] = null;
        }

        public object GetService(Type serviceType)
        {
            // The refactoring engine is the program's own; it needs the host's idle notifier, so
            // it is made when first asked for.
            if (serviceType == typeof(IRefactoringEngine) && services[serviceType] == null)
                services[serviceType] = new RefactoringEngine();
            object service = services[serviceType];
            if (service != null)
                return service;
            foreach (object extension in extensions)
                if (serviceType.IsInstanceOfType(extension))
                    return extension;
            return null;
        }
    }

    /// <summary>
    /// The IDE's folders and languages: the IDE lives in the folder of IdeHost.exe, its user data
    /// in the user's application data folder.
    /// </summary>
    public class OTAService : IOTAService
    {
        public event BeforeCompileHandler BeforeCompile;
        public event AfterCompileHandler AfterCompile;
        public event FileNotificationHandler FileNotification;
        public event EventHandler CacheCleared;

        public string BaseRegistryKey { get { return @"Software\Elrevia\IdeHost"; } }
        public string ProductIdentifier { get { return "IdeHost"; } }
        public string ActiveDesignerType { get { return ""; } }
        public string RootDirectory { get { return IdeCore.RootDirectory; } }
        public string BinDirectory { get { return IdeCore.RootDirectory; } }
        public string TemplateDirectory { get { return Path.Combine(IdeCore.RootDirectory, "Templates"); } }
        public string ApplicationDataDirectory { get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Elrevia"); } }
        public string LocalApplicationDataDirectory { get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Elrevia"); } }
        /// <summary>Tells the listeners that the core opened or is closing a file.</summary>
        public void Notify(string fileName, OTAFileNotification code)
        {
            if (FileNotification != null)
                FileNotification(this, new FileNotificationEventArgs(fileName, code));
        }

        public IntPtr ParentHandle { get { return IntPtr.Zero; } }
        public IOTAEnvironmentOptions EnvironmentOptions { get { return Options; } }
        public string IDEPreferredUILanguages { get { return CultureInfo.CurrentUICulture.Name; } }
        public static readonly EnvironmentOptions Options = new EnvironmentOptions();
    }

    /// <summary>
    /// The IDE's environment options by name, with the IDE's defaults (the form designer embedded
    /// in the editor window; menus in the floating menu designer); a value set stays for the run.
    /// </summary>
    public class EnvironmentOptions : IOTAEnvironmentOptions, IOTAOptions
    {
        readonly Hashtable FValues = new Hashtable { { "EmbeddedDesigner", true }, { "EmbeddedMenuDesigner", false } };

        public object GetOptionValue(string ValueName) { return FValues[ValueName]; }
        public void SetOptionValue(string ValueName, object Value) { FValues[ValueName] = Value; }
        public void EditOptions() { }
        public IOTAOptionNames OptionNames { get { return null; } }
    }
}
