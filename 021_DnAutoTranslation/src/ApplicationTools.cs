/*
 * Declares an empty class that has only a parameterless constructor and no members.
 */
namespace DnAutoTranslation
{
    internal class ApplicationTools
    {
        public ApplicationTools()
        {
        }
    }
}
