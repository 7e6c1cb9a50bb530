/*
 * Models a field member whose type is kept as its own object, built in the constructor and kept in
 * step with the field's syntax node and clones. The field's signature is its name. Reference
 * visits cover the type, except for enum members, and, unless only declarations are wanted, the
 * initial value. Setting the type turns the given type into the file language's text. An initial
 * value is set only when CanSetInitialValue agrees.
 */
using System;

namespace Elrevia.SCI.Impl.Common.Source
{
	[Serializable]
	public abstract class SourceField : SourceMember, Elrevia.SCI.SciField, com.elrevia.tg.sci.SciVariable
	{
		private readonly SourceAbstractType type;

		public SourceField(SourceFile file, SourceObject owner)
			: base(SciElementKind.Field, file, owner)
		{
			// CreateType runs inside the constructor and calls GetContainingClass, so the
			// containing class must be reachable from the owner by then.
			type = CreateType();
		}

		public override void AdjustNode(INode node)
		{
			// The type object is moved to the field node's type child before the base class
			// adjusts the field itself.
			type.AdjustNode(file.Helper.Characteristics.GetTypeNode(node));

			base.AdjustNode(node);
		}

		public override void CloneTo(SourceObject obj)
		{
			SourceField sf = (SourceField) obj;
			// The target field's own type object takes this field's type data, since the readonly
			// field cannot be reassigned.
			sf.type.AdjustData(type);

			base.CloneTo(obj);
		}

		protected abstract Elrevia.SCI.SciExpression GetInitialValue();

		protected abstract void SetInitialValue(Elrevia.SCI.SciExpression expression);

		protected virtual SourceAbstractType CreateType()
		{
			// Fields of an enum get an EnumFildType, and every other field gets a plain
			// SourceAbstractType.
			return (GetContainingClass().Kind == SciElementKind.Enum) ? (SourceAbstractType)new EnumFildType(file, this) : (SourceAbstractType)new SourceAbstractType(file, this);
		}

		protected sealed override string GetSignature()
		{
			return GetName();
		}

		protected internal override void Visit(Elrevia.SCI.SciReferenceVisitor visitor, bool inDeclarationsOnly)
		{
			base.Visit(visitor, inDeclarationsOnly);
			// The type of an enum member is not visited for references.
			if (GetContainingClass().Kind != SciElementKind.Enum)
				type.VisitReferences(visitor, inDeclarationsOnly);
			if (!inDeclarationsOnly)
			{
				// Initial-value references are visited only when more than declarations are
				// wanted, and only if a value exists.
				SciExpression init = GetInitialValue();
				if (init != null)
					init.VisitReferences(visitor);
			}
		}

		protected void SetNewType(Elrevia.SCI.SciType type_)
		{
			((Elrevia.SCI.SciType)type).SetText(Elrevia.SCI.SciModelAccess.Model.GetLanguageHelper(file.Language).ConvertToLanguageForm(type_, ContainingScope));
		}

		public override void resolveColision(Elrevia.SCI.SciScope container)
		{
			SetName(GuessNameAfterPaste(container), false);
		}

		public override string GuessNameAfterPaste(Elrevia.SCI.SciContainer container)
		{
			string name = GetName();
			// Tries the current name, then each next automatic name, until one is free in the
			// container.
			for (; !SourceUtil.IsSafeName(name, container, file.project.NameComparator) ;
				name = SourceUtil.NextAutomaticName(name)) ;
            
			return name;
		}

		public override Elrevia.SCI.SciObject ObjectAtPosition(Elrevia.SCI.SciObjectAtPositionLevel level, int offset)
		{
			if (Elrevia.SCI.SciObjectAtPositionLevel.TYPE == level)
			{
				Elrevia.SCI.SciTextPositions pos = type.GetPositions();
				// Both ends of the range are inclusive, so an offset just after the type text
				// still selects the type. At any other level, or outside the range, the field
				// itself is returned.
				if (pos.StartOffset <= offset && pos.EndOffset >= offset)
					return type;
			}
			return this;
		}

		public virtual bool CanSetInitialValue(SciExpression expression)
		{
			// A static field in an interface cannot take an initial value; any other field can.
			if (GetContainingClass().Kind == SciElementKind.Interface && SourceElement.HaveProperty(modifiers, SciProperty.Static))
			{
				return false;
			}
			return true;
		}

		#region Implementation of SciVariable
		bool Elrevia.SCI.SciVariable.CanSetType(SciType type)
		{
			return true;
		}

		Elrevia.SCI.SciExpression Elrevia.SCI.SciVariable.InitialValue
		{
			get
			{
				return GetInitialValue();
			}
			set
			{
				// A value that CanSetInitialValue rejects is ignored without any error.
				if (CanSetInitialValue(value))
					SetInitialValue(value);
			}
		}

		Elrevia.SCI.SciType Elrevia.SCI.SciVariable.Type
		{
			get
			{
				return type;
			}
			set
			{
				SetNewType(value);
			}
		}
		#endregion

		#region JSci interface
		private SciVariable AsSciVariable
		{
			get
			{
				return this;
			}
		}

		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciVariable.getType()
		{
			return (com.elrevia.tg.sci.SciType)AsSciVariable.Type;
		}

		void com.elrevia.tg.sci.SciVariable.setType(com.elrevia.tg.sci.SciType type)
		{
			AsSciVariable.Type = (Elrevia.SCI.SciType)type;
		}

		bool com.elrevia.tg.sci.SciVariable.canSetType(com.elrevia.tg.sci.SciType type)
		{
			return AsSciVariable.CanSetType((Elrevia.SCI.SciType)type);
		}

		com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciVariable.getInitialValue()
		{
			return (com.elrevia.tg.sci.SciExpression)AsSciVariable.InitialValue;
		}

		void com.elrevia.tg.sci.SciVariable.setInitialValue(com.elrevia.tg.sci.SciExpression expr)
		{
			AsSciVariable.InitialValue = (Elrevia.SCI.SciExpression)expr;
		}

		bool com.elrevia.tg.sci.SciVariable.canSetInitialValue(com.elrevia.tg.sci.SciExpression expr)
		{
			return AsSciVariable.CanSetInitialValue((Elrevia.SCI.SciExpression)expr);
		}
		#endregion
	}
}
