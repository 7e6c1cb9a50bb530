/*
 * Looks up the IIdeClientService registered with the shared service provider, and returns null
 * when the lookup yields nothing of that type.
 */
namespace Elrevia.Together.InternalAPI.IDEInterop
{
    public class IdeClientService
    {
        /// <summary>
        /// IdeClientService provider.
        /// </summary>
        public static IIdeClientService Instance
        {
            get
            {
                return Elrevia.Together.OpenAPI3.ServiceProvider.ServiceProvider.Instance.GetService(typeof(IIdeClientService)) as IIdeClientService;
            }
        }
    }
}
