/*
 * Adds two overload options to the member-rename parameters, both false by default: whether
 * overloads are renamed, and whether that is possible. `RenameOperationWorker` sets the second
 * from whether the operation has overloads.
 */
using com.elrevia.refactoring.plugins.util.sci;
using com.elrevia.tg.sci;
namespace com.elrevia.refactoring.plugins.rename
{
	/// Class that contains any parameters which are necessary for
	/// rename operation refactorings.
	public class RenameOperationParameters : RenameMemberParameters
	{
		public  RenameOperationParameters(SciOperation operationToRename):base(operationToRename)
		{
		}
		
		public virtual SciOperation getOperationToRename()
		{
			// Holds only because the constructor takes a `SciOperation`.
			return (SciOperation) getElementToRename();
		}
		
		public virtual bool shouldRenameOverloads()
		{
			return m_renameOverloads;
		}
		public virtual void  setRenameOverloads(bool renameOverloads)
		{
			m_renameOverloads = renameOverloads;
		}
		
		public virtual bool canRenameOverolads()
		{
			return m_canRenameOverloads;
		}
		public virtual void  setCanRenameOverolads(bool value)
		{
			m_canRenameOverloads = value;
		}
		
		private bool m_renameOverloads = false;
		private bool m_canRenameOverloads = false;
	}
}
