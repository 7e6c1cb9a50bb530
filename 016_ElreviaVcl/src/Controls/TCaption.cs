/*
 * Type modifier that marks TCaption as a distinct type with string as its implementation type.
 */
using System;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Controls
{
	public class TCaption : TUniqueTypeModifier
	{
		public static Type GetImplType() => typeof(string);
	}
}
