using System.Windows.Forms;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.CPP
{
	///////////////////////////////////////////////////////////////////////
	//--- Information about a specific spot in the source text ---//
	///////////////////////////////////////////////////////////////////////

	internal class CPPSymbolInfo
	{
		public OTACharPos CharPos;
		public string Symbol;
	}
}
