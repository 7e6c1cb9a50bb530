using System;
using System.Collections;
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.MSIL
{
	/// <summary>
	/// A type parameter of a compiled generic class or method. Its constraints are not read.
	/// </summary>
	[Serializable]
	internal class TemplataParameter : ClsElementLib, SciTemplateNonSpecializedParameter, com.elrevia.tg.sci.SciTemplateParameter
	{
		readonly string _name;
		readonly SciTemplate _owner;

		internal TemplataParameter(ClsObjectLibSite site, Type typePar, SciTemplate owner) : base(site)
		{
			_name = typePar.Name;
			_owner = owner;
		}

		public SciTemplate Owner
		{
			get { return _owner; }
		}

		public SciTemplateParameterConstraint Constraint
		{
			get { return null; }
		}

		public override string Name
		{
			get { return _name; }
			set { }
		}

		public override SciElementKind Kind
		{
			get { return SciElementKind.GenericParameter; }
		}

		public override string GetQualifiedName()
		{
			return _owner.QualifiedName + "." + _name;
		}

		#region com.elrevia.tg.sci.SciTemplateParameter
		com.elrevia.tg.sci.SciTemplate com.elrevia.tg.sci.SciTemplateParameter.getOwner()
		{
			return (com.elrevia.tg.sci.SciTemplate)_owner;
		}
		#endregion
	}

	/// <summary>
	/// The constraints of a compiled generic class or method: none are read, and none can be set.
	/// </summary>
	internal class ConstraintList : SciTemplateParameterConstraintsList
	{
		public IEnumerable Constraints
		{
			get { return new ArrayList(); }
		}

		public string Text
		{
			get { return ""; }
			set { }
		}

		public bool CanSetText(string value)
		{
			return false;
		}
	}
}
