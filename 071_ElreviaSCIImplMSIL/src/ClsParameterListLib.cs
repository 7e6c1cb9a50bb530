/*
 * Turns the reflected parameters of a method, of a delegate's Invoke method, or of an indexer into
 * a read-only, ordered list of parameter elements, each with its name, type and properties. The
 * base list keeps them in reflection order. Once CreateSignature has been called, it also holds a
 * comma-separated text of their types that serves as both Sig and Text; before that call both are
 * null. The three subclasses differ only in where the ParameterInfo array comes from. Each
 * parameter takes the list's owner as its own owner and builds its qualified name and scope from
 * it.
 */
using System;
using System.Collections;
using System.Reflection;
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.MSIL
{
	/// <summary>
	/// The parameters of a compiled method, delegate or indexer, in their order. Sig is their
	/// types, comma-separated, once CreateSignature has run; the owner builds its qualified name
	/// from it.
	/// </summary>
	[Serializable]
	internal class ClsParameterListLib : ClsObjectLib, SciParameterList, com.elrevia.tg.sci.SciParameterList
	{
		/// <summary>
		/// In ParameterInfo order, and unchanged after the constructor.
		/// </summary>
		readonly ArrayList _params = new ArrayList();
		/// <summary>
		/// Null until CreateSignature runs, and not recomputed afterwards.
		/// </summary>
		string _sig;

		/// <summary>
		/// The owner is handed to each parameter; the list itself does not keep it.
		/// </summary>
		internal ClsParameterListLib(ClsObjectLibSite site, SciObject owner, ParameterInfo[] parameters) : base(site)
		{
			foreach (ParameterInfo pi in parameters)
				_params.Add(new ClsParameterLib(site, owner, pi));
		}

		internal IEnumerable Params
		{
			// Unlike Parameters, this returns the stored list itself rather than a copy.
			get { return _params; }
		}

		internal string Sig
		{
			get { return _sig; }
		}

		internal void CreateSignature()
		{
			// Example: parameters (int a, string[] b, ref int c) give
			// System.Int32,System.String[],System.Int32&; an empty list gives the empty string.
			string[] types = new string[_params.Count];
			for (int i = 0; i < types.Length; i++)
				types[i] = ((SciVariable)_params[i]).Type.ReferenceText;
			_sig = string.Join(",", types);
		}

		public IEnumerable Parameters
		{
			// Parameters and Objects both return fresh copies of the same list.
			get { return new ArrayList(_params); }
		}

		public IEnumerable Objects
		{
			get { return new ArrayList(_params); }
		}

		public string Text
		{
			get { return _sig; }
			// Reported as not supported; the signature text stays as it was.
			set { ClsLibImplState.IndicateState(Elrevia.SCI.VS.LIB.ImplState.NotSupported, Elrevia.SCI.VS.LIB.ImplAction.DoNothing); }
		}

		public bool CanSetText(string text)
		{
			return false;
		}

		public SciObject Paste(SciObject obj, SciObject anchor, bool before)
		{
			return null;
		}

		public bool CanPaste(SciObject obj, SciObject anchor, bool before)
		{
			return false;
		}

		#region com.elrevia.tg.sci.SciParameterList
		com.elrevia.tg.sci.enums.SciParameterEnumeration com.elrevia.tg.sci.SciParameterList.parameters()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciParameterEnumerationAdapter(Parameters);
		}

		string com.elrevia.tg.sci.SciParameterList.getText()
		{
			return Text;
		}

		void com.elrevia.tg.sci.SciParameterList.setText(string text)
		{
			Text = text;
		}

		bool com.elrevia.tg.sci.SciParameterList.canSetText(string text)
		{
			return false;
		}

		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciObjectEnumerationAdapter(Objects);
		}

		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return null;
		}

		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return false;
		}
		#endregion
	}

	[Serializable]
	internal class ClsMethodParameterListLib : ClsParameterListLib
	{
		/// <summary>
		/// MethodBase covers constructors as well as methods, so both kinds of parameter list are
		/// built here.
		/// </summary>
		internal ClsMethodParameterListLib(ClsObjectLibSite site, ClsMethodLib method, MethodBase mi)
			: base(site, method, mi.GetParameters())
		{
		}
	}

	/// <summary>
	/// The parameters of a delegate are those of its Invoke method.
	/// </summary>
	[Serializable]
	internal class ClsDelegateParameterListLib : ClsParameterListLib
	{
		internal ClsDelegateParameterListLib(ClsObjectLibSite site, ClsDelegateLib owner, MethodInfo invoke)
			: base(site, owner, invoke.GetParameters())
		{
		}
	}

	[Serializable]
	internal class ClsIndexerParameterListLib : ClsParameterListLib
	{
		/// <summary>
		/// GetIndexParameters gives only the index parameters, never the value parameter of the
		/// setter.
		/// </summary>
		internal ClsIndexerParameterListLib(ClsObjectLibSite site, ClsCompoundMemberIndexerLib owner, PropertyInfo pi)
			: base(site, owner, pi.GetIndexParameters())
		{
		}
	}

	/// <summary>
	/// One parameter of a compiled method: its name, its type and how it is passed.
	/// </summary>
	[Serializable]
	internal class ClsParameterLib : ClsElementLib, SciParameter, com.elrevia.tg.sci.SciParameter
	{
		/// <summary>
		/// The method, delegate or indexer that the parameter belongs to; it supplies the qualified
		/// name and the scope.
		/// </summary>
		readonly SciObject _owner;
		readonly string _name;
		readonly SciType _type;
		readonly SciProperties _prop;

		internal ClsParameterLib(ClsObjectLibSite site, SciObject owner, ParameterInfo pi) : base(site)
		{
			_owner = owner;
			// ParameterInfo.Name can be null; the qualified name then ends with the dot, because
			// concatenating null adds nothing.
			_name = pi.Name;
			_type = new ClsTypeLib(site, this, pi.ParameterType);
			_prop = new ClsParameterPropertiesLib(this, pi);
		}

		public SciObject Owner
		{
			get { return _owner; }
		}

		public override string Name
		{
			get { return _name; }
			set { ClsLibImplState.IndicateState(Elrevia.SCI.VS.LIB.ImplState.NotSupported, Elrevia.SCI.VS.LIB.ImplAction.DoNothing); }
		}

		public override SciElementKind Kind
		{
			get { return SciElementKind.Parameter; }
		}

		public override string GetQualifiedName()
		{
			// Example: an owner with qualified name Q and a parameter named count give Q.count;
			// the cast throws if the owner is not a SciElement.
			return ((SciElement)_owner).QualifiedName + "." + _name;
		}

		public override SciProperties SciProperties
		{
			get { return _prop; }
		}

		public SciType Type
		{
			get { return _type; }
			set { ClsLibImplState.IndicateState(Elrevia.SCI.VS.LIB.ImplState.NotSupported, Elrevia.SCI.VS.LIB.ImplAction.DoNothing); }
		}

		public bool CanSetType(SciType type)
		{
			return false;
		}

		public SciExpression InitialValue
		{
			get { return null; }
			set { ClsLibImplState.IndicateState(Elrevia.SCI.VS.LIB.ImplState.NotSupported, Elrevia.SCI.VS.LIB.ImplAction.DoNothing); }
		}

		public bool CanSetInitialValue(SciExpression expression)
		{
			return false;
		}

		public override SciScope ContainingScope
		{
			// A parameter has no scope of its own and reports the scope of its owner.
			get { return ((SciObject)_owner).ContainingScope; }
		}

		#region com.elrevia.tg.sci.SciParameter
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciParameter.getOwner()
		{
			return (com.elrevia.tg.sci.SciObject)_owner;
		}

		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciVariable.getType()
		{
			return (com.elrevia.tg.sci.SciType)_type;
		}

		void com.elrevia.tg.sci.SciVariable.setType(com.elrevia.tg.sci.SciType type)
		{
			ClsLibImplState.IndicateState(Elrevia.SCI.VS.LIB.ImplState.NotSupported, Elrevia.SCI.VS.LIB.ImplAction.DoNothing);
		}

		bool com.elrevia.tg.sci.SciVariable.canSetType(com.elrevia.tg.sci.SciType type)
		{
			return false;
		}

		com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciVariable.getInitialValue()
		{
			// No default value is read from the ParameterInfo, so even an optional parameter
			// answers null.
			return null;
		}

		void com.elrevia.tg.sci.SciVariable.setInitialValue(com.elrevia.tg.sci.SciExpression expr)
		{
			ClsLibImplState.IndicateState(Elrevia.SCI.VS.LIB.ImplState.NotSupported, Elrevia.SCI.VS.LIB.ImplAction.DoNothing);
		}

		bool com.elrevia.tg.sci.SciVariable.canSetInitialValue(com.elrevia.tg.sci.SciExpression expr)
		{
			return false;
		}
		#endregion
	}
}
