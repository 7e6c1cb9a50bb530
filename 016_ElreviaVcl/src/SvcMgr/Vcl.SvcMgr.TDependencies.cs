/*
 * Typed collection of TDependency items. The indexer casts to and from the TCollection base's
 * GetItem and SetItem, and GetOwner returns FOwner as the collection's owner.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
namespace Elrevia.Vcl.SvcMgr
{
	
	/// <summary>
	/// SvcMgr
	/// </summary>
	public partial class TDependencies : TCollection
	{
		internal MarshalByRefObject FOwner;
		
		internal TDependency GetDependency(int Index)
		{
			// The as-cast yields null instead of throwing when the stored item is not a
			// TDependency.
			return GetItem(Index) as TDependency;
		}
		
		
		internal void SetDependency(int Index, TDependency Value)
		{
			SetItem(Index, Value as TCollectionItem);
		}
		
		
		#region Delphi/Elrevia Properties
		[IndexerName("Items")]
		[Browsable(false)]
		public TDependency this[int Index]
		{
			get { return GetDependency(Index); }
			set { SetDependency(Index, value); }
		}
		#endregion
		
		#region Set/Get Implementations
		protected override MarshalByRefObject GetOwner()
		{
			return FOwner;
		}
		
		#endregion
	}
}
