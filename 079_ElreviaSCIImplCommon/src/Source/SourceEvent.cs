/*
 * Models an event member whose signature is just its name. When pasted into a scope, a taken name
 * is replaced with the next automatic name until one is free. Through the variable interfaces it
 * reports that it cannot take a new type or initial value: its initial value reads as null, and
 * both setters ignore their input. The lower-case interface methods forward to the explicit
 * SciVariable members.
 */
using System;


namespace Elrevia.SCI.Impl.Common.Source
{
	[Serializable]
	public abstract class SourceEvent : SourceCompoundMember, Elrevia.SCI.SciField, com.elrevia.tg.sci.SciVariable
	{
		public SourceEvent(SourceFile file, SourceObject owner)
			: base(SciElementKind.Event, file, owner)
		{
		}

		public override void AdjustNode(INode n)
		{
			base.AdjustNode(n);
		}

		protected override string GetSignature()
		{
			return GetName();
		}

		public override void CloneTo(SourceObject obj)
		{
			base.CloneTo(obj);
		}

		public override void resolveColision(Elrevia.SCI.SciScope container)
		{
			SetName(GuessNameAfterPaste(container), false);
		}

		/// <summary>
		/// Starts from the current name and applies NextAutomaticName until IsSafeName accepts it
		/// for the container under the project's name comparator. If the current name is free, it
		/// is returned unchanged.
		/// </summary>
		public override string GuessNameAfterPaste(Elrevia.SCI.SciContainer container)
		{
			string name = GetName();
			for (; !SourceUtil.IsSafeName(name, container, file.project.NameComparator) ;
				name = SourceUtil.NextAutomaticName(name)) ;
            
			return name;
		}
		#region SciVariable implementation
		bool Elrevia.SCI.SciVariable.CanSetInitialValue(SciExpression expression)
		{
			// Events report that no initial value can be set, and the setter below ignores any
			// value.
			return false;
		}

		bool Elrevia.SCI.SciVariable.CanSetType(SciType type)
		{
			// Events report that no type can be set, so the Type setter below does nothing.
			return false;
		}

		SciExpression Elrevia.SCI.SciVariable.InitialValue
		{
			get
			{
				return null;
			}
			set
			{ }
		}

		Elrevia.SCI.SciType Elrevia.SCI.SciVariable.Type
		{
			get
			{
				return type;
			}
			set
			{ }
		}
		#endregion

		#region jsci implementation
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
