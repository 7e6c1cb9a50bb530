using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace Elrevia.Together.OpenAPI3.Model.Utils.UniqueName
{
	/// <summary>
	/// Description of the Participants.
	/// </summary>
	public class ParticipantsAdapter : Elrevia.Together.OpenAPI3.Model.Elements.Participants
	{

        public ParticipantsAdapter()
        {
        }


        #region Methods public

        /// <summary>
        /// This sums entries over all roles, so an id held in two roles is counted twice, while
        /// getParticipants() lists it once.
        /// </summary>
        public int getCount ()
        {
            int nRes = 0;

            IDictionaryEnumerator enumParticipants = m_roles_participants.GetEnumerator();
            while (enumParticipants.MoveNext())
            {
                DictionaryEntry entryParticipants = enumParticipants.Entry;
                ArrayList listeParticipants = (ArrayList) entryParticipants.Value;
                nRes += listeParticipants.Count;
            }

            return nRes;
        }

        public StringEnumeration getRoles ()
        {
            ArrayList listeRoles = new ArrayList();

            IDictionaryEnumerator enumParticipants = m_roles_participants.GetEnumerator();
            while (enumParticipants.MoveNext())
            {
                DictionaryEntry entryParticipants = enumParticipants.Entry;
                listeRoles.Add (entryParticipants.Key);
            }

            // Roles come out in hashtable order, which is not insertion order.
            return EnumerationConverter.CreateStringEnumeration(listeRoles);
        }

        public IdEnumeration getParticipants ()
        {
            ArrayList listeIdParticipants = new ArrayList();

            IDictionaryEnumerator enumParticipants = m_roles_participants.GetEnumerator();
            while (enumParticipants.MoveNext())
            {
                DictionaryEntry entryParticipants = enumParticipants.Entry;
                ArrayList listeParticipants = (ArrayList) entryParticipants.Value;

                for (int i=0 ; i<listeParticipants.Count ; i++)
                {
                    int nId = (int) listeParticipants[i];

                    // Pour l'instant, il n'est pas envisage qu'un meme element puisse
                    // venir a la fois en tant que <<protagonist>> et <<protege>>.
                    // Par consequent une verification de l'unicite de la presence de l'element
                    // est necessaire.
                    if (listeIdParticipants.IndexOf (nId) < 0 )
                    {
                        listeIdParticipants.Add (nId);
                    }
                }
            }

            return EnumerationConverter.CreateIdEnumeration (listeIdParticipants);
        }

        /// <summary>
        /// Extrait d'une liste d'element ceux qui ont le role specifie en parametre.
        /// </summary>
        /// <param name="sRole">Le role (ex. < < consumer > >, < < protagonist >>) recherche.</param>
        public IdEnumeration getParticipants (string sRole)
        {
            ArrayList liste = new ArrayList();

            // An unknown role gives an empty enumeration, not null. The ids are copied, so later
            // changes to the role list do not alter the result.
            object temp = m_roles_participants[sRole];
            ArrayList listeIdsRole = temp as ArrayList;
            if (listeIdsRole != null)
            {
                for (int i=0 ; i<listeIdsRole.Count ; i++)
                {
                    liste.Add (listeIdsRole[i]);
                }
            }

            return (EnumerationConverter.CreateIdEnumeration (liste));
        }

        public bool hasParticipant (int nId)
        {
            bool bRes = false;

            IDictionaryEnumerator enumParticipants = m_roles_participants.GetEnumerator();
            while (enumParticipants.MoveNext())
            {
                DictionaryEntry entryParticipants = enumParticipants.Entry;
                ArrayList listeParticipants = (ArrayList) entryParticipants.Value;
                // IndexOf with a boxed int compares by value through Equals, so matching works on
                // the id number.
                if (listeParticipants.IndexOf(nId) >= 0)
                {
                    bRes = true;
                    break;
                }
            }

            return bRes;
        }

        /// <summary>
        /// Ajoute un participant dans la liste en lui affectant le role specifie en parametre.
        /// </summary>
        /// <param name="sRole">Le role du participant.</param>
        /// <param name="nId">L'element participant.</param>
        /// <returns>true si le participant est ajoute en mode protagoniste (a l'element unique adapte).</returns>
        public bool Add (string sRole, int nId)
        {
            // This returns true only when the id was not already in that role. A duplicate leaves
            // the list as it was.
            bool bRes = false;

            ArrayList listeElement = m_roles_participants[sRole] as ArrayList;
            if (listeElement == null)
            {
                listeElement = new ArrayList();
                m_roles_participants[sRole] = listeElement;
            }

            if (listeElement.IndexOf(nId) < 0)
            {
                listeElement.Add (nId);
                bRes = true;
            }

            return bRes;
        }

        /// <summary>
        /// Supprime un participant en lui specifiant le role a supprimer.
        /// </summary>
        /// <param name="sRole">Role a supprimer.</param>
        /// <param name="nId">L'element participant identifie par son UID.</param>
        public bool Remove (string sRole, int nId)
        {
            bool bRes = false;
            ArrayList liste = m_roles_participants[sRole] as ArrayList;
            if (liste != null)
            {
                int iRetour = liste.IndexOf (nId);
                if (iRetour >= 0)
                {
                    liste.RemoveAt (iRetour);
                    bRes = true;

                    // Empty roles are removed so that getRoles and IsEqual never see a role with
                    // no members.
                    if (liste.Count == 0)
                    {
                        m_roles_participants.Remove (sRole);
                    }
                }
            }

            return bRes;
        }

        /// <summary>
        /// Supprime un participant de la liste des participants pour tout ce qui est des roles.
        /// </summary>
        /// <param name="nId">Identite unique de l'element.</param>
        public bool Remove (int nId)
        {
            bool bRes = false;

            // The roles are first copied by getRoles, so Remove(sRole, nId) can drop emptied roles
            // from the table while this loop runs.
            StringEnumeration enumRoles = getRoles ();
            while (enumRoles.hasMoreElements())
            {
                string sRole = enumRoles.next();
                if (Remove (sRole, nId))
                {
                    bRes = true;
                }
            }

            return bRes;
        }

        /// <summary>
        /// Supprime tous les participants de la liste.
        /// </summary>
        public void RemoveAll ()
        {
            m_roles_participants.Clear();
        }

        /// <summary>
        /// Compare deux adapteurs de participants et retourne vrai s'ils sont egaux :
        /// c-a-d s'ils ont le meme nombre de participants repartis dans les memes roles.
        /// </summary>
        /// <param name="objOther">L'autre adapteur de participants avec la quelle effectuee la comparaison.</param>
        /// <returns>vrai si meme nombre de participants et repartition (roles) identique.</returns>
        public bool IsEqual (ParticipantsAdapter objOther)
        {
            bool bRes = false;

            // This throws NullReferenceException for a null objOther. Order within a role does not
            // count. For {a:[1,2]} against {a:[2,1]} the result is true.
            if (this.getCount() == objOther.getCount())
            {
                // Les meme role doivent etre presents
                StringEnumeration enumRolesSelf = this.getRoles();
                StringEnumeration enumRolesOther = objOther.getRoles();
                if (enumRolesSelf.getCount() == enumRolesOther.getCount())
                {
                    bool bFail = false;

                    while (enumRolesSelf.hasMoreElements())
                    {
                        string sRole = enumRolesSelf.next();
                        if (enumRolesOther.hasElement(sRole) == false)
                        {
                            bFail = true;
                            break;
                        }
                    }

                    if (bFail == false)
                    {
                        // Pour chaque role les memes particpipants doivent etre presents
                        enumRolesSelf.Reset();
                        bFail = false;
                        while (enumRolesSelf.hasMoreElements())
                        {
                            string sRole = enumRolesSelf.next();

                            IdEnumeration enumIdParticipantsSelf = this.getParticipants(sRole);
                            IdEnumeration enumIdParticipantsOther = objOther.getParticipants(sRole);
                            if (enumIdParticipantsSelf.getCount() != enumIdParticipantsOther.getCount())
                            {
                                bFail = true;
                                break;
                            }
                            else
                            {
                                while (enumIdParticipantsSelf.hasMoreElements())
                                {
                                    int nId = enumIdParticipantsSelf.next();
                                    if (enumIdParticipantsOther.hasElement(nId) == false)
                                    {
                                        bFail = true;
                                        break;
                                    }
                                } // while

                                if (bFail)
                                {
                                    break;
                                }
                            }
                        } // while

                        if (bFail == false)
                        {
                            bRes = true;
                        }
                    }
                }
            }

            return bRes;
        }

        #endregion Methods public

        //==========================================================
        // Member
        //==========================================================

        /// <summary>
        /// Liste des participants par role. Chaque role est defini par son
        /// nom, en tant que cle d'une hashtable et chaque participant est
        /// indente par son uid dans une liste ArrayList.
        /// </summary>
        Hashtable m_roles_participants = new Hashtable();
    }
}
