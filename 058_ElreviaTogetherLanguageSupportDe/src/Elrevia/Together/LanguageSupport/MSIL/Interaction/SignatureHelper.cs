namespace Elrevia.Together.LanguageSupport.MSIL.Interaction
{
	/// <summary>
	/// A language's signature helper, as the language modules hand it to the signature processor
	/// (058's DelphiModule for "delphi"). In no file before: written from that caller, which calls
	/// no member of it.
	/// </summary>
	public class SignatureHelper
	{
	}
}
