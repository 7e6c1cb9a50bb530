/*
 * Wraps a parse node that names a type as a SciType reference owned by a source object. Reading
 * gives either the node's source text or a canonical full name resolved through the node's type or
 * symbol. Writing goes through SetRefText, which caches the new text and escapes non-type keywords
 * with "&". Inside one undo level it then either lets the owner's callback apply the text or
 * replaces the node itself.
 */
using System;
using System.Windows.Forms;

using Elrevia.SCI;
using type = Elrevia.SCI.SciType;

namespace Elrevia.Delphi.SCI
{
	/**
	 * Wrapper for a type
	 */
	internal class SourceType : SourceReference , type
	{
		
		// delegate for updating parent
		public delegate bool SetTextCallback(string text);
		/// <summary>
		/// Optional. When it is set and returns true, the owner has applied the text and the node
		/// is left alone.
		/// </summary>
		private SetTextCallback textCallback;
		private SourceObject scopeObject;
		/// <summary>
		/// Holds the last text set. While it is null, GetText reads the node's current source text
		/// on each call.
		/// </summary>
		private string cachedText;
		
		public SourceType(SourceProject project, SciScope scope, Node node,SourceObject owner) : base (project, scope, node,owner) 
		{
			scopeObject = scope as SourceObject;
		}
		
		public SourceType(SourceProject project, SciScope scope, Node node,SourceObject owner, SetTextCallback setTextCallback)
			: this (project, scope, node,owner)
		{
			textCallback = setTextCallback;
		}

		internal override string UniqueName
		{
			get
			{
				return "$Type";
			}
		}

		string type.CanonicalText
		{
			get
			{
				return ((type) this).GetCanonicalText();
			}
		}
		// Type ref
		string type.GetCanonicalText()
		{	
			string text = getTypeText(node);	
			return text;
		}

		bool type.CanSetText(string text)
		{
			return CheckReadOnly();
		}
		
		public string GetText()
		{
			// With no text set and a node present, the text is read fresh and not cached. Only a
			// missing node caches the empty string.
			if (cachedText == null)
			{
				if (node != null)
				{
					return getSourceFile().TextFor(node);
				}
				else
				{
					cachedText = "";
				}
			}
			return cachedText;
		}
		
		internal override string Text
		{
			get
			{
				return GetText(); 
			}
		}
		
		private Symbol getSymbol()
		{
			if (node.symbol != null)
			{
				return node.symbol;
			}
			if (node.type != null)
			{
				return node.type.Symbol;
			}
			return null;
		}

		private SymType getSymType(Node n)
		{
			if (n == null)
				return null;
			if (n.type != null)
				return n.type;
			if (n.symbol != null)
				return n.symbol.SymType;
			return null;
		}

		/// <summary>
		/// Return-type nodes are first unwrapped to their inner type. Type refs use their resolved
		/// type's full name, and other nodes use the type from the node or its symbol. If nothing
		/// resolves, the node's own text is used.
		/// </summary>
		private string getTypeText(Node n)
		{
			if (n == null)
				return null;
		
			string text = null;
			if (n.kind == Node.Kind.ReturnType)
			{
				n = ((ReturnTypeNode) n).returnType;
				if (n == null)
					return null;
			}
				
			if (n.kind == Node.Kind.Type)
			{
				TypeRef tref = (TypeRef) n;
				if (tref.type != null)
					text = tref.type.FullName;
			}
			else
			{
				SymType st = getSymType(n);
				if (st != null)
					text = st.FullName;
			}
			if (text == null)
				text = Node.getText(n);
			return text;
		}
		
		/// <summary>
		/// Maps System type names to Delphi names, ignoring case, so "system.int32" gives
		/// "Integer". Unknown names come back unchanged, and an empty string gives an empty string.
		/// </summary>
		static public string PascalizeTypeName(string s)
		{
			if (s.Length == 0)
				return "";
			if (String.Compare("System.Int16", s, true) == 0)
				return "Smallint";
			if (String.Compare("System.Int32", s, true) == 0)
				return "Integer";
			if (String.Compare("System.Int64", s, true) == 0)
				return "Int64";
			if (String.Compare("System.Decimal", s, true) == 0)
				return "Decimal";
			if (String.Compare("System.Boolean", s, true) == 0)
				return "Boolean";
			if (String.Compare("System.Char", s, true) == 0)
				return "Char";
			if (String.Compare("System.Byte", s, true) == 0)
				return "Byte";
			if (String.Compare("System.Single", s, true) == 0)
				return "Single";
			if (String.Compare("System.Double", s, true) == 0)
				return "Double";
			if (String.Compare("System.String", s, true) == 0)
				return "string";
	
			return s;
		
		}

		bool SciType.isVoid()
		{
			return false;
		}

		bool SciType.isArray()
		{
			return false;
		}

		bool SciType.isNull()
		{
			return false;
		}

		// A type reference names its type: it is neither an array nor a pointer here, as isArray
		// answers.
		SciTypeKind SciType.Kind
		{
			get { return SciTypeKind.Normal; }
		}

		SciType SciType.BaseType
		{
			get { return null; }
		}

		int SciType.ArrayRank
		{
			get { return 0; }
		}

		void type.SetText(string text)
		{
			SetRefText(text);
		}

		string SciReference.ReferenceText
		{
			get
			{
				SourceFile file = getSourceFile();
				if (file != null)
					return file.TextFor(getDeclaredNode());
				else
					return "";
			}
			set
			{
				SetRefText(value);
			}
		}

		bool SciReference.CanSetReferenceText(string text)
		{
			return CheckReadOnly();
		}

		protected override void SetRefText(string text)
		{
			if (text == null)
				text = "";
			// Setting the text that is already cached does nothing: no undo level is opened and
			// nothing is replaced. The cache keeps the text from before the "&" escape.
			if (cachedText != text)
			{
				cachedText = text;

				using (IDisposable level = rm.undoLevel())
				{
					// A non-type keyword such as "type" is written as "&type" so it parses as an
					// identifier.
					if (IsNonTypeKeyword(text))
						text = "&" + text;
					bool done = false;
					if (textCallback != null)
						done = textCallback(text);
					if (! done)
						ReplaceNode(node, text);
				}
			}
		}
	}
}
