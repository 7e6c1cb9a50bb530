/*
 * Maps string names to string values in a Hashtable keyed through TDBXObjectComparer, with a
 * string-typed indexer and a Contains check.
 */
using System.Collections;
using System.ComponentModel;
using ZaldeTix;
using Elrevia.Delphi;
using System.Runtime.InteropServices;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXPlatformUtil")]
	public class TDBXStringStore : System.Collections.Hashtable
	{
		internal string GetString([In] string Name)
		{
			// A missing name reads as null; a non-string value stored under the name through the
			// base object indexer throws InvalidCastException here.
			string Result = (string)this[(object)Name];
			return Result;
		}
		
		internal void SetString([In] string Name, [In] string Value)
		{
			this[(object)Name] = (object)Value;
		}
		
		public TDBXStringStore() : base(new TDBXObjectComparer())
		{
		}
		
		public bool Contains([In] string Name)
		{
			// Checks keys only, so a name stored with a null value still counts as present.
			bool Result = this.ContainsKey(Name);
			return Result;
		}
		
		[Browsable(false)]
        [System.Runtime.CompilerServices.IndexerName("Strings")]
        public string this[[In] string Name]
        {
        	get
			{
				string Result = this.GetString(Name);
				return Result;
			}
        
			[param: In]
			set
			{
				this.SetString(Name, value);
			}
        }
	}
}
