using com.ms.vjsharp.cor;
namespace com.elrevia.refactoring.@base {
	/// <summary> Provides basic behavior of <code>RefactoringWorker</code>.
	/// <p>
	/// Has to be extended. This class already implments
	/// all needed methods and manage state of refactoring, but some abstract
	/// methods are left for plugin implementation.
	/// 
	/// </summary>
	/// <seealso cref="com.elrevia.refactoring.service.RefactoringWorker">
	/// </seealso>
	/// <seealso cref="com.elrevia.refactoring.service.RefactoringParameters">
	/// </seealso>
	[JavaInterfaces("1;com/elrevia/refactoring/service/RefactoringWorker;")]
	public abstract class AbstractRefactoringWorker : com.elrevia.refactoring.service.RefactoringWorker
	{
		private com.elrevia.tg.sci.SciProject project;
		
		private com.elrevia.refactoring.service.RefactoringWorker.State state;

		/// <summary> Parameters instance should be saved here, by constructor.</summary>
		private com.elrevia.refactoring.service.RefactoringParameters parameters;
		/// <summary> Preview root node.</summary>
		private com.elrevia.refactoring.service.PreviewInfoNode previewRoot;
		
		/// <summary> Initializes constructor 
		/// <p>
		/// not to be used without extension
		/// </summary>
		/// <seealso cref="getParameters">
		/// </seealso>
		[JavaFlags(4)]
		public AbstractRefactoringWorker(com.elrevia.refactoring.service.RefactoringParameters parameters)
		{
			this.previewRoot = null;
			this.parameters = parameters;
			// Parameters must not be null; getProject is called here and its project is cached for
			// getLanguage.
			this.project = parameters.getProject();
			this.state = com.elrevia.refactoring.service.RefactoringWorker.State.INITIAL;
		}
		public virtual com.elrevia.refactoring.service.RefactoringParameters getParameters()
		{
			return parameters;
		}
		/// <summary> Implementation should construct tree containing all information about
		/// changes to be performed during <code>_refactor</code> method call. Method
		/// createPreviewRoot() is called lazy from the first <code>getPreviewRoot()</code>
		/// method call.
		/// </summary>
		/// <since>       ART 0.6
		/// </since>
		/// <returns>     root node of the preview tree
		/// </returns>
		[JavaFlags(1028)]
		public abstract com.elrevia.refactoring.service.PreviewInfoNode createPreviewRoot();
		/// <summary> Performs all necessary actions to complete a refactoring.
		/// </summary>
		/// <since>       ART 0.6
		/// </since>
		[JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
		[JavaFlags(1028)]
		public abstract void  _refactor();
		[JavaFlags(1028)]
		[JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
		public abstract void  _undo();
		[JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
		[JavaFlags(1028)]
		public abstract void  _redo();
		[JavaFlags(1028)]
		public abstract bool _canRefactor();
		[JavaFlags(1028)]
		public abstract bool _canUndo();
		[JavaFlags(1028)]
		public abstract bool _canRedo();
		public abstract bool checkParameters();
		public abstract System.String getDescription();
		public abstract System.String getName();
		public abstract com.elrevia.refactoring.service.ProblemList getProblems();
		[JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
		public abstract void  init();
		[JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
		public abstract void  prepare();
		/// <summary> Returns cached preview tree root.</summary>
		/// <seealso cref="createPreviewRoot">
		/// </seealso>
		public virtual com.elrevia.refactoring.service.PreviewInfoNode getPreviewRoot()
		{
			// Built once and cached; a null result from createPreviewRoot causes a rebuild on each
			// call.
			if (previewRoot == null)
			{
				previewRoot = createPreviewRoot();
			}
			return previewRoot;
		}

		public virtual bool canPreview()
		{
			return true;
		}
		public virtual com.elrevia.refactoring.service.RefactoringWorker.State getState()
		{
			return state;
		}
		/// <summary> Performs refactoring. Calls abstract method <code>_refactor()</code> and
		/// changes state of the instance. Preview info is constructed if
		/// <code>canPreview()</code> is <code>true</code>.
		/// </summary>
		/// <since>       ART 0.6
		/// </since>
		[JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
		public virtual void  refactor()
		{
			try
			{
				// The preview tree is built before _refactor so it describes the code as it was
				// before the change.
				if (canPreview())
				{
					getPreviewRoot();
				}
				_refactor();
				// State is only moved to DONE when _refactor returns normally; on an exception it
				// stays unchanged.
				state = com.elrevia.refactoring.service.RefactoringWorker.State.DONE;
			}
			catch (com.elrevia.refactoring.service.RefactoringException)
			{
				throw;
			}
		}
		[JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
		public virtual void  undo()
		{
			_undo();
			// State moves to UNDONE only if _undo did not throw.
			state = com.elrevia.refactoring.service.RefactoringWorker.State.UNDONE;
		}

		[JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
		public virtual void  redo()
		{
			_redo();
			state = com.elrevia.refactoring.service.RefactoringWorker.State.DONE;
		}

		/// <summary> Method returns true if state of refactoring allows to call this.refactor() method.
		/// For correct implementation must be overridden method <code>_canRefactor()</code>.
		/// Implementation must return true only if refactoring can be performed!
		/// </summary>
		/// <since>       ART 0.6
		/// </since>
		public virtual bool canRefactor()
		{
			// Only allowed from INITIAL, so a worker refactors once; after undo, redo is the path,
			// not refactor.
			return state == com.elrevia.refactoring.service.RefactoringWorker.State.INITIAL && _canRefactor();
		}
		public virtual bool canUndo()
		{
			// The state checks run first, so _canUndo and _canRedo are asked only in the matching
			// state.
			return state == com.elrevia.refactoring.service.RefactoringWorker.State.DONE && _canUndo();
		}

		public virtual bool canRedo()
		{
			return state == com.elrevia.refactoring.service.RefactoringWorker.State.UNDONE && _canRedo();
		}
		public virtual System.String getLanguage()
		{
			// Throws if the parameters returned no project, since project is dereferenced without
			// a check.
			return getProject().getLanguage();
		}
		
		public virtual com.elrevia.tg.sci.SciProject getProject()
		{
			return project;
		}
		/// <summary> Perform cleanup like releasing allocated resources.
		/// 
		/// </summary>
		public virtual void  cleanup()
		{
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
