/*
 * Walks a resolved OCL semantic tree and records which spots in the concrete expression text refer
 * to model elements. Each visit override descends into the node's children. The overrides for type
 * expressions, operation calls, property calls and variable references call assureLink when a node
 * has a source location and points at a ModelEntityHolder. assureLink asks the concrete expression
 * to place a keyword marker there and, when one comes back, appends a ModelLinkImpl to the shared
 * links list. getModelLinks returns that list, so it holds entries only after a tree has been
 * visited with this object.
 */
namespace com.tormera.modules.impl.ocl.model.serialization
{
	using uk.ac.kent.cs.ocl20.semantics;
	using uk.ac.kent.cs.ocl20.semantics.bridge;
	using uk.ac.kent.cs.ocl20.semantics.model.contexts;
	using uk.ac.kent.cs.ocl20.semantics.model.expressions;
	using uk.ac.kent.cs.ocl20.semantics.model.types;
	using com.tormera.modules.impl.ocl.cs;
	using java_cup.runtime;
	[com.ms.vjsharp.cor.JavaInterfaces("1;uk/ac/kent/cs/ocl20/semantics/SemanticsVisitor;")]
	public class ConstraintsSerializer:VisitorAdapter,SemanticsVisitor
	{
		/// <summary>
		/// Gets one ModelLinkImpl for each assureLink call that returns true, in visiting order.
		/// Nothing here filters duplicates.
		/// </summary>
		private System.Collections.ArrayList links;
		/// <summary>
		/// Concrete-syntax expression whose addKeyword turns a name and location into a marker. The
		/// marker's absolute start becomes the link's offset.
		/// </summary>
		private OclExpressionCS expressionCS;
		public ConstraintsSerializer(OclExpressionCS expression)
		{
			links = new System.Collections.ArrayList();
			expressionCS = expression;
		}
		/// <summary>
		/// Returns the live list rather than a copy, so later visits keep adding to what a caller
		/// already holds.
		/// </summary>
		public virtual System.Collections.ICollection getModelLinks()
		{
			return links;
		}
		/// <summary>
		/// Visits every constraint of the declaration before the adapter handles the declaration
		/// itself.
		/// </summary>
		public override object visit(ContextDeclaration host,object data)
		{
			// context decl
			visit((java.util.Collection) host.getConstraint(),data);
			return base.visit(host,data);
		}
		public override object visit(ClassifierContextDecl host,object data)
		{
			// The three context kinds are cast up so they share the ContextDeclaration overload.
			// Without the cast, overload resolution would pick this same method and recurse.
			return visit((uk.ac.kent.cs.ocl20.semantics.model.contexts.ContextDeclaration) host,data);
		}
		public override object visit(OperationContextDecl host,object data)
		{
			return visit((uk.ac.kent.cs.ocl20.semantics.model.contexts.ContextDeclaration) host,data);
		}
		public override object visit(PropertyContextDecl host,object data)
		{
			return visit((uk.ac.kent.cs.ocl20.semantics.model.contexts.ContextDeclaration) host,data);
		}
		public override object visit(Constraint host,object data)
		{
			// A constraint may carry a body, a defined property, a defined operation or any mix of
			// them. Each part that is present is visited, in that order.
			if (host.getBodyExpression() != null)
			{
				host.getBodyExpression().accept(this,data);
			}
			if (host.getDefProperty() != null)
			{
				host.getDefProperty().accept(this,data);
			}
			if (host.getDefOperation() != null)
			{
				host.getDefOperation().accept(this,data);
			}
			return base.visit(host,data);
		}
		public override object visit(TypeExp host,object data)
		{
			if (host.getLiteralType() != null)
			{
				host.getLiteralType().accept(this,data);
			}
			if (host.getSubTypeExp() != null)
			{
				host.getSubTypeExp().accept(this,data);
			}
			// Only a type that has a source position and wraps a model entity can produce a link.
			// The full name, built by Namespace with :: separators, is tried first, using the
			// holder's own reference type as the link kind.
			if (host.getLocation() != null && host.getType() is ModelEntityHolder)
			{
				System.String name = ((Namespace) host.getType()).getFullName("::");
				// If the qualified name gets no marker, the simple name is retried as a BY_NAME
				// link to the same owned element. If that element is null, both attempts return
				// false.
				if (!assureLink(name,host.getLocation(),(ModelEntityHolder) host.getType()))
				{
					// try name
					name = ((ModelElement) host.getType()).getName();
					assureLink(name,host.getLocation(),((ModelEntityHolder) host.getType()).getOwnedElement(),ModelLink.Constants.BY_NAME);
				}
			}
			return base.visit(host,data);
		}
		public override object visit(OperationCallExp host,object data)
		{
			if (host.getSource() != null)
			{
				host.getSource().accept(this,data);
			}
			visit((java.util.Collection) host.getArguments(),data);
			// Source and arguments are visited before the call itself, so their links enter the
			// list ahead of the operation's own link.
			if (host.getLocation() != null && host.getReferredOperation() is ModelEntityHolder)
			{
				assureLink(((ModelElement) host.getReferredOperation()).getName(),host.getLocation(),(ModelEntityHolder) host.getReferredOperation());
			}
			return base.visit(host,data);
		}
		public override object visit(PropertyCallExp host,object data)
		{
			if (host.getSource() != null)
			{
				host.getSource().accept(this,data);
			}
			// Without a location or a model-backed property there is nothing to link. This return
			// also skips the adapter's own visit of the node.
			if (host.getLocation() == null || !(host.getReferredProperty() is ModelEntityHolder))
			{
				return null;
			}
			Property referredProperty = host.getReferredProperty();
			ModelEntityHolder referredPropertyEntityHolder = (ModelEntityHolder)referredProperty;
			// The simple property name is tried first, with the holder's reference type. Only if
			// that gets no marker and an owned element exists is the OCL fully qualified name from
			// Util retried as a BY_FQ_NAME link.
			if (!assureLink(((ModelElement) referredProperty).getName(),host.getLocation(),referredPropertyEntityHolder) && referredPropertyEntityHolder.getOwnedElement() != null)
			{
				assureLink(Util.getOCLNameFQName(referredPropertyEntityHolder.getOwnedElement()),host.getLocation(),referredPropertyEntityHolder.getOwnedElement(),ModelLink.Constants.BY_FQ_NAME);
			}
			return base.visit(host,data);
		}
		/// <summary>
		/// The link targets the holder's owned element and takes its kind from the holder's
		/// reference type.
		/// </summary>
		private bool assureLink(System.String name,Symbol location,ModelEntityHolder entityHolder)
		{
			return assureLink(name,location,entityHolder.getOwnedElement(),entityHolder.getReferenceType());
		}
		/// <summary>
		/// Returns true only when a link was recorded. A null model element returns false before
		/// addKeyword runs, so the concrete expression gets no marker.
		/// </summary>
		private bool assureLink(System.String name,Symbol location,Elrevia.Together.OpenAPI3.Model.Elements.Entity modelElement,ModelLink.Type linkType)
		{
			if (modelElement == null)
			{
				return false;
			}
			// A null marker means addKeyword placed no keyword for this name at this location, so
			// nothing is recorded.
			OclExpressionMarker atIndex = expressionCS.addKeyword(name,location);
			if (atIndex != null)
			{
				// The link keeps the marker's absolute start offset and the name, not the parser
				// Symbol.
				links.Add(new ModelLinkImpl(modelElement,linkType,atIndex.getAbsoluteStart(),name));
				// Diagnostic trace only. The position printed is the Symbol's left value plus one,
				// then its right value.
				Elrevia.Together.InternalAPI.Diagnostics.DebugMonitor.Trace(this,"OCL",new java.lang.StringBuffer().append("Link recognized from: ").append(name).append(" at ").append(location.left + 1).append(":").append(location.right).ToString());
				return true;
			}
			return false;
		}
		/// <summary>
		/// The collection type overrides only descend into the element type and add no links
		/// themselves.
		/// </summary>
		public override object visit(BagType host,object data)
		{
			// CollectionType's method
			if (host.getElementType() != null)
			{
				host.getElementType().accept(this,data);
			}
			return base.visit(host,data);
		}
		public override object visit(CallAction host,object data)
		{
			if (host.getOperation() != null)
			{
				host.getOperation().accept(this,data);
			}
			return base.visit(host,data);
		}
		public override object visit(CallExp host,object data)
		{
			if (host.getSource() != null)
			{
				host.getSource().accept(this,data);
			}
			return base.visit(host,data);
		}
		public override object visit(CollectionItem host,object data)
		{
			if (host.getItem() != null)
			{
				host.getItem().accept(this,data);
			}
			return base.visit(host,data);
		}
		public override object visit(CollectionLiteralExp host,object data)
		{
			// Kind and parts are each visited when present. The parts list goes through the
			// private collection helper.
			if (host.getKind() != null)
			{
				host.getKind().accept(this,data);
			}
			if (host.getParts() != null)
			{
				visit((java.util.Collection) host.getParts(),data);
			}
			return base.visit(host,data);
		}
		public override object visit(CollectionLiteralPart host,object data)
		{
			if (host.getType() != null)
			{
				host.getType().accept(this,data);
			}
			if (host.getCollectionLiteralExp() != null)
			{
				host.getCollectionLiteralExp().accept(this,data);
			}
			return base.visit(host,data);
		}
		public override object visit(CollectionRange host,object data)
		{
			if (host.getFirst() != null)
			{
				host.getFirst().accept(this,data);
			}
			if (host.getLast() != null)
			{
				host.getLast().accept(this,data);
			}
			return base.visit(host,data);
		}
		public override object visit(CollectionType host,object data)
		{
			if (host.getElementType() != null)
			{
				// Unlike the subtype overrides, this one calls visit directly with the element
				// type rather than going through accept.
				visit(host.getElementType(),data);
			}
			return base.visit(host,data);
		}
		public override object visit(Enumeration_ host,object data)
		{
			if (host.getLiteral() != null)
			{
				visit((java.util.Collection) host.getLiteral(),data);
			}
			return base.visit(host,data);
		}
		public override object visit(EnumLiteral host,object data)
		{
			if (host.getEnumeration() != null)
			{
				host.getEnumeration().accept(this,data);
			}
			return base.visit(host,data);
		}
		public override object visit(EnumLiteralExp host,object data)
		{
			if (host.getReferredEnumLiteral() != null)
			{
				host.getReferredEnumLiteral().accept(this,data);
			}
			return base.visit(host,data);
		}
		public override object visit(IfExp host,object data)
		{
			if (host.getCondition() != null)
			{
				host.getCondition().accept(this,data);
			}
			if (host.getThenExpression() != null)
			{
				host.getThenExpression().accept(this,data);
			}
			if (host.getElseExpression() != null)
			{
				host.getElseExpression().accept(this,data);
			}
			return base.visit(host,data);
		}
		public override object visit(IterateExp host,object data)
		{
			if (host.getResult() != null)
			{
				host.getResult().accept(this,data);
			}
			// The result variable is visited first. The body, source and iterators are then
			// handled by the LoopExp overload, which IteratorExp shares.
			visit((LoopExp) host,data);
			return base.visit(host,data);
		}
		public override object visit(IteratorExp host,object data)
		{
			// The cast sends the call to the shared loop overload instead of back to this method.
			return visit((LoopExp) host,data);
		}
		public override object visit(LetExp host,object data)
		{
			if (host.getVariable() != null)
			{
				host.getVariable().accept(this,data);
			}
			if (host.getIn() != null)
			{
				host.getIn().accept(this,data);
			}
			return base.visit(host,data);
		}
		public override object visit(LoopExp host,object data)
		{
			// The body is visited before the source and iterators, so links from the body enter
			// the list first.
			if (host.getBody() != null)
			{
				host.getBody().accept(this,data);
			}
			if (host.getSource() != null)
			{
				host.getSource().accept(this,data);
			}
			if (host.getIterators() != null)
			{
				visit((java.util.Collection) host.getIterators(),data);
			}
			return base.visit(host,data);
		}
		public override object visit(ModelPropertyCallExp host,object data)
		{
			if (host.getSource() != null)
			{
				host.getSource().accept(this,data);
			}
			return base.visit(host,data);
		}
		public override object visit(OclMessageArg host,object data)
		{
			if (host.getUnspecified() != null)
			{
				host.getUnspecified().accept(this,data);
			}
			if (host.getExpression() != null)
			{
				host.getExpression().accept(this,data);
			}
			return base.visit(host,data);
		}
		public override object visit(OclMessageExp host,object data)
		{
			if (host.getTarget() != null)
			{
				host.getTarget().accept(this,data);
			}
			if (host.getArguments() != null)
			{
				visit((java.util.Collection) host.getArguments(),data);
			}
			if (host.getOperationCallExp() != null)
			{
				host.getOperationCallExp().accept(this,data);
			}
			return base.visit(host,data);
		}
		public override object visit(Operation host,object data)
		{
			if (host.getReturnTypeExp() != null)
			{
				host.getReturnTypeExp().accept(this,data);
			}
			if (host.getParameterTypes() != null)
			{
				visit((java.util.Collection) host.getParameterTypes(),data);
			}
			return base.visit(host,data);
		}
		public override object visit(OrderedSetType host,object data)
		{
			// CollectionType's method
			if (host.getElementType() != null)
			{
				host.getElementType().accept(this,data);
			}
			return base.visit(host,data);
		}
		public override object visit(Property host,object data)
		{
			if (host.getType() != null)
			{
				host.getType().accept(this,data);
			}
			return base.visit(host,data);
		}
		public override object visit(SequenceType host,object data)
		{
			// CollectionType's method
			if (host.getElementType() != null)
			{
				host.getElementType().accept(this,data);
			}
			return base.visit(host,data);
		}
		public override object visit(SetType host,object data)
		{
			// CollectionType's method
			host.getElementType().accept(this,data);
			return base.visit(host,data);
		}
		public override object visit(TupleLiteralExp host,object data)
		{
			if (host.getTuplePart() != null)
			{
				visit((java.util.Collection) host.getTuplePart(),data);
			}
			return base.visit(host,data);
		}
		public override object visit(TupleType host,object data)
		{
			if (host.getPartType() != null)
			{
				visit((java.util.Collection) host.getPartType(),data);
			}
			return base.visit(host,data);
		}
		public override object visit(VariableDeclaration host,object data)
		{
			// Visits the type expression and then the initializer. A let variable and a
			// non-parameter variable reference reach their links through here.
			if (host.getTypeExp() != null)
			{
				host.getTypeExp().accept(this,data);
			}
			if (host.getInitExpression() != null)
			{
				host.getInitExpression().accept(this,data);
			}
			return base.visit(host,data);
		}
		/// <summary>
		/// Overloads that hold child lists use this helper. Null entries are skipped, and every
		/// other entry is cast to SemanticsVisitable, which throws if it is not one.
		/// </summary>
		private void  visit(java.util.Collection nodes,System.Object data)
		{
			java.util.Iterator iterator = nodes.iterator();
			while (iterator.hasNext())
			{
				SemanticsVisitable node = (SemanticsVisitable) iterator.next();
				if (node != null)
				{
					node.accept(this,data);
				}
			}
		}
		public override object visit(VariableExp host,object data)
		{
			if (host.getLocation() != null && host.getReferredVariable() != null)
			{
				// A reference to an operation parameter links to the owning operation's model
				// element, using the parameter's name and the BY_PARAMETER kind. The link
				// therefore points at the operation, not the parameter. Nothing is linked when the
				// operation is not a ModelEntityHolder.
				if (host.getReferredVariable() is OperationParameterDeclaration)
				{
					OperationParameterDeclaration opd = (OperationParameterDeclaration) host.getReferredVariable();
					Operation op = opd.getOperation();
					if (op is ModelEntityHolder)
					{
						assureLink(((VariableDeclaration) opd).getName(),host.getLocation(),((ModelEntityHolder) op).getOwnedElement(),ModelLink.Constants.BY_PARAMETER);
					}
				}
				else
				{
					// Any other variable is visited as its declaration, whose type expression can
					// produce a type link.
					host.getReferredVariable().accept(this,data);
				}
			}
			return base.visit(host,data);
		}
		public override object visit(DefPropertyExp host,object data)
		{
			// Only the type expression of a defined property is visited.
			host.getTypeExpression().accept(this,data);
			return base.visit(host,data);
		}
	}
}
