namespace Elrevia.Together.DesignModel.DSModel.unified {

    public interface TranslatorService {

        /// <summary>
        /// A single name and value pair can yield an array of strings.
        /// </summary>
        string[] translate(string inName, string inValue);

    }

}
