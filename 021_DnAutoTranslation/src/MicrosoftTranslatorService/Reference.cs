using System.ServiceModel;

namespace DnAutoTranslation.MicrosoftTranslatorService
{
    /// <summary>
    /// The client of the translator's SOAP service (the service reference's proxy): the two
    /// operations the provider calls. Its endpoint (address and binding) is the one the host's
    /// configuration names under "MicrosoftTranslatorService.LanguageService".
    /// </summary>
    [ServiceContract(Namespace = "http://api.microsofttranslator.com/V2", ConfigurationName = "MicrosoftTranslatorService.LanguageService")]
    public interface LanguageService
    {
        [OperationContract(Action = "http://api.microsofttranslator.com/V2/LanguageService/GetLanguagesForTranslate",
            ReplyAction = "http://api.microsofttranslator.com/V2/LanguageService/GetLanguagesForTranslateResponse")]
        string[] GetLanguagesForTranslate(string appId);

        [OperationContract(Action = "http://api.microsofttranslator.com/V2/LanguageService/Translate",
            ReplyAction = "http://api.microsofttranslator.com/V2/LanguageService/TranslateResponse")]
        string Translate(string appId, string text, string from, string to);
    }

    public class LanguageServiceClient : ClientBase<LanguageService>, LanguageService
    {
        public LanguageServiceClient()
        {
        }

        public string[] GetLanguagesForTranslate(string appId)
        {
            return Channel.GetLanguagesForTranslate(appId);
        }

        public string Translate(string appId, string text, string from, string to)
        {
            return Channel.Translate(appId, text, from, to);
        }
    }
}
