/*
 * Reads and writes TogetherConfig.xml in the IDE's bin directory, moving values between the file
 * and the shared IntegrationConfig singleton. LoadConfig overwrites only the settings found in the
 * file and keeps the built-in defaults for the rest. It returns silently if the file is missing or
 * cannot be read. SaveConfig serializes the whole singleton and lets write errors reach the
 * caller.
 */
namespace Elrevia.Studio.Together.Config
{
	using System;
	using System.Collections;
	using System.IO;
	using System.Xml;
	using System.Xml.Serialization;

	using Elrevia.Studio.ToolsAPI;

	/// <summary>
	/// Static class provides methods to load/save TogetherConfig.xml
	/// </summary>
	public sealed class ConfigLoader
	{
		private ConfigLoader()
		{
		}

		/// <summary>
		/// Load config data from TogetherConfig.xml
		/// </summary>
		public static void LoadConfig()
		{
			try
			{
				if(!File.Exists(ConfigFileName))
					return;

				XmlDocument myDoc = new XmlDocument();
				// With no resolver, external resources such as DTDs or entities are not fetched
				// while loading.
				myDoc.XmlResolver = null;
				myDoc.Load(ConfigFileName);

				XmlNodeList xnl = myDoc.DocumentElement.SelectNodes ("Assemblies/string");
				ArrayList al = new ArrayList();
				foreach(XmlNode xn in xnl)
				{
					al.Add(xn.InnerText);
				}
				// The defaults are replaced only when an Assemblies element exists, so an empty
				// <Assemblies/> element clears the list to a zero-length array.
				if(myDoc.DocumentElement.SelectSingleNode ("Assemblies") != null)
					IntegrationConfig.Instance.Assemblies = (String[])al.ToArray(typeof(String));

				XmlNode xnIsSciReadOnly = myDoc.DocumentElement.SelectSingleNode ("IsSciReadOnly");
                if(xnIsSciReadOnly != null)
					IntegrationConfig.Instance.IsSciReadOnly = System.Convert.ToBoolean(xnIsSciReadOnly.InnerText);
			}
			catch
			{
				// Do nothing, config file is corrupt
			}
		}

		/// <summary>
		/// Save config data to TogetherConfig.xml
		/// </summary>
		public static void SaveConfig()
		{
			// XmlSerializer writes the public fields as
			// <Assemblies><string>…</string></Assemblies> and <IsSciReadOnly>, the same layout
			// that LoadConfig reads back.
			XmlSerializer serializer = new XmlSerializer (typeof (IntegrationConfig));
			StreamWriter writer = null;

			try
			{
				writer = new StreamWriter(ConfigFileName);
				serializer.Serialize (writer, IntegrationConfig.Instance);
			}
			finally
			{
				// writer is still null if the StreamWriter constructor threw.
				if (writer != null)
				{
					writer.Close();
				}
			}
		}

		private static String ConfigFileName
		{
			get
			{
				return Path.Combine(ElreviaIDE.OTAService.BinDirectory, "TogetherConfig.xml");
			}
		}
	}
}
