/*
 * Declares two alias types whose GetOriginalType returns the nested metaclass type of
 * TBasicActionLink or TBasicAction, and a struct pairing an integer Value with a string Name, with
 * field layout left to the runtime.
 */
using System;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Delphi.System;

namespace Elrevia.Vcl.Classes
{
	public class TBasicActionLinkClass : TAliasTypeBase
	{
		public TBasicActionLinkClass()
		{
		}

		public Type GetOriginalType()
		{
			return typeof(TBasicActionLink.MetaTBasicActionLink);
		}
	}

	public class TBasicActionClass : TAliasTypeBase
	{
		public TBasicActionClass()
		{
		}

		public Type GetOriginalType()
		{
			return typeof(TBasicAction.MetaTBasicAction);
		}
	}

	[StructLayout(LayoutKind.Auto)]
	public struct TIdentMapEntry
	{
		public int Value;
		public string Name;
	}
}
