using System.Windows.Forms;
using Microsoft.Win32;
using Elrevia.Delphi;


namespace Elrevia.Vcl
{
	/// <summary>
	/// Summary description for IOleForm.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Forms")]
	public interface IOleForm
	{
		/// <summary>
		/// These are interface methods, not events, so implementers are called directly.
		/// </summary>
		void OnDestroy();
		void OnResize();
	}
	
}
