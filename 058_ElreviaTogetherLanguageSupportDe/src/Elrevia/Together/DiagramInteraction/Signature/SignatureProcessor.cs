using System.Collections;
using Elrevia.Together.LanguageSupport.MSIL.Interaction;

namespace Elrevia.Together.DiagramInteraction.Signature
{
	/// <summary>
	/// The signature helpers of the languages, one per language name. In no file before: written
	/// from its caller, the language modules' postload (058's DelphiModule adds its helper under
	/// "delphi").
	/// </summary>
	public class SignatureProcessor
	{
		public static readonly SignatureProcessor Instance = new SignatureProcessor();

		private readonly Hashtable helpers = new Hashtable();

		/// <summary>A helper added again for a language takes the place of the one before.</summary>
		public void AddSignatureHelper(string language, SignatureHelper helper)
		{
			helpers[language] = helper;
		}
	}
}
