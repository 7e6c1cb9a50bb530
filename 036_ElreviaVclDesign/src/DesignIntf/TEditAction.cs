/*
 * Edit commands passed to IEditHandler.EditAction, stored as one byte each.
 */
using System.Runtime;

namespace Elrevia.Vcl.Design.DesignIntf
{
	public enum TEditAction : byte
	{
		eaUndo,
		eaRedo,
		eaCut,
		eaCopy,
		eaPaste,
		eaDelete,
		eaSelectAll,
		eaPrint,
		eaElide
	}
}
