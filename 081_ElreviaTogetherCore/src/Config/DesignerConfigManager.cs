using System.Collections.Generic;
using System.IO;
using Elrevia.Together.OpenAPI3.Config;

namespace Elrevia.Together.Core.Config
{
	/// <summary>
	/// The IDesignerConfigManager behind DesignerConfigManagerAccess: the configs opened in this
	/// session by file name. A config is opened by creating it with its parent level, which reads
	/// its file (or writes an empty one); GetConfig finds only those.
	/// </summary>
	internal class DesignerConfigManager : IDesignerConfigManager
	{
		private Dictionary<string, DesignerConfig> configs = new Dictionary<string, DesignerConfig>();

		public IDesignerConfig CreateConfig(string ConfigFileName, IDesignerConfig ParentConfig, string Level)
		{
			DesignerConfig config;
			if (!configs.TryGetValue(ConfigFileName, out config))
			{
				config = new DesignerConfig(ConfigFileName, (DesignerConfig)ParentConfig, Level);
				configs.Add(ConfigFileName, config);
			}
			return config;
		}

		public IDesignerConfig GetConfig(string ConfigFileName)
		{
			DesignerConfig config;
			configs.TryGetValue(ConfigFileName, out config);
			return config;
		}

		public bool RenameConfig(string OldConfigFileName, string NewConfigFileName)
		{
			DesignerConfig config;
			if (!configs.TryGetValue(OldConfigFileName, out config) || !config.Rename(NewConfigFileName))
				return false;
			configs.Remove(OldConfigFileName);
			configs[NewConfigFileName] = config;
			return true;
		}

		public void DeleteConfig(string ConfigFileName)
		{
			DesignerConfig config;
			if (configs.TryGetValue(ConfigFileName, out config))
			{
				config.Close();
				configs.Remove(ConfigFileName);
			}
			if (File.Exists(ConfigFileName))
				File.Delete(ConfigFileName);
		}

		/// <summary>
		/// Every config is closed and forgotten; the next request reads its file again.
		/// </summary>
		public void Reset()
		{
			foreach (DesignerConfig config in configs.Values)
				config.Close();
			configs.Clear();
		}
	}
}
