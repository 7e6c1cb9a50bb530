/*
 * A contract for running an edit command and reporting which commands are available.
 */
using System;
using System.Runtime;

namespace Elrevia.Vcl.Design.DesignIntf
{
	public interface IEditHandler
	{
		bool EditAction(TEditAction Action);
		TEditState GetEditState();
	}
}
