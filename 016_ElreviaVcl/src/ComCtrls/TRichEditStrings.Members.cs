namespace Elrevia.Vcl.ComCtrls
{
	internal partial class TRichEditStrings
	{
		/// <summary>The number of lines, as GetCount asks the rich edit window.</summary>
		public override int Count { get { return GetCount(); } }
	}
}
