/*
 * Orders nodes by their bare names from Node.NameOf, compared case-sensitively under
 * invariant-culture rules; Default is a shared instance.
 */
using System.Collections;
using Microsoft.Win32;

namespace Elrevia.CSharp
{
	// NodeComparer - a comparer for nodes

	internal class NodeComparer: IComparer {
		public static NodeComparer Default = new NodeComparer();

		int IComparer.Compare(object x, object y) {
			return string.Compare(Node.NameOf((Node)x, false), Node.NameOf((Node)y, false), false,
				System.Globalization.CultureInfo.InvariantCulture);
			}
		}
}
