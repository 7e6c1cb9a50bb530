/*
 * Decides the folder name for an SCI namespace and holds two flags, Locked and RenameDisabled;
 * disableRename only sets the second. GetFolderName returns null while locked and an empty string
 * for Delphi namespaces. Otherwise it returns the model namespace's $namespaceFolder property, but
 * only when the project's SourceCode.NamespaceFolders setting is true.
 */
using System;
using Elrevia.SCI;
using Elrevia.Together.InternalAPI.SciService;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.SCI;

namespace Elrevia.Together.ModelPerformers
{
	public class SciPolicyImpl : SciPolicyService, SciPolicy
	{
		private bool lockPolicy;
		private bool renameDisabled;
		
		public SciPolicyImpl():base()
		{	
		}
		public string GetFolderName(SciNamespace sciNamespace)
		{
			if (this.Locked)
			{
				return null;
			}

            // Namespaces for Delphi are not processed for folder names
			if (sciNamespace.Language.Equals("delphi"))
			{
				return string.Empty;
			}
			
			
			Entity modelNamespace = (Entity)SciHelperAccess.SciHelper.FindModelNode(sciNamespace);
			String folder = null;

			if (modelNamespace != null)
			{
				folder = modelNamespace.getPropertyValue("$namespaceFolder");
			}
			
			string projectName = sciNamespace.Project.Name;
			IDesignerConfig target = TogetherConfigManagerAccess.Instance.GetConfigForProject(projectName);
			IDesignerConfigItem item = target.Items["SourceCode.NamespaceFolders"];
			// When the item is missing or false, the result is null even if a folder was read; a
			// namespace with no model node also yields null.
			if (item != null && (bool) item.Value)
			{
				return folder;
			}
			
			return null; 
		}

		public bool Locked
		{
			get
			{
				return lockPolicy;
			}
			set
			{
				lockPolicy = value;
			}
		}


		public bool RenameDisabled 
		{
			get
			{
				return renameDisabled;
			}
			set
			{
				renameDisabled = value;
			}
		}


		public void disableRename(bool disable)
		{
			RenameDisabled = disable;
		}
	}
}
