// The web designer's configuration host (Elrevia.Studio.AspDesigner, missing from the parts): the
// configuration system reads a web application's web.config, over the machine's configuration,
// from what a subclass gives (an editor buffer), and hands what it writes back to the subclass.
// Written from its subclass and callers in this part.
using System;
using System.Configuration;
using System.Configuration.Internal;
using System.IO;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Web.UI.Design;

namespace Elrevia.Studio.AspDesigner
{
    /// <summary>
    /// Implements IInternalConfigHost over two configuration paths. The machine path is read from
    /// the runtime's own configuration file. The web application path is read from, and written to,
    /// text the subclass supplies. Writes are caught in memory streams and passed to
    /// OnAfterConfigFileWrite only when they succeed. Most of the remaining members return fixed
    /// values that turn off monitoring, location handling, restricted permissions and
    /// impersonation.
    /// </summary>
    public abstract class BaseWebConfigHost : IInternalConfigHost
    {
        /// <summary>The configuration paths: the machine's, and the web application's under it.</summary>
        private const string MachineConfigPath = "machine";
        private const string WebConfigPath = "machine/webroot";

        /// <summary>
        /// Set by Init from the second host parameter. When true, OpenStreamForWrite throws and
        /// GetConfigContent is asked for a non-editable buffer.
        /// </summary>
        private bool readOnly;

        /// <summary>The host's parameters: the project, then whether the configuration is read-only.</summary>
        protected abstract void InitProject(object project);
        /// <summary>
        /// Returns the buffer text for a stream name, or null, which makes OpenStreamForRead return
        /// no stream.
        /// </summary>
        protected abstract string GetConfigContent(string streamName, bool editable);
        protected abstract IProjectItem GetRootProjectItemFolder();
        protected abstract string GetWebApplicationConfigFileName(string name);
        /// <summary>
        /// Receives the complete written text once for each successful write.
        /// </summary>
        protected abstract void OnAfterConfigFileWrite(string streamName, string configBuffer);

        public void Init(IInternalConfigRoot configRoot, params object[] hostInitParams)
        {
            // The first parameter is required. A missing or false second parameter leaves the host
            // writable.
            InitProject(hostInitParams[0]);
            readOnly = hostInitParams.Length > 1 && (bool)hostInitParams[1];
        }

        /// <summary>
        /// The web application's configuration is opened first; its parent, the machine's, is
        /// opened through the location path handed back.
        /// </summary>
        public void InitForConfiguration(ref string locationSubPath, out string configPath, out string locationConfigPath, IInternalConfigRoot configRoot, params object[] hostInitConfigurationParams)
        {
            // Parameters passed here run Init again, replacing the project and the read-only flag.
            if (hostInitConfigurationParams != null && hostInitConfigurationParams.Length > 0)
                Init(configRoot, hostInitConfigurationParams);
            // Example: a request for "machine" yields config path "machine" with no sub path. Any
            // other request yields "machine/webroot" with "machine" as its sub path, which
            // GetConfigPathFromLocationSubPath turns back into the machine path.
            if (locationSubPath == MachineConfigPath)
            {
                configPath = MachineConfigPath;
                locationSubPath = null;
            }
            else
            {
                configPath = WebConfigPath;
                locationSubPath = MachineConfigPath;
            }
            locationConfigPath = null;
        }

        public string GetStreamName(string configPath)
        {
            // RuntimeEnvironment.SystemConfigurationFile is the path of the running framework's
            // machine configuration file. Every other path is named by the subclass.
            if (configPath == MachineConfigPath)
                return RuntimeEnvironment.SystemConfigurationFile;
            return GetWebApplicationConfigFileName(configPath);
        }

        public string GetStreamNameForConfigSource(string streamName, string configSource)
        {
            // A configSource is resolved against the directory of the file that names it; for
            // example, app\web.config with conn.config gives app\conn.config.
            return Path.Combine(Path.GetDirectoryName(streamName), configSource);
        }

        /// <summary>The machine's configuration is its file; the web application's is its buffer.</summary>
        public Stream OpenStreamForRead(string streamName)
        {
            // The machine file is read straight from disk, and a missing file gives null rather
            // than an exception.
            if (streamName == RuntimeEnvironment.SystemConfigurationFile)
                return File.Exists(streamName) ? File.OpenRead(streamName) : null;
            string content = GetConfigContent(streamName, !readOnly);
            // The buffer is handed over as UTF-8 bytes without a byte order mark.
            return content == null ? null : new MemoryStream(Encoding.UTF8.GetBytes(content));
        }

        public Stream OpenStreamForRead(string streamName, bool assertPermissions)
        {
            return OpenStreamForRead(streamName);
        }

        /// <summary>What the configuration system writes is kept, and handed on once it is complete.</summary>
        public Stream OpenStreamForWrite(string streamName, string templateStreamName, ref object writeContext)
        {
            // The stream name becomes the exception's message.
            if (readOnly)
                throw new InvalidOperationException(streamName);
            MemoryStream stream = new MemoryStream();
            // The same MemoryStream is returned as writeContext, which is how WriteCompleted gets
            // the written bytes back. Nothing reaches disk here.
            writeContext = stream;
            return stream;
        }

        public Stream OpenStreamForWrite(string streamName, string templateStreamName, ref object writeContext, bool assertPermissions)
        {
            return OpenStreamForWrite(streamName, templateStreamName, ref writeContext);
        }

        public void WriteCompleted(string streamName, bool success, object writeContext)
        {
            // ToArray still works after the configuration system has closed the stream. A leading
            // U+FEFF from a written byte order mark is trimmed, so the subclass gets plain text. A
            // failed write is dropped.
            if (success)
                OnAfterConfigFileWrite(streamName, Encoding.UTF8.GetString(((MemoryStream)writeContext).ToArray()).TrimStart('\uFEFF'));
        }

        public void WriteCompleted(string streamName, bool success, object writeContext, bool assertPermissions)
        {
            WriteCompleted(streamName, success, writeContext);
        }

        /// <summary>
        /// Deleting a stream is not supported.
        /// </summary>
        public void DeleteStream(string streamName) { throw new NotSupportedException(); }
        public object GetStreamVersion(string streamName) { return null; }
        public bool IsFile(string streamName) { return true; }
        /// <summary>
        /// Only the machine path lies above the application.
        /// </summary>
        public bool IsAboveApplication(string configPath) { return configPath == MachineConfigPath; }
        public bool IsConfigRecordRequired(string configPath) { return true; }
        public bool IsDefinitionAllowed(string configPath, ConfigurationAllowDefinition allowDefinition, ConfigurationAllowExeDefinition allowExeDefinition) { return true; }
        public void VerifyDefinitionAllowed(string configPath, ConfigurationAllowDefinition allowDefinition, ConfigurationAllowExeDefinition allowExeDefinition, IConfigErrorInfo errorInfo) { }
        public bool IsInitDelayed(IInternalConfigRecord configRecord) { return false; }
        public void RequireCompleteInit(IInternalConfigRecord configRecord) { }
        public bool IsSecondaryRoot(string configPath) { return false; }
        /// <summary>
        /// The sub path itself becomes the resulting config path, which maps the web path's
        /// "machine" sub path to the machine configuration.
        /// </summary>
        public string GetConfigPathFromLocationSubPath(string configPath, string locationSubPath) { return locationSubPath; }
        public bool IsLocationApplicable(string configPath) { return true; }
        public bool IsTrustedConfigPath(string configPath) { return true; }
        public bool IsFullTrustSectionWithoutAptcaAllowed(IInternalConfigRecord configRecord) { return true; }
        public void GetRestrictedPermissions(IInternalConfigRecord configRecord, out PermissionSet permissionSet, out bool isHostReady) { permissionSet = null; isHostReady = true; }
        public IDisposable Impersonate() { return null; }
        public bool PrefetchAll(string configPath, string streamName) { return false; }
        public bool PrefetchSection(string sectionGroupName, string sectionName) { return false; }
        public object CreateDeprecatedConfigContext(string configPath) { return null; }
        public object CreateConfigurationContext(string configPath, string locationSubPath) { return null; }
        /// <summary>
        /// Both directions parse the XML into a document, hand its root element to the protection
        /// provider, and return the provider's result as outer XML.
        /// </summary>
        public string DecryptSection(string encryptedXml, ProtectedConfigurationProvider protectionProvider, ProtectedConfigurationSection protectedConfigSection) { return protectionProvider.Decrypt(new System.Xml.XmlDocument { InnerXml = encryptedXml }.DocumentElement).OuterXml; }
        public string EncryptSection(string clearTextXml, ProtectedConfigurationProvider protectionProvider, ProtectedConfigurationSection protectedConfigSection) { return protectionProvider.Encrypt(new System.Xml.XmlDocument { InnerXml = clearTextXml }.DocumentElement).OuterXml; }
        /// <summary>
        /// throwOnError decides whether an unknown type name throws or yields null.
        /// </summary>
        public Type GetConfigType(string typeName, bool throwOnError) { return Type.GetType(typeName, throwOnError); }
        public string GetConfigTypeName(Type t) { return t.AssemblyQualifiedName; }
        /// <summary>
        /// Change monitoring throws, consistent with SupportsChangeNotifications being false.
        /// </summary>
        public object StartMonitoringStreamForChanges(string streamName, StreamChangeCallback callback) { throw new NotSupportedException(); }
        public void StopMonitoringStreamForChanges(string streamName, StreamChangeCallback callback) { throw new NotSupportedException(); }
        public bool SupportsChangeNotifications { get { return false; } }
        public bool SupportsLocation { get { return false; } }
        public bool SupportsPath { get { return false; } }
        public bool SupportsRefresh { get { return false; } }
        public bool IsRemote { get { return false; } }
    }
}
