using System;
using System.Collections;
using Elrevia.SCI.Impl.Common.Tuples;
using Elrevia.SCI.Impl.Common.Util;

namespace Elrevia.SCI.Impl.Common.Source
{
	/// <summary>
	/// Name checks of the source elements: whether a name or signature is free in a container
	/// under the language's name comparison, and the next automatic name to try.
	/// </summary>
	public class SourceUtil
	{
		/// <summary>
		/// The name of what has none of its own, such as a parameter's qualified name.
		/// </summary>
		public const string UNDEFINED = "";

		/// <summary>
		/// Splits off the trailing digits and counts them up: "T9" gives "T10", "abc" gives "abc1".
		/// </summary>
		public static string NextAutomaticName(string prevName)
		{
			int i = prevName.Length;
			while (i > 0 && Char.IsDigit(prevName, i - 1))
				i--;
			long digit = i < prevName.Length ? Int64.Parse(prevName.Substring(i)) : 0;
			return prevName.Substring(0, i) + (digit + 1);
		}

		/// <summary>
		/// True when no element of the container has the name.
		/// </summary>
		public static bool IsSafeName(string name, object container, NameEqual equal)
		{
			return IsSafeClassName(name, null, container, equal);
		}

		/// <summary>
		/// True when no element of the container but the class itself has the name.
		/// </summary>
		public static bool IsSafeClassName(string name, SciElement self, object container, NameEqual equal)
		{
			if (name == null || name.Length == 0)
				return false;
			foreach (object o in Objects(container))
				if (o != self && o is SciElement && equal(((SciElement)o).Name, name))
					return false;
			return true;
		}

		/// <summary>
		/// True when no member of the container has the signature and no other element has the
		/// name.
		/// </summary>
		public static bool IsSafeSignature(string name, string signature, object container, NameEqual equal)
		{
			foreach (object o in Objects(container))
				if (o is SciMember ? equal(((SciMember)o).Signature, signature) : o is SciElement && equal(((SciElement)o).Name, name))
					return false;
			return true;
		}

		/// <summary>
		/// True when no member of the container has the signature; elements of the same name do
		/// not count, as overloads of it.
		/// </summary>
		public static bool IsSafeSignatureIgnoreName(string name, string signature, object container, NameEqual equal)
		{
			foreach (object o in Objects(container))
				if (o is SciMember && equal(((SciMember)o).Signature, signature))
					return false;
			return true;
		}

		static IEnumerable Objects(object container)
		{
			return container is SciContainer ? ((SciContainer)container).Objects : new ArrayList();
		}

		/// <summary>
		/// The dotted name of a namespace declaration with the declarations it stands in, e.g.
		/// "A.B" for "namespace A { namespace B".
		/// </summary>
		public static string NamespaceDeclarationFullName(SciNamespaceDeclaration declaration)
		{
			string name = declaration.Name;
			for (SciObject o = declaration.ContainingScope as SciObject; o is SciNamespaceDeclaration; o = o.ContainingScope as SciObject)
				name = ((SciNamespaceDeclaration)o).Name + "." + name;
			return name;
		}

		/// <summary>
		/// The inner text of the documentation comment before a node, null when it has none.
		/// </summary>
		public static string GetDocComentText(INode node, IFileUpdater updater, Helper helper)
		{
			T<int, int> pos = helper.Characteristics.GetComentPos(node, updater);
			if (pos == null || pos.t2 <= pos.t1)
				return null;
			return helper.Characteristics.GetComentInnerText(updater.FileText.Substring(pos.t1, pos.t2 - pos.t1));
		}
	}
}
