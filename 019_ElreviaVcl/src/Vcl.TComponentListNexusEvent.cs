/*
 * Internal event signature passing a sender object and a System.ComponentModel.Component.
 */
namespace Elrevia.Vcl {
	using Elrevia.Delphi;
	using System.ComponentModel;
	using System.Runtime;
	using Microsoft.CSharp;

	internal delegate void TComponentListNexusEvent(object Sender, System.ComponentModel.Component AComponent);
}
