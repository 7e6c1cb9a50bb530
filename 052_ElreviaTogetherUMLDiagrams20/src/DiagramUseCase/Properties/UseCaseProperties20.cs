/*
 * Names public use case property ids under "$property.usecase20.". Each language id is its
 * condition id followed by ".language"; for example, "$property.usecase20.precondition" becomes
 * "$property.usecase20.precondition.language".
 */
namespace Elrevia.Together.UMLDiagrams20.DiagramUseCase.Properties {
  public struct UseCaseProperties20 {

    public const string BEHAVIOR = "$property.usecase20.behavior";

		public const string PRECONDITION = "$property.usecase20.precondition";

		public const string POSTCONDITION = "$property.usecase20.postcondition";

		public const string PRECONDITION_LANGUAGE = "$property.usecase20.precondition.language";

		public const string POSTCONDITION_LANGUAGE = "$property.usecase20.postcondition.language";
  }

}
