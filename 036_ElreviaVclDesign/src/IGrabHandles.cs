/*
 * Grab handles bound to a selected IItem, with activation and update calls. The setter marshals
 * its value in only.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("C41303A9-CAE3-11D3-AB47-00C04FB17A72")]
	public interface IGrabHandles
	{
		[Browsable(false)]
		IItem Selection
		{
			get;
			[param: In]
			set;
		}
		
		void SetActive(bool Value);
		void Update();
	}
}
