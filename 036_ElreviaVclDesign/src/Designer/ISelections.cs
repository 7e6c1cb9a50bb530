/*
 * A changeable set of selected IItem objects whose listeners implement ISelectionsListener.
 * BeginSelections and EndSelections form a pair of calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Elrevia.Vcl.Design.Designer
{
	public interface ISelections
	{
		void Add([In] IItem Item);
		void AddListener([In] ISelectionsListener Listener);
		void BeginSelections();
		void Clear();
		void EndSelections();
		void Remove([In] IItem Item);
		/// <summary>
		/// Remove is overloaded by item and by index; an int argument selects this index form.
		/// </summary>
		void Remove(int Index);
		void RemoveListener([In] ISelectionsListener Listener);
		bool Selected([In] IItem Item);
		void Toggle([In] IItem Item);

		[Browsable(false)]
		int Count { get; }
		/// <summary>
		/// This indexer pairs with Count, and IndexerName gives it the metadata name Items.
		/// </summary>
		[IndexerName("Items")]	// Mark as indexed property
		[Browsable(false)]
		IItem this[int Index] { get; }

		[Browsable(false)]
		int SelectionLevel { get; }
	}
}
