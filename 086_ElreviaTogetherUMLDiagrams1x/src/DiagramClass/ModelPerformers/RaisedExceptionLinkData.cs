using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers
{
	/// <summary>
	/// Summary description for RaisedExceptionLinkData.
	/// </summary>
	internal class RaisedExceptionLinkData : LinkMetaData
	{
		/// <summary>
		/// Constructor for the RaisedExceptionLinkData class.
		/// </summary>
		public RaisedExceptionLinkData() : base("RaisedExceptionLink")
		{
		}
	}
}
