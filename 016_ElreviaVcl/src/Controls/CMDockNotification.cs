/*
 * Docking notification message whose control slot holds the client and whose object slot holds a
 * TDockNotifyRec with a message ID and two parameters.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
	[StructLayout(LayoutKind.Auto)]
	public struct TDockNotifyRec
	{
		public uint ClientMsg;
		public int MsgWParam;
		public int MsgLParam;
	}

	public class TCMDockNotification : TCMControlMsg
	{
		/// <summary>
		/// TDockNotifyRec is a struct, so NotifyRec returns a copy and any edit must be written
		/// back through the setter.
		/// </summary>
		internal TDockNotifyRec GetNotifyRec() => (TDockNotifyRec)GetWObject();
		internal void SetNotifyRec(TDockNotifyRec Value) => SetWObject(Value);

		[Browsable(false)]
		public TDockNotifyRec NotifyRec
		{
			get => GetNotifyRec(); set => SetNotifyRec(value);
		}

		[Browsable(false)]
		public TControl Client
		{
			// Client reads and writes the same slot as the inherited Control property.
			get => GetControl();
			[param: In]
			set => SetControl(value);
		}

		public TCMDockNotification() { }
		public TCMDockNotification(TMessage Message) : base(Message) { }
	}
}
