using com.ms.vjsharp.cor;
namespace com.elrevia.refactoring.service.inheritance {
	/// <summary> Class to manage the set of common inheritance searchers.
	/// </summary>
	public abstract class InheritanceSearcherManager
	{
		//------------------------------------------------------------------------
		/// <summary> Returns the instance of the inheritance searcher manager
		/// for the current platform.
		/// 
		/// </summary>
		public static InheritanceSearcherManager getInstance()
		{
			// Null until setInstance is called; there is no default manager.
			return manager;
		}
		
		//------------------------------------------------------------------------
		/// <summary> Sets the inheritance searcher manager to be returned with
		/// calls to <see cref="getInstance()"/>.
		/// 
		/// </summary>
		/// <param name="instance">the manager instance to be returned statically.
		/// 
		/// </param>
		public static void  setInstance(InheritanceSearcherManager instance)
		{
			manager = instance;
		}
		
		//------------------------------------------------------------------------
		/// <summary> Returns a descendants searcher for the specified invocation
		/// context. The method should return null if searching of descendants
		/// is not appropriate for this context and should throw the
		/// appropriate RefactoringException if the definition of the
		/// base class is not defined in source code (for instance,
		/// the base class is a part of external API not accessible as a source).
		/// 
		/// </summary>
		/// <param name="context">a context for which the searcher is requested.
		/// 
		/// </param>
		/// <throws>  RefactoringException if can not define a base class for context. </throws>
		[JavaThrownExceptions("1;com/elrevia/refactoring/service/RefactoringException;")]
		public abstract InheritanceSearcher getDescendantsSearcher(com.elrevia.refactoring.api.RefactoringInvocationContext context);

		public InheritanceSearcherManager()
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
		
		/// <summary>
		/// One shared instance per process, replaced by each call to setInstance.
		/// </summary>
		private static InheritanceSearcherManager manager;
	}
}
