/*
 * Cancel-mode message in which Sender is another name for the inherited control slot, so it reads
 * and writes the same value as Control.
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
	public class TCMCancelMode : TCMControlMsg
	{
		[Browsable(false)]
		public TControl Sender
		{
			get => GetControl();
			[param: In]
			set => SetControl(value);
		}

		public TCMCancelMode() { }
		public TCMCancelMode(TMessage Message) : base(Message) { }
	}
}
