/***************************************************************************
 * Text members.
 ***************************************************************************/

using System;
using System.Collections;

using Elrevia.SCI;

namespace Elrevia.CSharp.SCI
{
	// TextMember Class

	internal partial class TextMember : TextElement, SciMember
	{
		// TextMember.Internal Fields

		internal SciElementKind OwnerKind;

		// TextMember Internal Constructors

		protected TextMember(TextMember element) : base(element)
		{
			// The copy keeps the original's owner kind rather than recomputing it from a
			// containing class.
			OwnerKind = element.OwnerKind;
		}

		internal TextMember(SourceMember element) : base(element)
		{
			// Reading ContainingClass through the SciMember interface gets the source member's own
			// scope, since this type's ContainingClass always returns null.
			SciMember member = element;
			SciClass scope = member.ContainingClass;
			// A member with no containing class is treated as if its owner were a class.
			OwnerKind = (scope != null) ? scope.Kind : SciElementKind.Class;
		}

		internal TextMember(string language, SciElementKind kind, string prefix,
			string name, string postfix) : base(language, kind, prefix, name, postfix)
		{
			// Built from plain text there is no scope to inspect, so the owner kind defaults to
			// Class.
			OwnerKind = SciElementKind.Class;
		}

		// TextMember Methods

		public override SciObject Copy()
		{
			// Cloning goes through the protected copy constructor, so the clone carries the same
			// OwnerKind.
			return new TextMember(this);
		}

		public virtual string Signature
		{
			// Defaults to the bare name; subclasses can override it to give a fuller signature.
			get {return Name;}
		}

		public SciClass ContainingClass
		{
			// Always null, even when the source member had a containing class; only OwnerKind
			// keeps that scope's kind.
			get {return null;}
		}

		public SciMemberDefinition Definition
		{
			get {return null;}
		}
	}

	// TextCompoundMember Class

	internal partial class TextCompoundMember : TextMember, SciCompoundMember
	{
		// TextCompoundMember Internal Constructors

		protected TextCompoundMember(TextMember element) : base(element)
		{}

		internal TextCompoundMember(SourceCompoundMember element) : base(element)
		{}

		internal TextCompoundMember(string language, SciElementKind kind, string prefix,
			string name, string postfix) : base(language, kind, prefix, name, postfix)
		{}

		// TextCompoundMember Methods

		public override SciObject Copy()
		{
			// Returning a TextCompoundMember keeps a copied compound member compound.
			return new TextCompoundMember(this);
		}

		public bool CanSetType(SciType value)
		{
			// Type changes are always refused, which matches the Type setter below that discards
			// its value.
			return false;
		}

		public SciType Type
		{
			get {return null;}
			set {}
		}

		public IEnumerable Accessors
		{
			// Callers get null rather than an empty sequence, so they must check before
			// enumerating.
			get {return null;}
		}

		public bool CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			// Pasting is refused for every object and anchor, and Paste below inserts nothing and
			// returns null.
			return false;
		}

		public SciObject Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}

		public IEnumerable Objects
		{
			// Null as well, not an empty sequence.
			get {return null;}
		}
	}
}
