/*
 * Returns the fileTypeOf node of a file type reference; any other type reference yields null.
 */
using Elrevia.Delphi;

namespace Elrevia.SCI.Impl.Delphi
{
	internal static class TypeRef_Helper
	{
		public static Node typename(TypeRef thiss)
		{
			FileTypeRef frn;
			if ((frn = thiss as FileTypeRef) != null) {
				return frn.fileTypeOf;
			}
			return null;
		}
	}
}
