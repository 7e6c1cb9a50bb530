/*
 * COM-visible, IUnknown-based contract for reading and writing an integer modification time.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[ComVisible(true)]
	[Guid("938CD7A8-6ACB-4B9E-A953-5BE864F069E8")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IDatedStream
	{
		int GetModifyTime();
		void SetModifyTime(int Time);
	}
}
