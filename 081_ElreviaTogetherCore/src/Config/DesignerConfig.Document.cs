using System.Xml;

namespace Elrevia.Together.Core.Config
{
	// The other part of DesignerConfig, which is in no file. What it did with a config document
	// before its options are read (Read calls it) is not known: declared without a body, the call
	// does nothing.
	internal partial class DesignerConfig
	{
		partial void ProcessConfigDocument(XmlDocument doc);
	}
}
