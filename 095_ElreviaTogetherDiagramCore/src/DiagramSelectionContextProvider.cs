/*
 * Owns one SelectionContextImpl made at construction and hands out that same instance, both as the
 * concrete type and through ISelectionContext.
 */
using Elrevia.Together.Core.Selection;


namespace Elrevia.Together.DiagramCore
{
	/// <summary>
	/// Summary description for DiagramSelectionContextProvider.
	/// </summary>
	public class DiagramSelectionContextProvider : ISelectionContextProvider
	{
		public DiagramSelectionContextProvider()
		{
			myContext = new SelectionContextImpl();
		}
		
	

	
		#region Implementation of ISelectionContextProvider

		
		public SelectionContextImpl SelectionContext
		{
			get
			{
				return myContext;
			}
		}

		public ISelectionContext getSelectionContext( )
		{
			return myContext;
		}

		#endregion

		#region Private members
		
		
		private SelectionContextImpl myContext;
		#endregion
		
	}
}
