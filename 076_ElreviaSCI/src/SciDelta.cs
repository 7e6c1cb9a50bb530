using System.Collections;

namespace Elrevia.SCI
{
	/// <summary>
	/// Selects which kind of change a SciDelta query returns; Any applies no filter.
	/// </summary>
	public enum SciDeltaObjectKind : int
	{
		Any = 0,
		Namespaces = 1,
		Classes = 2,
		Members = 3,
		Inheritances = 4,
		// 077's automation model names them so
		ALL = Any, NAMESPACES = Namespaces, CLASSES = Classes, MEMBERS = Members, INHERITANCES = Inheritances,
		Elements = Any // 070's delta provider names it so
	}

	/// <summary>
	/// The changes of one project update; GetOldQualifiedName gives an element's name from before
	/// the update.
	/// </summary>
	public interface SciDelta
	{
		IEnumerable Added( SciDeltaObjectKind kind );
		IEnumerable Deleted( SciDeltaObjectKind kind );
		IEnumerable Changed( SciDeltaObjectKind kind );
		string GetOldQualifiedName( SciElement element );
	}
}
