namespace Elrevia.Studio.Together.Config
{
	using System;

	/// <summary>
	/// Class to hold config data
	/// </summary>
	[Serializable]
	public class IntegrationConfig
	{
		private static IntegrationConfig instance;
		
		/// <summary>
		/// Assemblies to be scanned for services and java beans
		/// </summary>
		public String[] Assemblies = new String[]
		{
		   "Elrevia.Together.Actions.dll",
		   "Elrevia.Together.Config.dll",
		   "Elrevia.Together.Core.dll",
		   "Elrevia.Together.DesignModel.dll",
		   "Elrevia.Together.DiagramBasics.dll",
		   "Elrevia.Together.DiagramClass.dll",
		   "Elrevia.Together.DiagramCore.dll",
		   "Elrevia.Together.DiagramExtensions.dll",
		   "Elrevia.Together.HyperLinks.dll",
		   "Elrevia.Together.LanguageSupport.CSharp.dll",
		   "Elrevia.Together.LanguageSupport.Delphi.dll",
		   "Elrevia.Together.Model3.dll",
		   "Elrevia.Together.ModelBasics.dll",
		   "Elrevia.Together.ModelPerformers.dll",
		   "Elrevia.Together.ModelSupport.dll",
		   "Elrevia.Together.ModelView.dll",
		   "Elrevia.Together.XMIExchange.dll",
		   "Elrevia.Together.EcoDiagram.dll",
		   "Elrevia.Together.EcoPerformers.dll",
		   "Elrevia.Together.EcoSourceModel.dll",
		};

		/// <summary>
		/// Flag if the model tree is readonly
		/// </summary>
		public bool IsSciReadOnly = true;

		/// <summary>
		/// Every construction replaces the singleton, so the object built last, by any caller,
		/// becomes Instance.
		/// </summary>
		public IntegrationConfig()
		{
			// Instance is reassigned here, so a second construction leaves any earlier Instance
			// holder out of date.
			instance = this;
		}

		/// <summary>
		/// Singleton method to acces the config
		/// </summary>
		public static IntegrationConfig Instance
		{
			get
			{
				// Built with the field defaults when nothing has been constructed yet, e.g. no
				// config file was found.
				if(instance == null)
				{
					instance = new IntegrationConfig();
				}
				return instance;
			}
		}
	}
}
