/*
 * Reads the link item from a notification message whose LParam points to a tagNMLINK structure.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.Messages;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.CommCtrl")]
	public class TWMNotifySL : TWMNotify
	{
		protected internal tagLITEM GetLItem()
		{
			// LParam must point to a tagNMLINK; each call copies it out of unmanaged memory, so
			// changes to the returned item don't reach the sender.
			return ((tagNMLINK)Marshal.PtrToStructure((System.IntPtr)OriginalMessage.LParam, typeof(tagNMLINK))).item;
		}

		[Browsable(false)]
		public tagLITEM LItem
		{
			get
			{
				return GetLItem();
			}
		}

		static TWMNotifySL()
		{
			// Runs the CommCtrl unit's static initialization before this class is first used.
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CommCtrl.Unit).TypeHandle);
		}
		public TWMNotifySL() : base()
		{
		}
		public TWMNotifySL(TMessage Message) : base(Message)
		{
		}
	}
}
