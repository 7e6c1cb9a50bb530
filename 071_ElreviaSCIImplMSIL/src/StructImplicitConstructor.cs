using System;
using System.Reflection;
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.MSIL
{
	/// <summary>
	/// The constructor without parameters that every structure has though it declares none: public,
	/// with no body, named as its class.
	/// </summary>
	internal class StructImplicitConstructor : ClsElementLib, SciMethod, com.elrevia.tg.sci.SciOperation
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

		#region com.elrevia.tg.sci.SciOperation
		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciMember.getContainingClass()
		{
			return (com.elrevia.tg.sci.SciClass)_class;
		}

		string com.elrevia.tg.sci.SciMember.getSignature()
		{
			return Signature;
		}

		com.elrevia.tg.sci.SciMemberDefinition com.elrevia.tg.sci.SciMember.getDefinition()
		{
			return null;
		}

		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciFunction.getReturnType()
		{
			return (com.elrevia.tg.sci.SciType)ReturnType;
		}

		void com.elrevia.tg.sci.SciFunction.setReturnType(com.elrevia.tg.sci.SciType type)
		{
			ClsLibImplState.IndicateState(Elrevia.SCI.VS.LIB.ImplState.NotSupported, Elrevia.SCI.VS.LIB.ImplAction.DoNothing);
		}

		bool com.elrevia.tg.sci.SciFunction.canSetReturnType(com.elrevia.tg.sci.SciType type)
		{
			return false;
		}

		com.elrevia.tg.sci.SciParameterList com.elrevia.tg.sci.SciFunction.getParameterList()
		{
			return (com.elrevia.tg.sci.SciParameterList)_parameters;
		}

		com.elrevia.tg.sci.SciThrowList com.elrevia.tg.sci.SciFunction.getThrowList()
		{
			return null;
		}

		void com.elrevia.tg.sci.SciFunction.startMultiChange()
		{
		}

		void com.elrevia.tg.sci.SciFunction.finishMultiChange()
		{
		}

		bool com.elrevia.tg.sci.SciFunction.isMultiChangeStarted()
		{
			return false;
		}

		bool com.elrevia.tg.sci.SciFunction.isStateCorrect()
		{
			return true;
		}

		com.elrevia.tg.sci.SciCodeBlock com.elrevia.tg.sci.SciRoutine.getBody()
		{
			return null;
		}

		void com.elrevia.tg.sci.SciRoutine.setBody(com.elrevia.tg.sci.SciCodeBlock body)
		{
			ClsLibImplState.IndicateState(Elrevia.SCI.VS.LIB.ImplState.NotSupported, Elrevia.SCI.VS.LIB.ImplAction.DoNothing);
		}

		bool com.elrevia.tg.sci.SciRoutine.canSetBody(com.elrevia.tg.sci.SciCodeBlock block)
		{
			return false;
		}

		int com.elrevia.tg.sci.SciTemplate.getTemplateKind()
		{
			return (int)SciTemplateKind.REGULAR;
		}

		com.elrevia.tg.sci.SciTemplateParameterList com.elrevia.tg.sci.SciTemplate.getTemplateParameterList()
		{
			return null;
		}

		com.elrevia.tg.sci.SciTemplateConstraintsList com.elrevia.tg.sci.SciTemplate.getConstraintsList()
		{
			return null;
		}
		#endregion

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
