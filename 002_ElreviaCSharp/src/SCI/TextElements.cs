using System.Collections;
using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	// The text forms of the elements the factory makes and Copy hands out, beside TextClass and
	// TextMember: only their text, kind and name until they are pasted into a file, so they have
	// no parts of their own and refuse to change them.

	internal partial class TextMethod : TextMember, SciMethod
	{
		protected TextMethod(TextMethod element) : base(element) {}
		internal TextMethod(SourceMethod element) : base(element) {}
		internal TextMethod(string language, SciElementKind kind, string prefix, string name, string postfix)
			: base(language, kind, prefix, name, postfix) {}

		public override SciObject Copy() { return new TextMethod(this); }
		public SciType ReturnType { get { return null; } set {} }
		public bool CanSetReturnType(SciType value) { return false; }
		public SciParameterList ParameterList { get { return null; } }
		public bool StateCorrect { get { return true; } }
		public SciCodeBlock Body { get { return null; } set {} }
		public bool CanSetBody(SciCodeBlock block) { return false; }
	}

	internal partial class TextField : TextMember, SciField
	{
		protected TextField(TextField element) : base(element) {}
		internal TextField(SourceField element) : base(element) {}
		internal TextField(string language, SciElementKind kind, string prefix, string name, string postfix)
			: base(language, kind, prefix, name, postfix) {}

		public override SciObject Copy() { return new TextField(this); }
		public SciType Type { get { return null; } set {} }
		public SciExpression InitialValue { get { return null; } set {} }
		public bool CanSetType(SciType type) { return false; }
		public bool CanSetInitialValue(SciExpression expression) { return false; }
	}

	internal partial class TextDelegate : TextClass, SciDelegate
	{
		protected TextDelegate(TextDelegate element) : base(element) {}
		internal TextDelegate(string language, SciElementKind kind, string prefix, string name, string postfix)
			: base(language, kind, prefix, name, postfix) {}

		public override SciObject Copy() { return new TextDelegate(this); }
		public SciParameterList ParameterList { get { return null; } }
		public SciType ReturnType { get { return null; } set {} }
		public bool CanSetReturnType(SciType type) { return false; }
	}

	/// <summary>A base class or interface to paste into an inheritance list: the name is its whole text.</summary>
	internal partial class TextInheritance : TextElement, SciInheritance
	{
		protected TextInheritance(TextInheritance element) : base(element) {}
		internal TextInheritance(SourceInheritance element) : base(element) {}
		internal TextInheritance(string language, SciElementKind kind) : base(language, kind, "", "", "") {}

		public override SciObject Copy() { return new TextInheritance(this); }
		public SciClass Inheritor { get { return null; } }
		public bool Implementation { get { return false; } }
		private SciElement referencedElement;
		// A class to inherit from is written by its qualified name, the inheritance's whole text.
		public SciElement ReferencedElement { get { return referencedElement; } set { referencedElement = value; Name = value.QualifiedName; } }
		public bool CanSetReferencedElement(SciElement element) { return element is SciClass; }
		public string ReferenceText { get { return ((SciObject)this).GetText(); } set {} }
		public bool CanSetReferenceText(string text) { return false; }
		public SciObject Owner { get { return null; } }
	}

	/// <summary>A namespace to paste: its name; pasting makes it in the model, its text comes with its classes.</summary>
	internal partial class TextNamespace : TextElement, SciNamespace
	{
		protected TextNamespace(TextNamespace element) : base(element) {}
		internal TextNamespace(string language, string name)
			: base(language, SciElementKind.Namespace, "namespace ", name, " {\n}") {}

		public override SciObject Copy() { return new TextNamespace(this); }
		public IEnumerable Classes { get { return new object[0]; } }
		public IEnumerable Namespaces { get { return new object[0]; } }
		public SciNamespace ParentNamespace() { return null; }
		public IEnumerable Objects { get { return new object[0]; } }
		public bool CanPaste(SciObject obj, SciObject anchor, bool before) { return false; }
		public SciObject Paste(SciObject obj, SciObject anchor, bool before) { return null; }
	}

	/// <summary>
	/// A member's text made fit for the kind of type it is pasted into: an interface takes
	/// methods, properties, indexers and events without access modifiers or bodies; a class or
	/// struct gives a member from an interface a public body. Enums and delegates take none.
	/// </summary>
	internal class TextConverter
	{
		static readonly string[] modifiers = { "public ", "private ", "protected ", "internal ", "static ",
			"virtual ", "override ", "abstract ", "sealed ", "new ", "extern ", "unsafe " };

		internal static string convert(TextMember member, SciElementKind ownerKind)
		{
			string text = ((SciObject)member).GetText().Trim();
			SciElementKind kind = ((SciElement)member).Kind;
			switch (ownerKind)
			{
				case SciElementKind.Interface:
					if (kind == SciElementKind.Field || kind == SciElementKind.Constructor || kind == SciElementKind.Destructor)
						return null;
					// Only the declaration's leading modifiers go; the same words later on (a body's
					// "new ", a name ending in them) stay.
					for (bool strip = true; strip; )
					{
						strip = false;
						foreach (string m in modifiers)
							if (text.StartsWith(m)) { text = text.Substring(m.Length).TrimStart(); strip = true; }
					}
					int body = text.IndexOf('{');
					if (kind == SciElementKind.Method && body >= 0)
						text = text.Substring(0, body).TrimEnd() + ";";
					return text;
				case SciElementKind.Class:
				case SciElementKind.Struct:
					if (member.OwnerKind == SciElementKind.Interface && text.EndsWith(";") && kind == SciElementKind.Method)
						text = "public " + text.Substring(0, text.Length - 1) + " {\n}";
					return text;
				default:
					return null;
			}
		}
	}
}
