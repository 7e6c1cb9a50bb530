/*
 * Adapts the host's SCI project model to the refactoring library's SciGate interface, and
 * RegisterGate installs the single instance, which only it can create, in SciGateAccess. Lookups
 * forward straight to the project or class, while moveClass and canMoveClass require the concrete
 * Elrevia.SCI types and defer to CanMoveTo, and createNamespace builds a dotted namespace path one
 * level at a time.
 */
using com.elrevia.refactoring.gate;

internal sealed class SciRefactoringGate : SciGate
{
	/// <summary>
	/// Kind codes that createClass passes to the factory's newClass to pick a class or an
	/// interface.
	/// </summary>
	private const int ClassKind = 1;
	private const int InterfaceKind = 3;

	private SciRefactoringGate()
	{ }

	internal static void RegisterGate()
	{
		SciGateAccess.setGate(
			new SciRefactoringGate()
		);
	}

	public com.tormera.openapi.sci.SciNamespace getRootNamespace(com.tormera.openapi.sci.SciProject project)
	{
		return project.getRootNamespace();
	}

	public com.tormera.openapi.sci.SciNamespace findNamespace(com.tormera.openapi.sci.SciProject project, string qualifiedName)
	{
		return project.findNamespace(qualifiedName);
	}

	public com.tormera.openapi.sci.SciNamespace getContainingNamespace(com.tormera.openapi.sci.SciClass cls)
	{
		return cls.getContainingNamespace();
	}

	/// <summary>
	/// Returns null when either argument is not a Elrevia.SCI object or the move is refused;
	/// callers must test for null.
	/// </summary>
	public com.tormera.openapi.sci.SciClass moveClass(com.tormera.openapi.sci.SciClass cls, com.tormera.openapi.sci.SciNamespace destination)
	{
		if(((object)cls is Elrevia.SCI.SciClass) && ((object)destination is Elrevia.SCI.SciNamespace))
		{
			Elrevia.SCI.SciClass _cls = (Elrevia.SCI.SciClass)(object)cls;
			Elrevia.SCI.SciNamespace _destination = (Elrevia.SCI.SciNamespace)(object)destination;

			// The move is attempted only after CanMoveTo approves it with the same arguments; a
			// refusal falls through to the null return.
			if(_cls.CanMoveTo(_destination, null, false))
			{
				return (com.tormera.openapi.sci.SciClass)(object)_cls.MoveTo(_destination, null, false);
			}
		}

		return null;
	}

	public bool canMoveClass(com.tormera.openapi.sci.SciClass cls, com.tormera.openapi.sci.SciNamespace destination)
	{
		if(((object)cls is Elrevia.SCI.SciClass) && ((object)destination is Elrevia.SCI.SciNamespace))
		{
			return ((Elrevia.SCI.SciClass)(object)cls).CanMoveTo((Elrevia.SCI.SciNamespace)(object)destination, null, false);
		}

		return false;
	}

	public com.tormera.openapi.sci.SciNamespace createNamespace(com.tormera.openapi.sci.SciProject project, string qualifiedName)
	{
		string[] names = qualifiedName.Split('.');

		if(names.Length == 0)
			return null;

		System.Text.StringBuilder partialQualifiedName = new System.Text.StringBuilder();

		com.tormera.openapi.sci.SciNamespace destination = project.getRootNamespace();

		// For "a.b.c" the loop looks up "a", "a.b" and "a.b.c" in turn; each missing level is
		// pasted into the previous one, starting at the root, and then named, so the result is the
		// deepest namespace.
		foreach(string name in names)
		{
			if(partialQualifiedName.Length > 0)
				partialQualifiedName.Append('.');

			partialQualifiedName.Append(name);

			com.tormera.openapi.sci.SciNamespace tmp = project.findNamespace(partialQualifiedName.ToString());

			if(tmp == null)
			{
				tmp = (com.tormera.openapi.sci.SciNamespace)project.getFactory().newNamespace();
				tmp = (com.tormera.openapi.sci.SciNamespace)(object)destination.paste(tmp, null, false);
				// A failed paste abandons the whole path, leaving any levels already made in
				// place.
				if(tmp == null)
					return null;
				tmp.setName(name);
				destination = tmp;
			}
			else
				destination = tmp;
		}

		return destination;
	}

	public com.tormera.openapi.sci.SciClass createClass(com.tormera.openapi.sci.SciProject project, bool isInterface)
	{
		return project.getFactory().newClass(isInterface ? InterfaceKind : ClassKind);
	}
}
