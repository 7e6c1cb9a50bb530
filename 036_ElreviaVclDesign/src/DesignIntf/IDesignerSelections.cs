/*
 * A list of selected design objects that can grow, be compared with another list, and yield an
 * IDesignObject for each index.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Design.DesignIntf
{
	public interface IDesignerSelections
	{
		int Add([In] MarshalByRefObject Item);
		bool Equals([In] IDesignerSelections List);
		/// <summary>
		/// IndexerName("Items") gives this indexer the metadata name Items instead of the default
		/// Item.
		/// </summary>
		[IndexerName("Items")]	// Mark as indexed property
		[Browsable(false)]
		MarshalByRefObject this[int Index] { get; }
		IDesignObject GetDesignObject(int Index);
		[Browsable(false)]
		int Count { get; }
	}
}
