// Written from its caller (the code decorator's children of a record: its members, then its
// variant part): no file held it.
using System.Collections;

namespace Elrevia.SCI.Impl.Delphi
{
	/// <summary>
	/// The items of several lists one after the other; a list that is null adds nothing.
	/// </summary>
	internal class CompositEnumerable : IEnumerable
	{
		private readonly object[] parts;

		internal CompositEnumerable(object[] parts)
		{
			this.parts = parts;
		}

		public IEnumerator GetEnumerator()
		{
			foreach (IEnumerable part in parts)
				if (part != null)
					foreach (object item in part)
						yield return item;
		}
	}
}
