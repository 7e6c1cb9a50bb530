// Written from its callers (DelphiProject's and DelphiDeepResolver's type look-ups through a
// unit's alias) and its implementers (DelphiUnitClass, DcuUnitClass): no file held it.
namespace Elrevia.SCI.Impl.Delphi
{
	/// <summary>
	/// The class that stands for a unit's own routines and variables.
	/// </summary>
	internal interface IUnitClass
	{
		string GetUnitName();
	}
}
