/*
 * Alias type descriptor whose GetOriginalType reports TThemeServices.hq as the type behind
 * TThemeServicesClass.
 */
using System;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;

namespace Elrevia.Vcl.Themes
{
	public class TThemeServicesClass : TAliasTypeBase
	{
		public Type GetOriginalType() => typeof(TThemeServices.hq);
	}
}
