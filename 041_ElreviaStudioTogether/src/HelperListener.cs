using System.Windows.Forms;
using System.ComponentModel.Design;
using Elrevia.Studio.ToolsAPI;


namespace Elrevia.Studio.Together
{
	/// <summary>
	/// Shows the IDE help for a fixed keyword when help is requested.
	/// </summary>
	internal class HelperListener
	{
		/// <summary>
		/// Fixed when the listener is made; every help request on the control shows this same
		/// keyword.
		/// </summary>
		private string m_keyword;

		public HelperListener(string keyword)
		{
			m_keyword = keyword;
		}

		/// <summary>
		/// If the IDE offers no help service the request is ignored and nothing is shown.
		/// </summary>
		public void HelpRequested(object sender, HelpEventArgs hlpevent)
		{
			IHelpService helpService = ElreviaIDE.GetService(typeof(IHelpService)) as IHelpService;
			
			if(helpService != null)
			{
				helpService.ShowHelpFromKeyword(m_keyword);
			}
		}
	}
}
