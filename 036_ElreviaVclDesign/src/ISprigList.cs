/*
 * Internal list of TSprig items. Add returns an int, Remove takes the item itself, and the indexer
 * is named Sprigs for other languages.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("FBBF3081-5D19-43DB-81C3-86F534A2BF36")]
	internal interface ISprigList
	{
		int Add(TSprig ASprig);
		
		[Browsable(false)]
		int Count { get; }
	
		[Browsable(false)]
		[IndexerName("Sprigs")]
		TSprig this[int Index] { get; }
	
		void Remove(TSprig ASprig);
	}
}
