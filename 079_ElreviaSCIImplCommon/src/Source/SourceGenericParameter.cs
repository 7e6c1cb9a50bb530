/*
 * Models a generic parameter declared in source and exposes it through two template-parameter
 * interfaces. Its text positions come from the owner: the owner's generic parameter list gives
 * this parameter's index, and the node at that same index among the owner node's syntax children
 * is the one measured. The code relies on the model list and the syntax list sharing the same
 * order. Property edits are refused, because both can-checks return false and both setters do
 * nothing. The qualified name is the plain name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Elrevia.SCI;
using Elrevia.SCI.Ext;
using Elrevia.SCI.Impl.Common;
using System.Xml.Serialization;

namespace Elrevia.SCI.Impl.Common.Source {
	public abstract class SourceGenericParameter: SourceElement, SciTemplateNonSpecializedParameter, com.elrevia.tg.sci.SciTemplateParameter {
		
		protected SourceGenericParameter (SourceFile file, SourceObject owner) 
				: base (SciElementKind.GenericParameter, file, owner) {
		}

		protected override SourceElement CopyElement() {
			throw new Exception("The method or operation is not implemented.");
		}

		public override void resolveColision(SciScope container) {
			throw new Exception("The method or operation is not implemented.");
		}

		public override string GuessNameAfterPaste(SciContainer container) {
			throw new Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Return the text positions of the parameter in the original source.
		/// </summary>
		/// <returns>Text positions.</returns>
		public override SciTextPositions GetPositions() {
			// The owner node is fetched through the updater, which is disposed when the block
			// ends. Owner must be a GenericParametersHolder, or the cast throws.
			using (IFileUpdater fu = file.GetUpdater()) {
				INode parentNode = fu.Get(Owner);
				int parameterIndex = ((GenericParametersHolder)Owner)
					.GetGenericParameters().Find(this);
				IEnumerable parameters = file.Helper.ChildPerformer
					.GenericParameters(parentNode);
				INode node = (INode)AlgUtil.Nth(parameters, parameterIndex);
				return file.Helper.Characteristics.GetPositions(node);
			}
		}

		public override string GetQualifiedName() {
			return GetName();
		}

		protected override void doSetProperty(SciProperty p) {
		}

		public override void doClearProperty(SciProperty p) {
		}

		/// <summary>
		/// Returning false here and in doCanClearProperty tells callers that no property can be set
		/// or cleared, which matches the empty setters above.
		/// </summary>
		protected override bool doCanSetProperty(SciProperty p) {
			return false;
		}

		protected override bool doCanClearProperty(SciProperty p) {
			return false;
		}

		/// <summary>
		/// Returns this parameter.
		/// </summary>
		public override SciObject ObjectAtPosition (SciObjectAtPositionLevel level, int offset) {
			return this;
		}

		#region SciTemplateNonSpecializedParameter implementation
		
		/// <summary>
		/// The owner is cast to SciTemplate, so an owner of any other type makes this getter throw.
		/// </summary>
		SciTemplate SciTemplateNonSpecializedParameter.Owner {
			get { return ((SciTemplate)Owner); }
		}

		SciTemplateParameterConstraint SciTemplateNonSpecializedParameter.Constraint {
			get { throw new Exception("The method or operation is not implemented."); }
		}
		
		#endregion

		#region SciTemplateParameter delegation

		/// <summary>
		/// Gives a view of this object typed as the interface, so the explicit Owner member can be
		/// reached from the other interface's getOwner.
		/// </summary>
		private SciTemplateNonSpecializedParameter AsSciTemplateNonSpecializedParameter
		{
			get { return this; }
		}

		/// <summary>
		/// Bridges the lowercase getter to the explicit Owner member and casts the result across
		/// the two SciTemplate type families.
		/// </summary>
		com.elrevia.tg.sci.SciTemplate com.elrevia.tg.sci.SciTemplateParameter.getOwner() {
			return (com.elrevia.tg.sci.SciTemplate) ((SciTemplateNonSpecializedParameter) AsSciTemplateNonSpecializedParameter).Owner;
		}

		#endregion
	}
}
