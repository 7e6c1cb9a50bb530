/*
 * A COM-visible, read-only list of dependency strings; IndexerName gives the indexer the metadata
 * name Dependencies, and it pairs with Count.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace Elrevia.Vcl.Design.Interop
{
	[Guid("5F6C00EE-0FB4-4F08-BB69-5D63C2AF8449")]
	[ComVisible(true)]
	public interface IInteropDependencies
	{
		[IndexerName("Dependencies")]	// Mark as indexed property
		[Browsable(false)]
		string this[int Index] { get; }
		[Browsable(false)]
		int Count { get; }
	}
}
