using System;
using System.Collections;
using System.Windows.Forms;

namespace ZaldeTix.Explorer
{
    /// <summary>
    /// How the explorer shows its errors and messages (in no file; written from its callers:
    /// DataExplorerIDEServices, which the IDE registers, and UIUtil).
    /// </summary>
    public interface IDataExplorerUIService
    {
        void ShowError(Exception ex);
        void ShowError(string message);
        void ShowMessage(string message);
        DialogResult ShowMessage(string message, MessageBoxButtons buttons);
    }

    /// <summary>The host application's folders and languages the explorer reads.</summary>
    public interface IDataExplorerApplicationService
    {
        string ApplicationDataDirectory { get; }
        string IDEPrefeedUILanguages { get; }
    }

    /// <summary>
    /// The explorer's own service table: the host (the IDE through DataExplorerIDEServices)
    /// adds its services, the explorer's classes ask it for them; null where none is added.
    /// </summary>
    public static class DataExplorerIDEServicesContainer
    {
        private static Hashtable services = new Hashtable();

        public static void AddService(Type serviceType, object service)
        {
            services[serviceType] = service;
        }

        public static object GetService(Type serviceType)
        {
            return services[serviceType];
        }
    }
}
