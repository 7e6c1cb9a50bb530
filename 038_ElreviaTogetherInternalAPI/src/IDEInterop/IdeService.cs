/*
 * Returns the IIdeService registered with the shared service provider, or null when nothing of
 * that type is found.
 */
namespace Elrevia.Together.InternalAPI.IDEInterop
{
    public class IdeService
    {
        /// <summary>
        /// IIdeService provider.
        /// </summary>
        public static IIdeService Instance
        {
            get
            {
                return Elrevia.Together.OpenAPI3.ServiceProvider.ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
            }
        }
    }
}
