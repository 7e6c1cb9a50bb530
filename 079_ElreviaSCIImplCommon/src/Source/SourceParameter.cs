/*
 * Models one parameter of a method or indexer, with its own type object created at construction.
 * AdjustNode points that type at the node's type child before the base adjustment. CloneTo copies
 * the type data into the clone. Removal goes through the owner's ParametersHolder list. The
 * parameter cannot be copied on its own, has no qualified name and has no settable initial value.
 * Its type can be changed through the variable interfaces, which store the type as converted text.
 */
using System;
using System.Collections.Generic;
using Elrevia.SCI;

namespace Elrevia.SCI.Impl.Common.Source {
	[Serializable]
	public abstract class SourceParameter: SourceElement, SciParameter, SciVariable, com.elrevia.tg.sci.SciParameter, com.elrevia.tg.sci.SciVariable {

		private readonly SourceAbstractType type;
		
		public SourceParameter (SourceFile file, SourceObject owner) 
				: base (SciElementKind.Parameter, file, owner) {
			type = CreateType();
		}

		public override string GetQualifiedName() {
			return SourceUtil.UNDEFINED;
		}

		protected sealed override SourceElement CopyElement() {
			return null;
		}

		/// <summary>
		/// Owner must implement ParametersHolder, or the cast throws.
		/// </summary>
		protected override void RemoveFromOwner() {
			((ParametersHolder) Owner).GetParameters().Remove(this);
		}

		/// <summary>
		/// Type text int and name x give "int x". An empty or whitespace-only type gives just "x".
		/// </summary>
		protected override string GetDeclarationText() {
			string res=string.Empty;
			if (type.GetText().Trim().CompareTo(string.Empty) != 0)
				res += type.GetText() + " ";
			res += ((SciElement)this).Name;
			return res;
		}

		/// <summary>
		/// The type is adjusted to the node's type child before the base adjustment runs.
		/// </summary>
		public sealed override void AdjustNode(INode n) {
			type.AdjustNode(file.Helper.Characteristics.GetTypeNode(n));
			base.AdjustNode(n);
		}

		public override void CloneTo (SourceObject obj) {
			SourceParameter clonedParameter = (SourceParameter)obj;
			// The clone's own type object, created by its constructor, receives this type's data.
			clonedParameter.type.AdjustData (type);
			base.CloneTo (obj);
		}

		public sealed override void resolveColision(SciScope container) {
		}

		public sealed override string GuessNameAfterPaste(SciContainer container) {
			return null;
		}

		protected internal override void Visit (SciReferenceVisitor visitor, bool inDelarationsOnly) {
			base.Visit (visitor, inDelarationsOnly);
			Type.VisitReferences(visitor, inDelarationsOnly);
		}

		/// <summary>
		/// Returns the type when the offset lies within its span, ends included, and this parameter
		/// otherwise. The level argument is ignored.
		/// </summary>
		public override SciObject ObjectAtPosition(SciObjectAtPositionLevel level, int offset) {
			SciType type= Type;
			SciTextPositions typePos= type.Positions;
			if (typePos.StartOffset<=offset && typePos.EndOffset>=offset)
				return type;
			return this;
		}

		/// <summary>
		/// Called from the constructor, so an override runs before the derived class's constructor
		/// body.
		/// </summary>
		protected virtual SourceAbstractType CreateType() {
			return new SourceAbstractType(file, this);
		}

		protected internal SourceAbstractType Type {
			get {
				return type;
			}
		}

		protected virtual SciExpression GetInitialValue() {
			return null;
		}

		#region SciVariable and SciParameter delegation
		
		SciObject SciParameter.Owner {
			get { return this.Owner; }
		}

		bool SciVariable.CanSetInitialValue (SciExpression expression) {
			return false;
		}

		bool SciVariable.CanSetType (SciType type) {
			return true;
		}

		/// <summary>
		/// Reads come from GetInitialValue, which is null unless overridden, and writes are
		/// ignored.
		/// </summary>
		SciExpression SciVariable.InitialValue {
			get { return GetInitialValue(); }
			set { }
		}

		SciType SciVariable.Type {
			get {
				return Type;
			}
			// Converts the type to this file's language form within ContainingScope and stores it
			// as text; the type object is kept.
			set {
				((SciType)type).SetText(SciModelAccess.Model.GetLanguageHelper(file.Language).ConvertToLanguageForm(value, ContainingScope));
			}
		}

		#endregion

		#region SciParameter delegation

		private SciParameter AsSciParameter  {
			get { return this; }
		}

		/// <summary>
		/// The lowercase members below only cast between the two type families and forward to the
		/// explicit members.
		/// </summary>
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciParameter.getOwner() {
			return (com.elrevia.tg.sci.SciObject) AsSciParameter.Owner;
		}

		#endregion

		#region SciVariable delegation

		private SciVariable AsSciVariable  {
			get { return this; }
		}

		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciVariable.getType() {
			return (com.elrevia.tg.sci.SciType) AsSciVariable.Type;
		}

		void com.elrevia.tg.sci.SciVariable.setType(com.elrevia.tg.sci.SciType type) {
			AsSciVariable.Type = (SciType) type;
		}

		bool com.elrevia.tg.sci.SciVariable.canSetType(com.elrevia.tg.sci.SciType type) {
			return AsSciVariable.CanSetType((SciType) type);
		}

		com.elrevia.tg.sci.SciExpression com.elrevia.tg.sci.SciVariable.getInitialValue() {
			return (com.elrevia.tg.sci.SciExpression) AsSciVariable.InitialValue;
		}

		void com.elrevia.tg.sci.SciVariable.setInitialValue(com.elrevia.tg.sci.SciExpression expr) {
			AsSciVariable.InitialValue = (SciExpression) expr;
		}

		bool com.elrevia.tg.sci.SciVariable.canSetInitialValue(com.elrevia.tg.sci.SciExpression expr) {
			return AsSciVariable.CanSetInitialValue((SciExpression) expr);
		}

		#endregion
	}
}
