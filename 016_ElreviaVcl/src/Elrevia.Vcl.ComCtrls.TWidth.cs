/*
 * Int-backed enum modelling a subrange from -2 to int.MaxValue, whose two members only name the
 * bounds; any int in between is still a valid cast.
 */
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute("Elrevia.Vcl.ComCtrls")]
	[Elrevia.Delphi.TSubrangeAttribute]
	[Elrevia.Delphi.TInt32SubrangeAttribute(-2, 2147483647, typeof(int))]
	public enum TWidth : int
	{
		MinValue = -2,
		MaxValue = 2147483647
	}
}
