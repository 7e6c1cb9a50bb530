using System;
using System.Reflection;
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.MSIL
{
	/// <summary>
	/// The constructor without parameters that every structure has though it declares none: public,
	/// with no body, named as its class.
	/// </summary>
	internal class StructImplicitConstructor : ClsElementLib, SciMethod
	{
		readonly ClsClassLib _class;
		readonly SciParameterList _parameters;

		internal StructImplicitConstructor(ClsClassLib c) : base(c.Site)
		{
			_class = c;
			_parameters = new ClsParameterListLib(c.Site, this, new ParameterInfo[0]);
		}

		public override string Name
		{
			get { return _class.Name; }
			set { }
		}

		public override SciElementKind Kind
		{
			get { return SciElementKind.Constructor; }
		}

		public override string GetQualifiedName()
		{
			return _class.GetQualifiedName() + "." + Name + "()";
		}

		public override SciProperties SciProperties
		{
			get { return new Properties(this); }
		}

		public SciClass ContainingClass
		{
			get { return _class; }
		}

		public string Signature
		{
			get { return Name + "()"; }
		}

		public SciMemberDefinition Definition
		{
			get { return null; }
		}

		public SciType ReturnType
		{
			get { return new ClsTypeLib(Site, this, typeof(void)); }
			set { }
		}

		public SciParameterList ParameterList
		{
			get { return _parameters; }
		}

		public bool StateCorrect
		{
			get { return true; }
		}

		public bool CanSetReturnType(SciType value)
		{
			return false;
		}

		public SciCodeBlock Body
		{
			get { return null; }
			set { }
		}

		public bool CanSetBody(SciCodeBlock block)
		{
			return false;
		}

		public override SciScope ContainingScope
		{
			get { return _class; }
		}

		class Properties : ClsPropertiesLib
		{
			internal Properties(ClsElementLib owner) : base(owner)
			{
				Set(SciProperty.Public, true);
				Set(SciProperty.Constructor, true);
			}
		}
	}
}
