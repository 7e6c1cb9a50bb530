/*
 * List of selected objects. Add returns an int; the indexer (named Items for other languages) and
 * GetDesignObject both take an Index; Equals compares it with another list.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("7ED7BF30-E349-11D3-AB4A-00C04FB17A72")]
	public interface IDesignerSelections
	{
		int Add([In] MarshalByRefObject Item);
		bool Equals([In] IDesignerSelections List);
		
		[Browsable(false)]
		[IndexerName("Items")]
		MarshalByRefObject this[int Index]
		{
			get;
		}
		
		IDesignObject GetDesignObject(int Index);
		
		[Browsable(false)]
		int Count
		{
			get;
		}
	}
}
