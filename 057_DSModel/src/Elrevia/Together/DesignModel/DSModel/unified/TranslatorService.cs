namespace Elrevia.Together.DesignModel.DSModel.unified {

    public interface TranslatorService {

        /// <summary>
        /// A single name and value pair can yield an array of strings.
        /// </summary>
        string[] translate(string inName, string inValue);

    }

}

namespace Elrevia.Together.DesignModel.DSModel.unified {

    /// <summary>
    /// A translation that also depends on the element that holds the property.
    /// </summary>
    public interface TranslatorServiceEx : TranslatorService {

        string[] translate(string inName, string inValue, IDSElement dsElement);

    }

}
