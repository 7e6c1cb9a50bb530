/*
 * Adds hide and show calls to the IDesignNotification callbacks.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("7ED7BF2E-E349-11D3-AB4A-00C04FB17A72")]
	public interface IDesignWindow : IDesignNotification
	{
		void WindowHide();
		void WindowShow();
	}
}
