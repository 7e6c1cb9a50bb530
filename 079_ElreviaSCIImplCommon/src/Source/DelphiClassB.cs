/*
 * Provides the shared base for class-like source elements: it keeps the class's children in a
 * lazily filled collection and serves them, filtered by kind, as members, fields, methods, nested
 * classes and declared elements. The children are filled from the file's node tree by doFill,
 * which runs inside a file updater scope. Containment questions such as the enclosing namespace or
 * class are answered by walking the Owner chain. Each query on the .NET Sci interfaces is mirrored
 * by a method on the com.elrevia.tg.sci interfaces, which wraps the .NET result in an enumeration
 * adapter or casts it and forwards to the explicit .NET implementation. Inheritance lists are
 * always empty, inert InheritanceLisr objects.
 */
namespace Elrevia.SCI.Impl.Common.Source
{
	/// <summary>
	/// Abstract because Paste and CanPaste, along with the SourceElement hooks, must be supplied by
	/// a subclass. The same object serves both the .NET and the com.elrevia.tg.sci views of a
	/// class, scope and container.
	/// </summary>
	public abstract class DelphiClassB : SourceElement, ChildsHolder, Elrevia.SCI.SciClass, Elrevia.SCI.SciScope, Elrevia.SCI.SciContainer, com.elrevia.tg.sci.SciClass, com.elrevia.tg.sci.SciScope, com.elrevia.tg.sci.SciContainer
	{
		#region Constructor
		/// <summary>
		/// Every child view of the class (Members, Fields, Methods, Classes, DeclaredElements,
		/// Objects) is built from this one collection. Being readonly, it is assigned exactly once,
		/// in the constructor.
		/// </summary>
		public readonly Childs childs;
		protected DelphiClassB(Elrevia.SCI.SciElementKind kind, SourceFile file, SourceObject owner)
			: base(kind, file, owner)
		{
			// doFill is handed to LazyChilds as its fill callback, so the children are read from
			// the source node through that callback instead of being built here in the
			// constructor.
			childs = new LazyChilds(new LazyChilds.DoFill(this.doFill));
		}

		/// <summary>
		/// Fill callback for childs. It looks up this element's node through a file updater and
		/// lets Filler create the child objects from that node. The updater is disposed when
		/// filling ends, even if Filler throws.
		/// </summary>
		private void doFill()
		{
			using (IFileUpdater updater = file.GetUpdater())
			{
				INode node = updater.Get(this);
				new Filler().FiilClass(this, node, file);
			}
		}

		Childs ChildsHolder.GetChilds()
		{
			return childs;
		}

		/// <summary>
		/// Gives the clone a copy of every child, each created with CloneTo against the target file
		/// and with clone as the new owner, so the copied children attach to the copy and not to
		/// this class. Reading this.childs goes through the lazy collection.
		/// </summary>
		protected void CloneChildsTo(DelphiClassB clone, SourceFile file)
		{
			foreach (SourceObject o in this.childs)
				clone.childs.Add(o.CloneTo(file, clone));
		}

		#region Properties
		#region Elrevia.SCI.SciClass Members
		Elrevia.SCI.SciNamespace Elrevia.SCI.SciClass.ContainingNamespace
		{
			get 
			{
				// Starts from the direct owner, because the class itself is never a namespace
				// declaration.
				object parent = this.Owner;
				while(null == (parent as Elrevia.SCI.SciNamespaceDeclaration))
				{
					if (parent == null) // null when package declaration is omitted
						return null;
					// Each owner met before a namespace declaration must be a SourceObjectBase;
					// any other type makes this cast throw InvalidCastException.
					parent = ((SourceObjectBase)parent).Owner;
				}
				return ((Elrevia.SCI.SciNamespaceDeclaration)parent).Namespace;
			}
		}


		Elrevia.SCI.SciClass Elrevia.SCI.SciClass.ContainingClass
		{
			get 
			{
                // Looks only at the direct owner. A top-level class owned by a namespace
                // declaration, or owned by nothing, gets null.
                return Owner as Elrevia.SCI.SciClass;
			}
		}



		System.Collections.IEnumerable Elrevia.SCI.SciClass.Members
		{
			// Each of these views is a filter over the same childs collection using a Filters
			// predicate. For example, a class holding two fields and one method yields those two
			// children from Fields and that one from Methods.
			get{return AlgUtil.Filter<object>(this.childs,Filters.MEMBER);}
		}

		System.Collections.IEnumerable Elrevia.SCI.SciClass.Fields
		{
			get{return AlgUtil.Filter<object>(this.childs,Filters.FIELD);}
		}
		System.Collections.IEnumerable Elrevia.SCI.SciClass.Methods
		{
			get{return AlgUtil.Filter<object>(this.childs,Filters.METHOD);}
		}


		System.Collections.IEnumerable Elrevia.SCI.SciClass.Classes
		{
			get{return AlgUtil.Filter<object>(this.childs,Filters.CLASS);}
		}

		System.Collections.IEnumerable Elrevia.SCI.SciClass.Inheritances
		{
			get 
			{
				// Always the shared empty enumerable, so inheritances() on the Java-style side
				// also enumerates nothing.
				return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;
			}
		}

		Elrevia.SCI.SciInheritanceList Elrevia.SCI.SciClass.ImplementsList
		{
			// A new, empty InheritanceLisr is created on every read. Two reads therefore return
			// different objects, and text set through one of them is discarded.
			get{return new InheritanceLisr();}
		}


		Elrevia.SCI.SciInheritanceList Elrevia.SCI.SciClass.ExtendsList
		{
			get{return new InheritanceLisr();}
		}

		string Elrevia.SCI.SciClass.Namespace
		{
			// Walks up the owners to the enclosing SourceNamespaceDeclaration, so a nested class
			// reports the namespace of its outer class. Null when no declaration is found.
			get
			{
				object parent = this.Owner;
				while (!(parent is SourceNamespaceDeclaration))
				{
					// A null owner means the chain ran out before any SourceNamespaceDeclaration
					// was found.
					if (parent == null)
						return null;
					// As in ContainingNamespace, every intermediate owner has to be a
					// SourceObjectBase for this cast to succeed.
					parent = ((SourceObjectBase)parent).Owner;
				}
				return ((SourceNamespaceDeclaration)parent).GetNamespace().QualifiedName;
			}
		}

		bool Elrevia.SCI.SciClass.IsSingleParted
		{
			// Always true, so callers treat this class as a single declaration with no separate
			// parts.
			get{return true;}
		}

		System.Collections.Generic.List<Elrevia.SCI.SciClassPart> Elrevia.SCI.SciClass.Parts
		{
			get{throw new System.Exception("The method or operation is not implemented.");}
		}

		#endregion
		#region Elrevia.SCI.SciSCope Members

		System.Collections.IEnumerable Elrevia.SCI.SciScope.DeclaredElements
		{
			// Like Members, this is a filter over childs, here using the ELEMENT predicate.
			get{return AlgUtil.Filter<object>(this.childs,Filters.ELEMENT);}
		}

		bool Elrevia.SCI.SciScope.IsDeleted
		{
			get 
			{
				throw new System.Exception("The method or operation is not implemented.");
			}
		}
		#endregion
		#endregion
		#endregion
	
		#region Abstract Stuff
		
		#region From SourceElement
		protected override SourceElement CopyElement()
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override void resolveColision(Elrevia.SCI.SciScope container)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override string GuessNameAfterPaste(Elrevia.SCI.SciContainer container)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		protected override void doDelete()
		{
			throw new System.Exception("The method or operation is not implemented.");
		}
		#endregion

		#region From SourseObject
		public override SourceObject CloneTo(SourceFile file, SourceObject owner)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		/// <summary>
		/// Subclass hook that performs the insertion for both the .NET and the com.elrevia.tg.sci
		/// SciContainer.Paste, which reach it through the explicit implementations below.
		/// </summary>
		protected abstract Elrevia.SCI.SciObject Paste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before);

		/// <summary>
		/// Subclass hook deciding whether Paste would be accepted; both container interfaces
		/// forward to it.
		/// </summary>
		protected abstract bool CanPaste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before);

		public override Elrevia.SCI.SciObject ObjectAtPosition(Elrevia.SCI.SciObjectAtPositionLevel level, int offset)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}
		#endregion

		#region From SourceElement
		protected override bool doCanClearProperty(Elrevia.SCI.SciProperty p)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		protected override bool doCanSetProperty(Elrevia.SCI.SciProperty p)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		public override void doClearProperty(Elrevia.SCI.SciProperty p)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		protected override void doSetProperty(Elrevia.SCI.SciProperty p)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}
		#endregion


		#region Elrevia.SCI.SciScope Members

		void Elrevia.SCI.SciScope.VisitReferences(Elrevia.SCI.SciReferenceVisitor visitor)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		void Elrevia.SCI.SciScope.VisitReferences(Elrevia.SCI.SciReferenceVisitor vistior, Elrevia.SCI.SciElement referencedElement)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		void Elrevia.SCI.SciScope.VisitExpressions(Elrevia.SCI.SciExpressionVisitor visitor)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		void Elrevia.SCI.SciScope.VisitExpressions(Elrevia.SCI.SciExpressionVisitor visitor, int expressionKind)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		void Elrevia.SCI.SciScope.VisitStatements(Elrevia.SCI.SciStatementVisitor visitor)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}

		void Elrevia.SCI.SciScope.VisitStatements(Elrevia.SCI.SciStatementVisitor visitor, int statementKind)
		{
			throw new System.Exception("The method or operation is not implemented.");
		}
		#endregion

		#endregion 

		#region Elrevia.SCI.SciContainer Members

		System.Collections.IEnumerable Elrevia.SCI.SciContainer.Objects
		{
			// Returns the child collection itself rather than a filtered view, so every child
			// counts as a contained object.
			get{return this.childs;}
		}

		Elrevia.SCI.SciObject Elrevia.SCI.SciContainer.Paste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
		{
			return Paste(obj, anchor, before);
		}

		bool Elrevia.SCI.SciContainer.CanPaste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
		{
			return CanPaste(obj, anchor, before);
		}

		#endregion 


		#region jsci.SciClass

		/// <summary>
		/// Converts this to one interface type so that code inside the class can call the explicit
		/// .NET implementations, which a plain this reference cannot reach.
		/// </summary>
		Elrevia.SCI.SciScope AsSciScope { get { return this; } }
		Elrevia.SCI.SciContainer AsSciContainer { get { return this; } }
		Elrevia.SCI.SciClass AsSciClass { get { return this; } }

		com.elrevia.tg.sci.enums.SciInheritanceEnumeration com.elrevia.tg.sci.SciClass.inheritances()
		{
			// Each Java-style query wraps the matching .NET enumerable in an adapter. For example,
			// operations() adapts Methods, and attributes() adapts Fields.
			return new Elrevia.SCI.Impl.JSciEnum.SciInheritanceEnumerationAdapter(AsSciClass.Inheritances);
		}

		com.elrevia.tg.sci.SciNamespace com.elrevia.tg.sci.SciClass.getContainingNamespace()
		{
			// The cast requires the namespace object to implement both interfaces. A null result,
			// which occurs when no namespace declaration encloses the class, passes through the
			// cast unchanged.
			return (com.elrevia.tg.sci.SciNamespace)AsSciClass.ContainingNamespace;
		}

		com.elrevia.tg.sci.enums.SciAttributeEnumeration com.elrevia.tg.sci.SciClass.attributes()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciAttributeEnumerationAdapter(AsSciClass.Fields);
		}

		com.elrevia.tg.sci.SciInheritanceList com.elrevia.tg.sci.SciClass.getImplementsList()
		{
			return (com.elrevia.tg.sci.SciInheritanceList)AsSciClass.ImplementsList;
		}

		com.elrevia.tg.sci.SciInheritanceList com.elrevia.tg.sci.SciClass.getExtendsList()
		{
			return (com.elrevia.tg.sci.SciInheritanceList)AsSciClass.ExtendsList;
		}

		com.elrevia.tg.sci.SciClass com.elrevia.tg.sci.SciClass.getContainingClass()
		{
			return (com.elrevia.tg.sci.SciClass)AsSciClass.ContainingClass;
		}

		com.elrevia.tg.sci.enums.SciClassEnumeration com.elrevia.tg.sci.SciClass.innerClasses()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciClassEnumerationAdapter(AsSciClass.Classes);
		}

		com.elrevia.tg.sci.enums.SciOperationEnumeration com.elrevia.tg.sci.SciClass.operations()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciOperationEnumerationAdapter(AsSciClass.Methods);
		}

		com.elrevia.tg.sci.enums.SciMemberEnumeration com.elrevia.tg.sci.SciClass.members()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciMemberEnumerationAdapter(AsSciClass.Members);
		}

		bool com.elrevia.tg.sci.SciClass.isSingleParted()
		{
			return AsSciClass.IsSingleParted;
		}

		com.elrevia.tg.sci.enums.SciClassPartEnumeration com.elrevia.tg.sci.SciClass.getParts()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciClassPartEnumeration(AsSciClass.Parts);
		}
		#endregion

		#region jsci.SciScope
		bool com.elrevia.tg.sci.SciScope.isDeleted()
		{
			return AsSciScope.IsDeleted;
		}

		com.elrevia.tg.sci.enums.SciElementEnumeration com.elrevia.tg.sci.SciScope.declaredElements()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciElementEnumerationAdapter(AsSciScope.DeclaredElements);
		}


		void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor, com.elrevia.tg.sci.SciElement referencedElement)
		{
			System.Diagnostics.Debug.Assert(visitor != null);
			// The Java-style visitor is wrapped in a ReferenceVisitorProxy, and the proxy's .NET
			// visitor is handed on to the .NET VisitReferences. The Debug.Assert above is checked
			// only in debug builds.
			Elrevia.SCI.Impl.ReferenceVisitorProxy myVis = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);
			AsSciScope.VisitReferences(myVis.ReferenceVisitor,(Elrevia.SCI.SciElement)referencedElement);
		}

		void com.elrevia.tg.sci.SciScope.visitReferences(com.elrevia.tg.sci.visitor.SciReferenceVisitor visitor)
		{
			System.Diagnostics.Debug.Assert(visitor != null);
			Elrevia.SCI.Impl.ReferenceVisitorProxy myVis = new Elrevia.SCI.Impl.ReferenceVisitorProxy(visitor);
			AsSciScope.VisitReferences(myVis.ReferenceVisitor);		
		}

		void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor, int statementKind)
		{
		}

		void com.elrevia.tg.sci.SciScope.visitStatements(com.elrevia.tg.sci.visitor.SciStatementVisitor visitor)
		{
		}

		void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor, int expressionKind)
		{
		}

		void com.elrevia.tg.sci.SciScope.visitExpressions(com.elrevia.tg.sci.visitor.SciExpressionVisitor visitor)
		{
		}
		#endregion

		#region jsci.SciContainer
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			// The arguments are cast to the .NET object type and the result back to the Java-style
			// type, so all of them must implement both interfaces unless they are null.
			return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((Elrevia.SCI.SciObject) obj, (Elrevia.SCI.SciObject) anchor, before);
		}

		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return AsSciContainer.CanPaste((Elrevia.SCI.SciObject)obj, (Elrevia.SCI.SciObject)anchor, before);
		}

		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
		}
		#endregion

		#region inner class InheritanceLisr
		/// <summary>
		/// An inheritance list with nothing in it, implementing both interface families. It reports
		/// no inheritances and empty text, refuses text changes and pastes, and has no objects.
		/// </summary>
		private class InheritanceLisr : Elrevia.SCI.SciInheritanceList, Elrevia.SCI.SciContainer, com.elrevia.tg.sci.SciInheritanceList, com.elrevia.tg.sci.SciContainer
		{
			#region Elrevia.SCI.SciInheritanceList Members

			System.Collections.IEnumerable Elrevia.SCI.SciInheritanceList.Inheritences
			{
				get{return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;}
			}

			string Elrevia.SCI.SciInheritanceList.Text
			{
				get{return string.Empty;}
				// The assigned value is dropped, so Text still reads as empty afterwards.
				// CanSetText returning false tells callers to expect this.
				set{;}
			}

			bool Elrevia.SCI.SciInheritanceList.CanSetText(string text)
			{
				return false;
			}
			#endregion

			#region Elrevia.SCI.SciContainer Members

			System.Collections.IEnumerable Elrevia.SCI.SciContainer.Objects
			{
				get{return Elrevia.SCI.VS.StubEmptyEnumerable.GetInstance;}
			}

			Elrevia.SCI.SciObject Elrevia.SCI.SciContainer.Paste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
			{
				// Always null, matching CanPaste below, which always refuses.
				return null;
			}

			bool Elrevia.SCI.SciContainer.CanPaste(Elrevia.SCI.SciObject obj, Elrevia.SCI.SciObject anchor, bool before)
			{
				return false;
			}
			#endregion		
	
			#region jsci.SciInheritanceList
			Elrevia.SCI.SciInheritanceList AsSciInheritanceList { get { return this; } }
			Elrevia.SCI.SciContainer AsSciContainer { get { return this; } }

			com.elrevia.tg.sci.enums.SciInheritanceEnumeration com.elrevia.tg.sci.SciInheritanceList.inheritances()
			{
				return new Elrevia.SCI.Impl.JSciEnum.SciInheritanceEnumerationAdapter(AsSciInheritanceList.Inheritences);
			}

			string com.elrevia.tg.sci.SciInheritanceList.getText()
			{
				return AsSciInheritanceList.Text;
			}

			void com.elrevia.tg.sci.SciInheritanceList.setText(string text)
			{
				// Goes through the .NET Text setter, which ignores the value.
				AsSciInheritanceList.Text = text;
			}

			bool com.elrevia.tg.sci.SciInheritanceList.canSetText(string text)
			{
				return AsSciInheritanceList.CanSetText(text);
			}

			com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
			{
				return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((Elrevia.SCI.SciObject) obj, (Elrevia.SCI.SciObject) anchor, before);
			}

			bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
			{
				return AsSciContainer.CanPaste((Elrevia.SCI.SciObject)obj, (Elrevia.SCI.SciObject)anchor, before);
			}

			com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
			{
				return new Elrevia.SCI.Impl.JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
			}

			#endregion
		}
		#endregion

	}
}
