// Written from its callers (DelphiHelper's Resolve and ResolveInheritance by text, the classes'
// and types' reference texts, the attribute sections): no file held it.
using System;
using System.Collections;

using Elrevia.SCI;

namespace Elrevia.SCI.Impl.Delphi
{
	/// <summary>
	/// Resolves a type's name as written in a scope, as Pascal sees it: what the scope and the
	/// scopes around it declare, then a class of that name (or qualified name) in any unit of the
	/// project (a used unit's), then the project's dependencies. Names compare without case.
	/// </summary>
	internal static class Resolver
	{
		internal static SciElement ResolveType(string name, SciScope scope)
		{
			return ResolveType(name, scope, -1);
		}

		/// <summary>
		/// The position is where the name stands in its file; -1 when it is not known. A name
		/// resolves to what is declared anywhere in its scopes.
		/// </summary>
		internal static SciElement ResolveType(string name, SciScope scope, int position)
		{
			if (name == null || name.Length == 0 || scope == null)
				return null;
			for (SciScope s = scope; s != null; s = ((SciObject)s).ContainingScope)
			{
				foreach (object o in s.DeclaredElements)
				{
					SciElement e = o as SciElement;
					if (e != null && !(e is SciMember) && string.Compare(e.Name, name, true) == 0)
						return e;
				}
			}
			SciProject project = ((SciObject)scope).Project;
			if (project == null)
				return null;
			SciElement found = FindByName(project.RootNamespace, name);
			if (found != null)
				return found;
			// the project's dependencies: the compiled units (System's string, Integer ...), read
			// through the native compiler; where its library can't be loaded the name stays
			// unresolved, written as it stands
			try
			{
				return project.FindClass(name, true);
			}
			catch (DllNotFoundException)
			{
				return null;
			}
		}

		/// <summary>
		/// A name in a class's inheritance list: a class or an interface.
		/// </summary>
		internal static SciElement ResolveInheritance(string name, SciScope scope, int position)
		{
			return ResolveType(name, scope, position) as SciClass;
		}

		/// <summary>
		/// A class of the project's units: by its qualified name, else by its name in any unit.
		/// </summary>
		private static SciElement FindByName(SciNamespace ns, string name)
		{
			if (ns == null)
				return null;
			foreach (SciClass c in ns.Classes)
				if (string.Compare(((SciElement)c).Name, name, true) == 0 || string.Compare(((SciElement)c).QualifiedName, name, true) == 0)
					return c;
			foreach (SciNamespace inner in ns.Namespaces)
			{
				SciElement e = FindByName(inner, name);
				if (e != null)
					return e;
			}
			return null;
		}
	}
}
