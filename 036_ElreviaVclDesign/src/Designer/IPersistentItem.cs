/*
 * Returns an item's underlying object and its name path as a string.
 */
using System;
using System.ComponentModel;

namespace Elrevia.Vcl.Design.Designer
{
	public interface IPersistentItem
	{
		MarshalByRefObject GetItem();

		string GetNamePath();
	}
}
