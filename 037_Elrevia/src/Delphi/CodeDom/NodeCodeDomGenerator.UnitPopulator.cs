/*
 * Declares the two property accessor kinds, read (Get) and write (Set), that AddPropertyAccessor
 * tells apart.
 */
using System;

namespace Elrevia.Delphi.CodeDom
{
	internal partial class NodeConverter
	{
		internal partial class UnitPopulator: IDisposable
		{
			private enum AccessorType
			{
				Get = 0,
					Set = 1,
			}
		}
	}
}
