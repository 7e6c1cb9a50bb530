/*
 * Models a method, constructor or destructor declared in source, with a return type object,
 * ordinary parameters and generic parameters. The constructor creates the return type according to
 * Kind. AdjustNode brings the type, parameters and generic parameters back in line with a syntax
 * node. GetSignature builds a key from the name, the generic parameter count and the parameter
 * signature. Template and function requests are answered through explicit members, and the
 * lowercase com.elrevia members cast and forward to them. Setting a body clears a static shared
 * body cache before the subclass stores the new body.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Elrevia.SCI;
using Elrevia.SCI.Ext;
using Elrevia.SCI.Impl.Common.Instantiations;
using System.Text;
using System.Xml.Serialization;

namespace Elrevia.SCI.Impl.Common.Source {
	
	[Serializable]
	public abstract class SourceMethod: SourceMember, GenericParametersHolder, ParametersHolder, SciTemplateEx, SciMethod, com.elrevia.tg.sci.SciFunction, com.elrevia.tg.sci.SciRoutine, com.elrevia.tg.sci.SciTemplate, com.elrevia.tg.sci.SciTemplateEx {

		/// <summary>
		/// Holds the parameter objects in declaration order. AdjustNode either reuses them or
		/// recreates them.
		/// </summary>
		public readonly Parameters parameters= new Parameters();
		/// <summary>
		/// Holds the generic parameters. AdjustNode drops and refills them on every call.
		/// </summary>
		public readonly GenericParameters genericParameters= new GenericParameters();
		/// <summary>
		/// Created once in the constructor by CreateReturnType and never replaced; setters only
		/// change its text or data.
		/// </summary>
		protected readonly SourceAbstractType type;		
		
		/// <summary>
		/// CreateReturnType is virtual and reads Kind. An override runs before the derived class's
		/// constructor body, so it must not depend on fields that body sets.
		/// </summary>
		public SourceMethod (SciElementKind kind, SourceFile file, SourceObject owner) : base (kind, file, owner) {
			type = CreateReturnType();
		}


		/// <summary>
		/// Order of steps: the base adjustment, then the return type's node, then the parameters,
		/// then the generic parameters. Parameters are matched by position when the counts agree;
		/// otherwise they are dropped and recreated through the element factory. Generic parameter
		/// objects are never reused.
		/// </summary>
		public override void AdjustNode (INode n) {
			base.AdjustNode (n);
			INode typeNode= file.Helper.Characteristics.GetTypeNode(n);
			type.AdjustNode(typeNode);
			IEnumerable paramNodes= file.Helper.ChildPerformer.Parameters(n);
			if (AlgUtil.Count(paramNodes)==parameters.Count) {
				IEnumerator paramNodesEnum= paramNodes.GetEnumerator();
				foreach(SourceParameter parameter in parameters) {
					paramNodesEnum.MoveNext();
					parameter.AdjustNode((INode)paramNodesEnum.Current);
				}
			} else {
				parameters.DropChilds();
				// Parameters(n) is enumerated a second time here, to build each parameter with the
				// element factory.
				foreach(INode param in file.Helper.ChildPerformer.Parameters(n)) {
					SourceParameter p1= file.Helper.IElementFactory.CreateParameter(param, file, this);
					parameters.Add(p1);
				}
			}
			genericParameters.DropChilds();
			new Filler().FillGenericParameters(this, genericParameters, n, file);
		}

		/// <summary>
		/// Copies the return type's data into the type object the clone already created in its own
		/// constructor. The base copy follows.
		/// </summary>
		public override void CloneTo (SourceObject obj) {
			SourceMethod clonedMethod= (SourceMethod)obj;
			clonedMethod.type.AdjustData(this.type);
			base.CloneTo (obj);
		}

		protected internal abstract string TemplateParametersText {
			get; set;
		}

		/// <summary>
		/// The base version returns null, so the constraints list rejects any text unless a
		/// subclass parses it.
		/// </summary>
		protected internal virtual INode ParseTemplateParametersConstraintsText(string value)
		{
			return null;
		}

		protected internal virtual void SetConstraintsText(string value) {
			throw new Exception("The method or operation is not implemented.");
		}

		protected internal abstract IEnumerable ParseTemplateParametersText(string value);

		protected internal abstract IEnumerable<SciTemplateParameterConstraint> GetConstraints();

		public abstract SciCodeBlock GetBody();

		protected abstract void SetBody(SciCodeBlock newBody);

		/// <summary>
		/// Passes constraints-list operations on to the owning method. Text counts as settable only
		/// when it parses to a non-null node.
		/// </summary>
		class TemplateParametersConstraintsList : AbstractTemplateParametersConstraintsList {
			readonly SourceMethod method;

			internal TemplateParametersConstraintsList(SourceMethod c) {
				method = c;
			}

			protected override bool CanSetText(string value) {
				return method.ParseTemplateParametersConstraintsText(value) != null;
			}

			protected override void SetText(string value) {
				method.SetConstraintsText(value);
			}

			protected override IEnumerable Constraints {
				get {
					return method.GetConstraints();
				}
			}
		}
		
		/// <summary>
		/// Creates an instantiation of this method from the given type arguments. The owner
		/// argument is not used.
		/// </summary>
		SciTemplateInstantiation SciTemplateEx.getInstantiation(SciElement owner, IEnumerable<SciType> parameters)
		{
			return new MethodInstantiation(this, parameters);
		}

		/// <summary>
		/// Each element is wrapped as a TypeOnRE, then the instantiation is built, then each
		/// wrapper's owner is set to it. Two passes are needed because the instantiation must exist
		/// before the wrappers can point back to it.
		/// </summary>
		SciTemplateInstantiation SciTemplateEx.getInstantiation(SciElement owner, IEnumerable<SciElement> elements)
		{
			ArrayList parameters = new ArrayList();
			foreach (SciElement element in elements)
			{
				TypeOnRE param = new TypeOnRE(element);
				parameters.Add(param);
			}

			MethodInstantiation methodInstantioation = new MethodInstantiation(this, parameters);
			foreach (TypeOnRE param in parameters)
				param.SetOwner(methodInstantioation);

			return methodInstantioation;
		}

		/// <summary>
		/// A method Foo with two generic parameters and parameter signature S gives
		/// Foo&lt;2&gt;(S). A static constructor C with signature S gives C(S)static, which keeps
		/// it apart from an instance constructor with the same parameters. Only the generic count
		/// is included, not the generic parameter names.
		/// </summary>
		protected sealed override string GetSignature() {
			StringBuilder result = new StringBuilder();
			result.Append(GetName());
			if (genericParameters.Count != 0) {
				result.Append('<');
				result.Append(genericParameters.Count);
				result.Append('>');
			}
			result.Append('(');
			result.Append(ParameterList.GetParametersSignature());
			result.Append(')');
			if (Kind == SciElementKind.Constructor &&
					HaveProperty(modifiers, SciProperty.Static))
				result.Append("static");
			return result.ToString();		
		}

		GenericParameters GenericParametersHolder.GetGenericParameters() {
			return genericParameters;
		}

		Parameters ParametersHolder.GetParameters() {
			return parameters;
		}

		/// <summary>
		/// Builds a new wrapper on each call, so it always reads the current parameters.
		/// </summary>
		protected virtual SourceParameterList ParameterList {
			get {
				return new SourceParameterList(this);
			}
		}

		protected class SourceParameterList : SourceAbstractParameterList {
			private readonly SourceMethod method;

			public SourceParameterList(SourceMethod method) {
				this.method = method;
			}

			protected override Parameters Parameters {
				get { return method.parameters; }
			}

			protected override SourceFile File {
				get { return method.file; }
			}

			protected override SourceElement Owner {
				get { return method; }
			}

			protected override bool SignatureComparisionNeeded() {
				return true;
			}

			/// <summary>
			/// Builds the parenthesised form that GetSignature also uses, but without the generic
			/// count or the static suffix.
			/// </summary>
			protected override string CompliteSig(string parametersSignature) {
				return Owner.GetName() + "(" + parametersSignature + ")";
			}
		}

		/// <summary>
		/// The return type is visited only when it is not void and this is not a constructor.
		/// Parameter types come next. The body is fetched only when more than declarations are
		/// wanted, and it is visited only if the subclass returns one.
		/// </summary>
		protected internal override void Visit (SciReferenceVisitor visitor, bool inDeclarationsOnly) {
			base.Visit (visitor, inDeclarationsOnly);
			if (!((SciType)type).isVoid() && this.Kind != SciElementKind.Constructor)
				type.VisitReferences(visitor, inDeclarationsOnly);
			foreach(SourceParameter parameter in parameters)
				parameter.Type.VisitReferences(visitor, inDeclarationsOnly);
			if (!inDeclarationsOnly) {
				SciCodeBlock body= GetBody();
				if (body != null)
					body.VisitReferences(visitor);
			}
		}

		/// <summary>
		/// At ALL_CHILDREN level, the return type span is tested first and then each parameter,
		/// with both ends included. Without a match, or at any other level, the method itself is
		/// returned, not the base result.
		/// </summary>
		public override SciObject ObjectAtPosition(SciObjectAtPositionLevel level, int offset) {
			if (level == SciObjectAtPositionLevel.ALL_CHILDREN) {
				SciTextPositions typePos= type.GetPositions();
				if (typePos.StartOffset<=offset && typePos.EndOffset>=offset)
					return type;
				foreach(SourceObject p in parameters) {
					SciTextPositions parPos= p.GetPositions();
					if (parPos.StartOffset<=offset && parPos.EndOffset>=offset)
						return p.ObjectAtPosition(level, offset);
				}
			}
			return this;
		}

		/// <summary>
		/// Constructors and destructors get their own return type classes; every other kind gets a
		/// plain SourceAbstractType.
		/// </summary>
		protected virtual SourceAbstractType CreateReturnType() {
			switch(Kind) {
				case SciElementKind.Constructor:
					return new ConstructorType(file, this);
				case SciElementKind.Destructor:
					return new DestructorType(file, this);
				default:
					return new SourceAbstractType(file, this);
			}
		}

		/// <summary>
		/// Rejects a null body and any method whose containing class is an interface. The Body
		/// setter applies this check.
		/// </summary>
		private bool CanSetBody(SciCodeBlock newBody) {
			if (newBody == null ||
					(this.GetContainingClass()).Kind == SciElementKind.Interface)
				return false;
			return true;
		}

		/// <summary>
		/// Always reports a non-specialised template.
		/// </summary>
		SciTemplateKind SciTemplate.TemplateKind {
			get {
				return SciTemplateKind.NONSPECIALIZED_TEMPLATE;
			}
		}

		/// <summary>
		/// Builds a new adapter on each call, backed by genericParameters and
		/// TemplateParametersText.
		/// </summary>
		SciTemplateNonSpecializedParameterList SciTemplate.TemplateParameterList {
			get {
				return new GenericParameterList(this);
			}
		}

		/// <summary>
		/// Builds a new constraints adapter on each call.
		/// </summary>
		SciTemplateParameterConstraintsList SciTemplate.Constraints {
			get {
				return new TemplateParametersConstraintsList(this);
			}
		}

		private class GenericParameterList : SourceAbstractGenericParameterList {
			private SourceMethod sourceMethod;
			internal GenericParameterList(SourceMethod sm) {
				sourceMethod = sm;
			}

			protected override string GetText() {
				return sourceMethod.TemplateParametersText;
			}

			protected override void SetText (string value) {
				sourceMethod.TemplateParametersText = value;
			}

			/// <summary>
			/// Accepts the text exactly when ParseTemplateParametersText returns something other
			/// than null.
			/// </summary>
			protected override bool CanSetText (string text) {
				if (sourceMethod.ParseTemplateParametersText(text) == null)
					return false;
				else 
					return true;
			}

			protected override IEnumerable Parameters {
				get { return sourceMethod.genericParameters; }
			}
		}

		bool SciFunction.StateCorrect {
			get { return true; }
		}

		/// <summary>
		/// The setter converts the given type to this file's language form within ContainingScope
		/// and writes it as text into the existing type object.
		/// </summary>
		SciType SciFunction.ReturnType {
			get {
				return type;
			}
			set {
				((SciType)type).SetText(SciModelAccess.Model.GetLanguageHelper(file.Language).ConvertToLanguageForm(value, ContainingScope));
			}
		}

		SciParameterList SciFunction.ParameterList {
			get {
				return ParameterList;
			}
		}

		bool SciFunction.CanSetReturnType (SciType value) {
			return true;
		}

		/// <summary>
		/// The setter clears the whole shared cache first, even when CanSetBody then rejects the
		/// new body.
		/// </summary>
		SciCodeBlock SciRoutine.Body {
			get {
				return GetBody();
			}
			set {
				CacheCleanup();

				if (CanSetBody(value))
					SetBody(value);
			}
		}
			
		/// <summary>
		/// This check looks only at ReadOnly. The setter separately applies the private CanSetBody
		/// rule for null bodies and interfaces.
		/// </summary>
		bool SciRoutine.CanSetBody (SciCodeBlock block) {
			if (this.ReadOnly)
				return false;
			return true;
		}

		#region SciFunction delegation

		private SciFunction AsSciFunction  {
			get { return this; }
		}

		private SciTemplate AsSciTemplate  {
			get { return this; }
		}

		private SciTemplateEx AsSciTemplateEx {
			get { return this; }
		}

		/// <summary>
		/// Converts the array element by element and calls the IEnumerable overload, which an array
		/// satisfies.
		/// </summary>
		com.elrevia.tg.sci.SciTemplateInstantiation com.elrevia.tg.sci.SciTemplateEx.getInstantiation
				(com.elrevia.tg.sci.SciElement owner, com.elrevia.tg.sci.SciElement[] parameters) 
		{
			return (com.elrevia.tg.sci.SciTemplateInstantiation) 
					AsSciTemplateEx.getInstantiation((SciElement) owner, 
					Array.ConvertAll<com.elrevia.tg.sci.SciElement, SciElement>(parameters,
					delegate(com.elrevia.tg.sci.SciElement el) {return (SciElement) el;}));
		}

		com.elrevia.tg.sci.SciTemplateInstantiation com.elrevia.tg.sci.SciTemplateEx.getInstantiation
				(com.elrevia.tg.sci.SciElement owner, com.elrevia.tg.sci.SciType[] parameters) {
			return (com.elrevia.tg.sci.SciTemplateInstantiation) 
					AsSciTemplateEx.getInstantiation((SciElement) owner, 
					Array.ConvertAll<com.elrevia.tg.sci.SciType, SciType>(parameters,
					delegate(com.elrevia.tg.sci.SciType type) {return (SciType) type;}));
		}

		/// <summary>
		/// Returns the enum's numeric value as an int.
		/// </summary>
		int com.elrevia.tg.sci.SciTemplate.getTemplateKind() {
			return (int) AsSciTemplate.TemplateKind;
		}

		com.elrevia.tg.sci.SciTemplateParameterList com.elrevia.tg.sci.SciTemplate.getTemplateParameterList() {
			return (com.elrevia.tg.sci.SciTemplateParameterList) AsSciTemplate.TemplateParameterList;
		}

		com.elrevia.tg.sci.SciTemplateConstraintsList com.elrevia.tg.sci.SciTemplate.getConstraintsList() {
			return (com.elrevia.tg.sci.SciTemplateConstraintsList) AsSciTemplate.Constraints;
		}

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
		
		#region Body Cache

		/// <summary>
		/// One table is shared by all SourceMethod instances and keyed by method object. It stays
		/// null until setBodiesCacheInstance is called, and while it is null every helper below
		/// does nothing.
		/// </summary>
		static Hashtable bodiesCache;

		public static void setBodiesCacheInstance(Hashtable table) {
			bodiesCache = table;
		}

		/// <summary>
		/// Removes the entries for all methods, not only the one being changed.
		/// </summary>
		static void CacheCleanup() {
			if (bodiesCache != null)
				bodiesCache.Clear();
		}

		/// <summary>
		/// Returns null when there is no cache, no entry, or a stored value that is not a
		/// SciCodeBlock.
		/// </summary>
		static SciCodeBlock CheckBodiesCache(SourceMethod method) {
			if (bodiesCache == null)
				return null;
			SciCodeBlock value = bodiesCache[method] as SciCodeBlock;
			return value;
		}

		/// <summary>
		/// The first block stored for a method is kept; a later block for the same method is not
		/// added. Exceptions from Add are caught and ignored.
		/// </summary>
		static void AddBodyToCache(SourceMethod method, SciCodeBlock block) {
			if (bodiesCache == null)
				return;
			try {
				if (!bodiesCache.Contains(method))
					bodiesCache.Add(method, block);
			} catch(Exception) {
				// throws exception while new methods is created
			}
		}
		#endregion

	}
}
