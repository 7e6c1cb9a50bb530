using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.ComCtrls
{
	/// <summary>The status bar that a panels collection belongs to and updates; no file held it.</summary>
	public partial class TStatusPanels
	{
		internal TCustomStatusBar bhv;

		public TStatusPanels(TCustomStatusBar StatusBar) : base(TStatusPanel.nn.csj)
		{
			bhv = StatusBar;
		}
	}
}
