using System;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.ComCtrls
{
	public partial class THeaderSection
	{
		/// <summary>THeaderSection's class reference: a header's sections collection makes its sections through it.</summary>
		[CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
		public class nr : TCollectionItem.MetaTCollectionItem
		{
			public static readonly nr csn = new nr();
			public nr() { FInstanceTypeHandle = typeof(THeaderSection).TypeHandle; }
			public override object __Create(TCollection Collection) { return new THeaderSection(Collection); }
		}
	}
}
