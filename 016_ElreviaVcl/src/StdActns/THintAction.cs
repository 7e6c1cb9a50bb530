/*
 * Action that turns DisableIfNoHandler off at construction and republishes the inherited Hint as
 * browsable.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.ActnList;

namespace Elrevia.Vcl.StdActns
{
	public class THintAction : TCustomAction
	{
		public THintAction(Component AOwner) : base(AOwner) => DisableIfNoHandler = false;
		[Browsable(true)]
		public string Hint
		{
			get => base.Hint;
			[param: In]
			set => base.Hint = value;
		}
	}
}
