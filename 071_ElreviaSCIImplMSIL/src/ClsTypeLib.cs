using System;
using System.Text;
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.MSIL
{
	/// <summary>
	/// The type of a compiled member, parameter or value, and the class it refers to. It holds
	/// the type's text and qualified name only, and finds the class in this library first, then in
	/// the other libraries of the model.
	/// </summary>
	[Serializable]
	internal class ClsTypeLib : ClsObjectLib, SciType, com.elrevia.tg.sci.SciType
	{
		readonly SciObject _owner;
		readonly string _text;
		readonly ClrQn _referencedQn;
		readonly string _assemblyName;
		readonly bool _isVoid;
		readonly bool _isArray;
		readonly int _rank;

		internal ClsTypeLib(ClsObjectLibSite site, SciObject owner, Type t) : base(site)
		{
			_owner = owner;
			_text = TextOf(t);
			_isVoid = t == typeof(void);
			_isArray = t.IsArray;
			_rank = t.IsArray ? t.GetArrayRank() : 0;
			// An array, pointer or by-reference type refers to its element type, a constructed
			// generic type to its definition.
			while (t.HasElementType)
				t = t.GetElementType();
			if (t.IsGenericType && !t.IsGenericTypeDefinition)
				t = t.GetGenericTypeDefinition();
			if (!t.IsGenericParameter)
			{
				_referencedQn = site.QuailifiedNameOf(t);
				_assemblyName = t.Assembly.FullName;
			}
		}

		/// <summary>
		/// The text of a type as the model writes it: nested names with dots, generic arguments in
		/// angle brackets, "[]" for arrays, "*" for pointers and "&amp;" for references.
		/// </summary>
		internal static string TextOf(Type t)
		{
			if (t.IsArray)
				return TextOf(t.GetElementType()) + "[" + new string(',', t.GetArrayRank() - 1) + "]";
			if (t.IsPointer)
				return TextOf(t.GetElementType()) + "*";
			if (t.IsByRef)
				return TextOf(t.GetElementType()) + "&";
			if (t.IsGenericParameter)
				return t.Name;
			if (!t.IsGenericType)
				return (t.FullName ?? t.Name).Replace('+', '.');
			string name = (t.GetGenericTypeDefinition().FullName ?? t.Name).Replace('+', '.');
			int tick = name.IndexOf('`');
			StringBuilder sb = new StringBuilder(tick < 0 ? name : name.Substring(0, tick));
			sb.Append('<');
			Type[] args = t.GetGenericArguments();
			for (int i = 0; i < args.Length; i++)
				sb.Append(i == 0 ? "" : ",").Append(TextOf(args[i]));
			return sb.Append('>').ToString();
		}

		#region SciReference
		public SciElement ReferencedElement
		{
			get
			{
				if (_referencedQn == null || Site == null)
					return null;
				SciClass c = Site.FindLibClass(_referencedQn);
				if (c == null && Site.Project != null)
					c = ClsLibrarian.Instance.FindClassInAllLibs(_referencedQn, Site.Project, _assemblyName);
				return c;
			}
			set { ClsLibImplState.IndicateState(Elrevia.SCI.VS.LIB.ImplState.NotSupported, Elrevia.SCI.VS.LIB.ImplAction.DoNothing); }
		}

		public bool CanSetReferencedElement(SciElement element)
		{
			return false;
		}

		public string ReferenceText
		{
			get { return _text; }
			set { ClsLibImplState.IndicateState(Elrevia.SCI.VS.LIB.ImplState.NotSupported, Elrevia.SCI.VS.LIB.ImplAction.DoNothing); }
		}

		public bool CanSetReferenceText(string text)
		{
			return false;
		}

		public SciObject Owner
		{
			get { return _owner; }
		}
		#endregion

		#region SciType
		public string CanonicalText
		{
			get { return _text; }
		}

		public string GetCanonicalText()
		{
			return _text;
		}

		public bool CanSetText(string text)
		{
			return false;
		}

		public void SetText(string text)
		{
			ClsLibImplState.IndicateState(Elrevia.SCI.VS.LIB.ImplState.NotSupported, Elrevia.SCI.VS.LIB.ImplAction.DoNothing);
		}

		public bool isVoid()
		{
			return _isVoid;
		}

		public bool isArray()
		{
			return _isArray;
		}

		public bool isNull()
		{
			return false;
		}
		#endregion

		public override string GetText()
		{
			return _text;
		}

		#region com.elrevia.tg.sci.SciType
		com.elrevia.tg.sci.SciElement com.elrevia.tg.sci.SciReference.getReferencedElement()
		{
			return (com.elrevia.tg.sci.SciElement)ReferencedElement;
		}

		void com.elrevia.tg.sci.SciReference.setReferencedElement(com.elrevia.tg.sci.SciElement element)
		{
			ReferencedElement = (SciElement)element;
		}

		bool com.elrevia.tg.sci.SciReference.canSetReferencedElement(com.elrevia.tg.sci.SciElement element)
		{
			return false;
		}

		string com.elrevia.tg.sci.SciReference.getReferenceText()
		{
			return ReferenceText;
		}

		void com.elrevia.tg.sci.SciReference.setReferenceText(string text)
		{
			ReferenceText = text;
		}

		bool com.elrevia.tg.sci.SciReference.canSetReferenceText(string text)
		{
			return false;
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciReference.getOwner()
		{
			return (com.elrevia.tg.sci.SciObject)_owner;
		}

		string com.elrevia.tg.sci.SciType.getCanonicalText()
		{
			return _text;
		}

		void com.elrevia.tg.sci.SciType.setText(string text)
		{
			SetText(text);
		}

		bool com.elrevia.tg.sci.SciType.canSetText(string text)
		{
			return false;
		}

		bool com.elrevia.tg.sci.SciType.isVoid()
		{
			return _isVoid;
		}

		bool com.elrevia.tg.sci.SciType.isArray()
		{
			return _isArray;
		}

		bool com.elrevia.tg.sci.SciType.isNull()
		{
			return false;
		}

		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciType.getBaseType()
		{
			return null;
		}

		int com.elrevia.tg.sci.SciType.getTypeKind()
		{
			return _isVoid ? com.elrevia.tg.sci.SciTypeKind.VOID : _isArray ? com.elrevia.tg.sci.SciTypeKind.ARRAY : com.elrevia.tg.sci.SciTypeKind.ORDINARY;
		}

		int com.elrevia.tg.sci.SciType.getArrayRank()
		{
			return _rank;
		}

		bool com.elrevia.tg.sci.SciType.isConst()
		{
			return false;
		}

		bool com.elrevia.tg.sci.SciType.isVolatile()
		{
			return false;
		}
		#endregion
	}
}
