/*
 * Models an indexer declared in source as a function-like compound member whose parameters sit in
 * square brackets. The parameters collection holds the parameter objects and is kept in step with
 * syntax nodes by AdjustNode. A SourceParameterList wraps that collection on demand to build
 * signatures. Return type reads and writes go to the compound member's Type, while the body is
 * always null and cannot be set. The lowercase interface members forward to the explicit ones
 * through the AsSciFunction self-view.
 */
using System;
using System.Collections;
using Elrevia.SCI;
using System.Xml.Serialization;

namespace Elrevia.SCI.Impl.Common.Source {
	[Serializable]
	public abstract class SourceIndexer: SourceCompoundMember, SciFunction, ParametersHolder, com.elrevia.tg.sci.SciFunction, com.elrevia.tg.sci.SciRoutine {

		/// <summary>
		/// Holds the owned parameter objects in declaration order. AdjustNode and CloneChildsTo
		/// fill it.
		/// </summary>
		public readonly Parameters parameters= new Parameters();

		public SourceIndexer (SciElementKind k, SourceFile file, SourceObject owner)
			: base (k, file, owner) {
		}

		/// <summary>
		/// For an indexer named Item whose parameter signature text is S, this yields Item[S].
		/// </summary>
		protected override string GetSignature() {
			return GetName() + '[' + ParameterList.GetParametersSignature() + ']';
		}

		Parameters ParametersHolder.GetParameters() {
			return parameters;
		}

		/// <summary>
		/// When the node has as many parameter nodes as the model has parameters, each existing
		/// parameter is re-pointed at the node in the same position. Otherwise the list is dropped
		/// and Filler rebuilds it from the node. The base adjustment runs last, after the
		/// parameters are in place.
		/// </summary>
		public sealed override void AdjustNode(INode node) {
			IEnumerable paramNodes= file.Helper.ChildPerformer.Parameters(node);
			if (AlgUtil.Count(paramNodes)==parameters.Count) {
				IEnumerator paramNodesEnum= paramNodes.GetEnumerator();
				foreach(SourceParameter parameter in parameters) {
					// The result of MoveNext is not checked. The count comparison above ensures
					// there is one node for each parameter.
					paramNodesEnum.MoveNext();
					parameter.AdjustNode((INode)paramNodesEnum.Current);
				}
			} else {
				parameters.DropChilds();
				new Filler().Fill(this, node, file);
			}
			base.AdjustNode (node);
		}

		public override void CloneTo (SourceObject obj) {
			SourceIndexer clone= (SourceIndexer)obj;
			base.CloneTo(obj);
		}

		/// <summary>
		/// Builds a new wrapper on each call. It keeps only a reference to the indexer, so it
		/// always reflects the current parameters.
		/// </summary>
		protected virtual SourceParameterList ParameterList {
			get {
				return new SourceParameterList(this);
			}
		}

		protected class SourceParameterList : SourceAbstractParameterList {
			private readonly SourceIndexer indexer;
			public SourceParameterList(SourceIndexer indexer) {
				this.indexer = indexer;
			}

			protected override Parameters Parameters {
				get { return indexer.parameters; }
			}

			protected override SourceFile File {
				get { return indexer.file; }
			}

			protected override SourceElement Owner {
				get { return indexer; }
			}

			protected override bool SignatureComparisionNeeded() {
				return true;
			}

			/// <summary>
			/// Builds the same bracketed form as GetSignature, starting from the owner's name.
			/// </summary>
			protected override string CompliteSig(string parametersSignature) {
				return Owner.GetName()+ "[" + parametersSignature + "]";
			}
		}


		/// <summary>
		/// Each parameter is cloned for the target file with the clone as its owner, then appended,
		/// so the order is kept.
		/// </summary>
		protected void CloneChildsTo(SourceIndexer clone, SourceFile file) {
			foreach(SourceParameter parameter in parameters)
				clone.parameters.Add(parameter.CloneTo(file, clone));
		}

		/// <summary>
		/// Parameter types are visited first, then the base members.
		/// </summary>
		protected internal override void Visit(SciReferenceVisitor visitor,
				bool inDeclarationsOnly) {
			foreach(SourceParameter parameter in parameters)
				parameter.Type.VisitReferences(visitor, inDeclarationsOnly);
			base.Visit (visitor, inDeclarationsOnly);
		}

		/// <summary>
		/// At ALL_CHILDREN level, the first parameter whose span contains the offset, ends
		/// included, answers the lookup. At any other level, or when no parameter matches, the base
		/// class decides.
		/// </summary>
		public override SciObject ObjectAtPosition(SciObjectAtPositionLevel level, int offset) {
			if (level == SciObjectAtPositionLevel.ALL_CHILDREN) {
				foreach(SourceObject p in parameters) {
					SciTextPositions parPos= p.GetPositions();
					if (parPos.StartOffset<=offset && parPos.EndOffset>=offset)
						return p.ObjectAtPosition(level, offset);
				}
			}
			return base.ObjectAtPosition (level, offset);
		}

		public override void resolveColision(SciScope container) {
			SetName (GuessNameAfterPaste(container), false);
		}

		/// <summary>
		/// Tries the current name, then each next automatic name, until IsSafeSignature accepts the
		/// name plus the bracketed signature in the container under the project's name comparator.
		/// With no parameters, only the bare name is checked.
		/// </summary>
		public override string GuessNameAfterPaste(SciContainer container) {
			string name= GetName();
			string sig= ParameterList.Count>0 ? '['+ParameterList.GetParametersSignature()+']' : string.Empty;
			while(!SourceUtil.IsSafeSignature(name, name+sig, container, file.project.NameComparator))
				name= SourceUtil.NextAutomaticName(name);
			return name;
		}

		bool SciFunction.StateCorrect {
			get { return true; }
		}

		/// <summary>
		/// The return type is stored as the compound member's Type, reached through
		/// AsSciCompoundMember.
		/// </summary>
		SciType SciFunction.ReturnType {
			get {
				return AsSciCompoundMember.Type;
			}
			set {
				AsSciCompoundMember.Type= value;
			}
		}

		SciParameterList SciFunction.ParameterList {
			get {
				return ParameterList;
			}
		}

		/// <summary>
		/// Callers that check before setting are told that the return type cannot be changed.
		/// </summary>
		bool SciFunction.CanSetReturnType (SciType value) {
			return false;
		}

		/// <summary>
		/// The getter gives null, the setter ignores its value, and CanSetBody reports false.
		/// </summary>
		SciCodeBlock SciRoutine.Body {
			get {
				return null;
			}

			set {
			}
		}
			
		bool SciRoutine.CanSetBody (SciCodeBlock block) {
			return false;
		}

		#region SciFunction delegation

		private SciFunction AsSciFunction  {
			get { return this; }
		}

		/// <summary>
		/// The lowercase members serve the com.elrevia interfaces. They only cast between the two
		/// type families and forward to the explicit members above.
		/// </summary>
		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciFunction.getReturnType() {
			return (com.elrevia.tg.sci.SciType) AsSciFunction.ReturnType;
		}

		void com.elrevia.tg.sci.SciFunction.setReturnType(com.elrevia.tg.sci.SciType type) {
			AsSciFunction.ReturnType = (SciType) type;
		}

		bool com.elrevia.tg.sci.SciFunction.canSetReturnType(com.elrevia.tg.sci.SciType type) {
			return AsSciFunction.CanSetReturnType((SciType) type);
		}

		com.elrevia.tg.sci.SciParameterList com.elrevia.tg.sci.SciFunction.getParameterList() {
			return (com.elrevia.tg.sci.SciParameterList) AsSciFunction.ParameterList;
		}

		com.elrevia.tg.sci.SciThrowList com.elrevia.tg.sci.SciFunction.getThrowList() {
			return null;
		}

		void com.elrevia.tg.sci.SciFunction.startMultiChange() {
			// no need to implement
		}

		void com.elrevia.tg.sci.SciFunction.finishMultiChange() {
			// no need to implement
		}

		/// <summary>
		/// Multi-change batching is not tracked, so this reports false and the start and finish
		/// calls do nothing.
		/// </summary>
		bool com.elrevia.tg.sci.SciFunction.isMultiChangeStarted() {
			return false;
		}

		bool com.elrevia.tg.sci.SciFunction.isStateCorrect() {
			return AsSciFunction.StateCorrect;
		}

		#endregion

		#region SciRoutine delegation

		com.elrevia.tg.sci.SciCodeBlock com.elrevia.tg.sci.SciRoutine.getBody() {
			return (com.elrevia.tg.sci.SciCodeBlock) ((SciRoutine) AsSciFunction).Body;
		}

		void com.elrevia.tg.sci.SciRoutine.setBody(com.elrevia.tg.sci.SciCodeBlock body) {
			((SciRoutine) AsSciFunction).Body = (SciCodeBlock) body;
		}

		bool com.elrevia.tg.sci.SciRoutine.canSetBody(com.elrevia.tg.sci.SciCodeBlock body) {
			return ((SciRoutine) AsSciFunction).CanSetBody((SciCodeBlock) body);
		}

		#endregion
	}
}
