using System.Collections;

namespace Elrevia.SCI.Ext
{
	/// <summary>
	/// The parts of a reference in source: its name, the type arguments written after it, the
	/// expression left of a member access and a namespace alias qualifier (each null when absent).
	/// </summary>
	public interface SourceReferenceEx
	{
		SciReference ReferenceName { get; }
		IEnumerable Parameters { get; }
		SciReference LeftSideOfMemeberAccess { get; }
		string ReferenceNamespaceAliaseQualifier { get; }
		bool UpdateNeeded { get; }
	}
}
