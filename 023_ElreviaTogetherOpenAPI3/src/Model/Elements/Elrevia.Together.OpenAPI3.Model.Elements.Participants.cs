/*
 * Declares a set of participants grouped by string role and identified by int id. Add and both
 * Remove overloads report success as a bool.
 */
namespace Elrevia.Together.OpenAPI3.Model.Elements
{
    public interface Participants
    {
        int getCount();
        Elrevia.Together.OpenAPI3.Model.Enums.StringEnumeration getRoles();
        Elrevia.Together.OpenAPI3.Model.Enums.IdEnumeration getParticipants();
        Elrevia.Together.OpenAPI3.Model.Enums.IdEnumeration getParticipants(string sRole);
        bool hasParticipant(int nId);
        bool Add(string sRole, int nId);
        bool Remove(string sRole, int nId);
        /// <summary>
        /// This overload takes only the id, so it matches the id under any role.
        /// </summary>
        bool Remove(int nId);
        void RemoveAll();
    }
}
