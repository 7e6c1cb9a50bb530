/*
 * Locates and caches two .NET configuration files that share one resource-named file name. Config
 * opens the per-user copy, from the IDE's application data directory when an IDE service is
 * available or from fixed folders under the roaming application data folder otherwise. AppConfig
 * opens the copy beside the executing assembly. Both stay cached in static fields for the process,
 * so edits made through either object persist across callers until the object is saved.
 */
using System;
using System.Configuration;
using System.IO;
using System.Reflection;
using Elrevia.Studio.ToolsAPI;

namespace ZaldeTix.Explorer
{
  public class AdoNetConfigManager
  {
    /// <summary>
    /// Cached per-user configuration, rebuilt whenever the probe in Config fails.
    /// </summary>
    private static System.Configuration.Configuration m_config = null;
    /// <summary>
    /// Cached configuration beside the assembly; once opened it is never reopened.
    /// </summary>
    private static System.Configuration.Configuration m_AppConfig = null;
    public static System.Configuration.Configuration Config
    {
      get
      {
        try
        {
          // Reads each section's raw XML and discards it, purely to probe the cached object; any
          // exception clears the cache so the file is reopened below.
          if (m_config != null)
          {
            for (int index = 0; index < m_config.Sections.Count; index++)
            {
              string xml = m_config.Sections[index].SectionInformation.GetRawXml();
            }
          }
        }
        catch
        {
          m_config = null;
        }
        if (m_config == null)
        {
          string sPath = null;
          // The IDE-provided directory wins; the hard-coded folder chain is only the fallback when
          // no IDE service is present.
          if (ElreviaIDE.OTAService != null)
            sPath = ElreviaIDE.OTAService.ApplicationDataDirectory;
          else
          {
            sPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZalveTor");
            sPath = Path.Combine(sPath, "QUAVABEX");
            sPath = Path.Combine(sPath, "6.0");
          }
          string sUserPath = Path.Combine(sPath,
            DataExplorerResources.GetString("Explorer.AdoNet.ConfigFileName"));
          // Mapping ExeConfigFilename lets an arbitrary file be opened as if it were an
          // executable's configuration, with no user-level merging.
          m_config = ConfigurationManager.OpenMappedExeConfiguration(
          new ExeConfigurationFileMap { ExeConfigFilename = sUserPath }, ConfigurationUserLevel.None);
        }
        return m_config;
      }
    }

    public static System.Configuration.Configuration AppConfig
    {
      get
      {
        if (m_AppConfig == null)
        {
          string sAppPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
          sAppPath = Path.Combine(sAppPath,
            DataExplorerResources.GetString("Explorer.AdoNet.ConfigFileName"));
          m_AppConfig = ConfigurationManager.OpenMappedExeConfiguration(
          new ExeConfigurationFileMap { ExeConfigFilename = sAppPath }, ConfigurationUserLevel.None);
        }
        return m_AppConfig;
      }
    }
  }
}
