/*
 * Gives access to where a project's model files live. A lazily created shared TgSupportData looks
 * up a project's support folder or turns a solution-relative path into an absolute model path.
 * XmlTgSupport reads the stored model path from an XML file.
 */
using System;
using System.Xml;
using System.Collections;
using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Notify;

namespace Elrevia.Together.DesignModel.DSModel.TgSupport
{
	public class TgSupportData
	{
		private static TgSupportData s_tgSupportData = null;

		//external libs by project
		private ArrayList m_alExtLibs = null;

		public TgSupportData()
		{
		}

		public static TgSupportData getInstance()
		{
			// The instance is created on the first call, and later calls return that same object.
			if (s_tgSupportData == null)
			{
				s_tgSupportData = new TgSupportData();
			}
			return s_tgSupportData;
		}

		public string getModelPathByProjectName(string sPrjName)
		{
			string modelPath = null;
			// Returns null when the project group has no project with this name; otherwise it
			// returns the project's support folder path.
			IIdeProject project = IdeCoreAccess.ProjectManager.IdeGroup.GetProject(sPrjName);
			if (project != null)
				modelPath = IdeCoreAccess.ProjectManager.GetSupportFolderPath(sPrjName);
			return modelPath;
		}

		public string ProjectPathToModelPath(string sPrjPath)
		{
			return DSUtils.PathConversion.relativeSolutionPathToAbsoluteModelPath(sPrjPath);
		}
	}

	public class XmlTgSupport : XmlStorage
	{
		public const string TG_TAG_MODELPATH = "ModelPath";

		public XmlTgSupport(string sXMLFile)
			: base(sXMLFile, true)
		{
		}

		/// <summary>
		/// Searches the whole document for ModelPath elements and uses the text of the first one
		/// found; it returns an empty string when there is none.
		/// </summary>
		public string GetTgFilesLocation()
		{
			String sRet = "";
			XmlNodeList nodeList = XMLDocument.GetElementsByTagName(
				TG_TAG_MODELPATH);
			if (nodeList.Count > 0)
				sRet = nodeList[0].InnerText;
			return sRet;
		}

	}

}
