/*
 * Grab handles bound to one selected IItem, which can be switched active and refreshed.
 */
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Elrevia.Vcl.Design.Designer
{
	public interface IGrabHandles
	{
		[Browsable(false)]
		IItem Selection { get; [param: In] set; }

		void SetActive(bool Value);
		void Update();
	}
}
