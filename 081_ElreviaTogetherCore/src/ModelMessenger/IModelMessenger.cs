///*********************************-*
/// file: IModelMessenger.cs
/// 
/// Purpose: 
///  Defines an interface that allows to send notifications about changes of model elements.
/// **************************************-*/

using System;

namespace Elrevia.Together.Core.ModelMessenger
{
	/// <summary>
	/// Delegate for the <c>OnRename</c> event
	/// </summary>

	public delegate void OnRenameHandler(Elrevia.Together.OpenAPI3.Model.Elements.Element objSender, string sOldName, 
						string sNewName);

	/// <summary>
	/// IModelMessenger interface is used for notifications of changes in the Together model. It contains one event -  
	/// <c>OnRename</c> handling model element renaming.
	/// </summary>

	public interface IModelMessenger
	{
		/// <summary>
		/// Raised with the element and both names, so handlers can update anything keyed by the old
		/// name.
		/// </summary>
		event OnRenameHandler OnRename;
	}
}
