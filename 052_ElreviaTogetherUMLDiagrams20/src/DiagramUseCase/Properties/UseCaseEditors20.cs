/*
 * Names the single internal editor id for use case behavior, under "$property.editor.usecase20.".
 */
using Elrevia.Together.Diagram;
using Elrevia.Together.Model;
using Elrevia.Together.ModelBasics;
using System.Windows.Forms;

namespace Elrevia.Together.UMLDiagrams20.DiagramUseCase.Properties {
  internal struct UseCaseEditors20 {

		public const string BEHAVIOR_EDITOR = "$property.editor.usecase20.behavior_editor";
  }

}
