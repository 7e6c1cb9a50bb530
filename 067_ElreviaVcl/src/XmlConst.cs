using Elrevia.Delphi;

namespace Elrevia.Vcl.XmlConst
{
    /// <summary>
    /// Resource keys of the XML units: "Elrevia.Vcl.XmlConst:" and the field name. The text is
    /// looked up by key; without a resource table the name itself is the text.
    /// </summary>
    public class Unit
    {
        [TResourceKeyString]
        public const string SDOMNotSupported = "Elrevia.Vcl.XmlConst:SDOMNotSupported";
    }
}
