/*
 * Control message that stores its control in the L object slot of the base object message.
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
	public class TCMControlMsg : TCMObjectMsg
	{
		/// <summary>
		/// The as cast makes a slot that holds a non-control object read as null and not throw.
		/// </summary>
		protected internal TControl GetControl() => GetLObject() as TControl;
		protected internal void SetControl([In] TControl Value) => SetLObject(Value);

		[Browsable(false)]
		public TControl Control
		{
			get => GetControl();
			[param: In]
			set => SetControl(value);
		}

		public TCMControlMsg() { }
		public TCMControlMsg(TMessage Message) : base(Message) { }
	}
}
