/*
 * Names six property editor and chooser ids under the "$property.editor.common20." prefix. Four of
 * them end in the same word as an id in CommonProperties20: required_interface,
 * provided_interface, classifier_behavior and implements. EXTENDS_EDITOR ends in extends, while
 * the matching property value ends in extends_classifier.
 */
using Elrevia.Together.Diagram;
using Elrevia.Together.Model;
using Elrevia.Together.ModelBasics;
using Elrevia.Together.UMLDiagrams20.DiagramUseCase.Properties;
using System.Windows.Forms;

namespace Elrevia.Together.UMLDiagrams20.DiagramCommon.Properties {
  public struct CommonEditors20 {

		public const string REQUIRED_INTERFACE_EDITOR = "$property.editor.common20.required_interface";

		public const string PROVIDED_INTERFACE_EDITOR = "$property.editor.common20.provided_interface";

		public const string BEHAVIOR_CHOOSER = "$property.editor.common20.behavior";

		public const string CLASSIFIER_BEHAVIOR_CHOOSER = "$property.editor.common20.classifier_behavior";

		public const string IMPLEMENTS_EDITOR = "$property.editor.common20.implements";

		public const string EXTENDS_EDITOR = "$property.editor.common20.extends";

  }

}
