/*
 * One dependency entry for a service: a name plus a group flag, created for a given TCollection
 * passed to the base constructor.
 */
using System.ComponentModel;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
namespace Elrevia.Vcl.SvcMgr
{
	
	/// <summary>
	/// SvcMgr
	/// </summary>
	public partial class TDependency : TCollectionItem
	{
		private string FName;
		/// <summary>
		/// Marks the name as a group; TService.ConstructDependencies prefixes such names with '+'.
		/// </summary>
		private bool FIsGroup;
		
		protected override string GetDisplayName()
		{
			// A null or empty name falls back to the base display text.
			if (!string.IsNullOrEmpty(Name)) return Name;
			else		   return base.GetDisplayName();
		}
		
		#region Delphi/Elrevia Published-Properties
		[Browsable(true)]
		public string Name
		{
			get { return FName; }
			set { FName = value; }
		}
		
		[Browsable(true)]
		public bool IsGroup
		{
			get { return FIsGroup; }
			set { FIsGroup = value; }
		}
		#endregion
		
		public TDependency(TCollection Collection) : base(Collection)
		{
		}
	}
}
