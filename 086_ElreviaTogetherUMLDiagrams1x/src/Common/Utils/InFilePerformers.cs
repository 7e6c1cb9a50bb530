/*
 * Builds display text for UML labels: class members, association ends, ports and parts. It also
 * converts references between model elements and a comma-separated id text form, and offers model
 * helpers for naming, cache refreshing, link lookup and classifying elements. The label builders
 * read property strings from an Element and pass parallel arrays to buildLabel, often twice: once
 * for the braced property list and once for the whole label. ConvertUtils writes a reference as a
 * prefix plus a numeric id and resolves it through the model, or by qualified name within a
 * diagram; its display form goes through PerformerUtils.GetEntityQName. Types keeps static
 * registration-class sets, filled from its arrays on first use, extendable at run time and shared
 * by all callers.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Elrevia.Together.Diagram.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Cache;
using Elrevia.Together.UMLDiagrams1x.Common.Utils;

namespace Elrevia.Together.UMLDiagrams1x.Common.Utils
{
	#region ComplexLabelTextUtil

	/// <summary>
	/// Static helpers only; each public method reads one element's properties and returns a label
	/// string, which is empty when no part qualifies.
	/// </summary>
	public class ComplexLabelTextUtil
	{
		#region private methods
		//------------------------------------------------------------
		private static string buildLabel(string[] a_prop, string[] a_name, string[] a_value, string[] a_open, bool space)
		{
			// The four arrays are parallel: a_prop[i] decides whether part i appears, a_name[i]
			// goes before a_value[i] and a_open[i] after it. A part counts only when a_prop[i] is
			// non-null and non-empty and a_value[i] is non-empty, so a one-space a_prop works as a
			// true flag for boolean parts. a_value[i] must be non-null wherever a_prop[i] is set,
			// since its Length is read. Included parts are joined with ", " when space is true,
			// otherwise with one space.
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < a_prop.Length; i++)
			{
				if (a_prop[i] != null && a_prop[i].Length != 0 && a_value[i].Length != 0)
				{
					// No separator goes before the first included part, so skipped parts never
					// leave leading or doubled separators.
					if (sb.Length > 0)
						sb.Append(space ? ", " : " ");
					sb.Append(a_name[i] + a_value[i] + a_open[i]);
				}
			}
			return sb.ToString();
		}
		#endregion
		#region public methods
		//------------------------------------------------------------
		public static string createClassMemberComplexProperty(Element elem)
		{
            // The aggregation, keyword and flag words below come from this resource provider, so
            // the label text follows its strings.
            Elrevia.Together.OpenAPI3.Resources.IResProvider rp = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess
                                                               .ResManager.CallerResourceProvider();
            
            // The visibility sign is trimmed, so a sign that is empty or only blanks drops out of
            // the label in buildLabel.
            string s =  Elrevia.Together.InternalAPI.Util.InplaceUtils.GetVisibilitySign(elem.getPropertyValue("@visibility")).Trim();
			// Flags are true only when the property text equals Boolean.TrueString ("True")
			// exactly; null, "true" or any other text counts as false.
			bool b = Boolean.TrueString.Equals(elem.getPropertyValue("@isDerived"));
			string n = elem.getPropertyValue("$name");
			string t = elem.getPropertyValue("$typeName");
			string c = elem.getPropertyValue("@multiplicity");
			string v = elem.getPropertyValue("$InitialValue");
			string aggKind = elem.getPropertyValue("@aggregationKind");
			// Only the two aggregation keys produce text; a null or any other aggregationKind
			// leaves agg null, so no aggregation word appears.
			string agg; if(aggKind==null) agg = null;
			else
			switch(aggKind) {
			case "$aggregationComposite": agg = rp.GetString("aggregation.composite"); break;
			case "$aggregationShared": agg = rp.GetString("aggregation.shared"); break;
			default : agg = null; break;
			}
			string red = elem.getPropertyValue("@redefines");
			string sub = elem.getPropertyValue("@subsets");
			bool ro = Boolean.TrueString.Equals( elem.getPropertyValue("$ReadOnly") );
			bool union = Boolean.TrueString.Equals( elem.getPropertyValue("@isDerivedUnion") );
			bool ordered = Boolean.TrueString.Equals( elem.getPropertyValue("@isOrdered") );
			bool unique = Boolean.TrueString.Equals( elem.getPropertyValue("@isUnique") );
			// Inner property list: agg, redefines and subsets are included when their text is
			// non-empty, and the four flags when true. For example, redefines "x" with readOnly
			// set gives the redefines word, a space and x, then ", " and the readOnly word.
			string[] prop = new string[]{agg, red, sub, ro?" ":null, union?" ":null, ordered?" ":null, unique?" ":null};
			string[] name = new string[]{"", 
											rp.GetString("AttributeShape.Redefines") + " ", 
											rp.GetString("AttributeShape.Subsets") + " ", 
											"", "", "", ""};
			string[] value = new string[]{agg, red, sub,
											rp.GetString("AttributeShape.readOnly"), 
											rp.GetString("AttributeShape.union"), 
											rp.GetString("AttributeShape.ordered"), 
											rp.GetString("AttributeShape.unique")};
			string[] open = new string[]{"", "", "", "", "", "", ""};

			// space is true here, so the inner list is comma-separated; it then becomes the last,
			// braced part of the outer label.
			string prop1 = buildLabel(prop, name, value, open, true);

			// Outer order: visibility, derived slash, name, ": " type, [multiplicity], "= "
			// initial value, {properties}, joined by single spaces. With sign +, name size, type
			// int, multiplicity 1, no initial value and inner list readOnly, this gives "+ size :
			// int [1] {readOnly}". Setting isDerived inserts the slash: "+ / size : int [1]
			// {readOnly}".
			string[] prop2 = new string[]{s, b?" ":null, n,  t, c, v,  prop1 };
			string[] name2 = new string[]{"", "", "", ": ", "[", "= ", "{"};
			string[] value2 = new string[]{s, "/", n,  t, c, v,  prop1 };
			string[] open2 = new string[]{"", "", "", "", "]", "", "}"};

			string label = buildLabel(prop2, name2, value2, open2, false);
			return label;
		}
		//------------------------------------------------------------
		public static string createAssociationLinkUpperLabel(Element elem, bool client)
		{
            Elrevia.Together.OpenAPI3.Resources.IResProvider rp = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess
                                                               .ResManager.CallerResourceProvider();
            
            // client selects the client end's properties, otherwise the supplier end's; the other
            // association label methods use the same switch.
            string ca = elem.getPropertyValue(client ? "@clientCardinality" : "@supplierCardinality");
			bool o = Boolean.TrueString.Equals( elem.getPropertyValue(client ? "@clientIsOrdered" : "@supplierIsOrdered") );
			bool u = Boolean.TrueString.Equals( elem.getPropertyValue(client ? "@clientIsUnique" : "@supplierIsUnique") );
			string[] prop = new string[]{o?" ":null, u?" ":null};
			string[] name = new string[]{"", ""};
			string[] value = new string[]{rp.GetString("AssociationLinkShape20.Ordered"), rp.GetString("AssociationLinkShape20.Unique")};
			string[] open = new string[]{"", ""};
			string prop1 = buildLabel(prop, name, value, open, true);

			// The second part's prop is a constant space, so it appears only when prop1 is
			// non-empty. Cardinality 0..* with both flags gives "0..* {ordered, unique}" if those
			// are the resource words. With no flags only the cardinality remains, and with no
			// cardinality only the braced list.
			string[] prop2 = new string[]{ca, " "};
			string[] name2 = new string[]{"", "{"};
			string[] value2 = new string[]{ca, prop1};
			string[] open2 = new string[]{"", "}"};

			string label = buildLabel(prop2, name2, value2, open2, false);
			return label;
		}
		//------------------------------------------------------------
		public static string createAssociationLinkLowerLabel(Element elem, bool client)
		{
            Elrevia.Together.OpenAPI3.Resources.IResProvider rp = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess
                                                               .ResManager.CallerResourceProvider();
            
			string red = elem.getPropertyValue(client ? "@clientRedefines" : "@supplierRedefines");
			string sub = elem.getPropertyValue(client ? "@clientSubsets" : "@supplierSubsets");
			bool union = Boolean.TrueString.Equals(elem.getPropertyValue(client ? "@clientIsDerivedUnion" : "@supplierIsDerivedUnion"));
			// Redefines and subsets get their keyword and a space in front, and union is a flag.
			// The parts are comma-joined, and the braces are added after buildLabel rather than
			// through it.
			string[] prop = new string[]{red, sub, union?" ":null};
			string[] name = new string[]{rp.GetString("AssociationLinkShape20.Redefines") + " ",
											rp.GetString("AssociationLinkShape20.Subsets") + " ",
											""};
			string[] value = new string[]{red, sub, rp.GetString("AssociationLinkShape20.Union")};
			string[] open = new string[]{"", "", ""};
			string label = buildLabel(prop, name, value, open, true);
			// The doubled braces in the format emit literal braces, so a list "union" becomes
			// "{union}"; an empty list gives an empty string rather than "{}".
			return label != string.Empty ? string.Format("{{{0}}}", label) : string.Empty;
		}
		//------------------------------------------------------------
		public static string createAssociationLinkRoleLabel(Element elem, bool client)
		{
            Elrevia.Together.OpenAPI3.Resources.IResProvider rp = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess
                                                               .ResManager.CallerResourceProvider();
            
			bool b = Boolean.TrueString.Equals( elem.getPropertyValue(client ? "@clientIsDerived" : "@supplierIsDerived") );
			string n = elem.getPropertyValue(client ? "@clientRole" : "@supplierRole");

			string s = Elrevia.Together.InternalAPI.Util.InplaceUtils.GetVisibilitySign(elem.getPropertyValue(client ? "@clientVisibility" : "@supplierVisibility")).Trim();
			// The first prop is a constant space, so the visibility sign appears whenever it is
			// non-empty, and the slash follows only for a derived end. With sign "-", a derived
			// end named items gives "- / items".
			string[] prop = new string[]{" ", b?" ":null, n};
			string[] name = new string[]{"", "", ""};
			string[] value = new string[]{s, "/", n};
			string[] open = new string[]{"", "", ""};
			string label = buildLabel(prop, name, value, open, false);
			return label;
		}
		//------------------------------------------------------------
		public static string createPortLabel(Element elem)
		{
			// Name, type and multiplicity are trimmed first, so a value of only spaces becomes
			// empty and is left out.
			string n = elem.getPropertyValue("$name");
			if(n != null) n = n.Trim();
			string t = elem.getPropertyValue("$elementType");
			if(t != null) t = t.Trim();
			string c = elem.getPropertyValue("@multiplicity");
			if(c != null) c = c.Trim();

			// Produces name, ": " type and [multiplicity] joined by spaces, such as "p : T [2]"
			// for name p, type T and multiplicity 2.
			string[] prop = new string[]{n, t, c};
			string[] name = new string[]{"", ": ", "["};
			string[] value = new string[]{n, t, c};
			string[] open = new string[]{"", "", "]"};
			string label = buildLabel(prop, name, value, open, false);
			return label;
		}

		//------------------------------------------------------------
		public static string createPartLabel(Element elem)
		{
            Elrevia.Together.OpenAPI3.Resources.IResProvider rp = Elrevia.Together.OpenAPI3.Resources.ResourcesAccess
                                                                .ResManager.CallerResourceProvider();
            
            string n = elem.getPropertyValue("$name");
			string t = elem.getPropertyValue("$elementType");
			string c = elem.getPropertyValue("@multiplicity");
			bool o = Boolean.TrueString.Equals( elem.getPropertyValue("@isOrdered") );
			bool u = Boolean.TrueString.Equals( elem.getPropertyValue("@isUnique") );

			// Inner comma list of the ordered and unique flags, using the association link
			// resource words.
			string[] prop11 = new string[]{o?" ":null, u?" ":null};
			string[] name11 = new string[]{"", ""};
			string[] value11 = new string[]{rp.GetString("AssociationLinkShape20.Ordered"), rp.GetString("AssociationLinkShape20.Unique")};
			string[] open11 = new string[]{"", ""};
			string prop1 = buildLabel(prop11, name11, value11, open11, true);

			// Here the values are not trimmed, the type prefix is " : " with a leading space, and
			// a braced flag list ends the label when any flag is set.
			string[] prop2 = new string[]{ n, t, c, prop1 };
			string[] name2 = new string[]{"", " : ", "[", "{"};
			string[] value2 = new string[]{ n, t, c, prop1 };
			string[] open2 = new string[]{"", "", "]", "}"};

			string label = buildLabel(prop2, name2, value2, open2, false);
			return label;
		}


		#endregion
	}
	#endregion

	#region ConvertUtils
    /// <summary>
    /// Converts element references to and from the internal text form (the prefix plus the
    /// element's numeric id, with several references comma-separated) and to a display form made of
    /// names.
    /// </summary>
    public class ConvertUtils
    {
        #region public methods

        public const string LINKABLE_PROPERTY_PREFIX = "$@id=";


        public static string ConvertToInternalForm(Element element)
        {
            // A null element gives an empty string; in the list overloads this leaves an empty
            // item between the commas.
            if ( element == null)
            {
                return "";
            }
            // The id is taken from the entity that ModelSearchHelper.GetEntity returns for the
            // element.
            return LINKABLE_PROPERTY_PREFIX + Elrevia.Together.OpenAPI3.Model.Utils.ModelSearchHelper.GetEntity(element).getUniqueName().getID();
        }
    

       
        public static string ConvertToInternalForm(ElementEnumeration elements)
        {
            StringBuilder result = new StringBuilder();
            // Each item gets a trailing comma, and the last comma is removed afterwards. Three
            // elements give "a,b,c", and an empty enumeration gives an empty string. The
            // enumeration is consumed in the process.
            while (elements.hasMoreElements())
            {
                result.Append(ConvertToInternalForm(elements.next())+",");
            }
            if (result.Length > 0)
            {
                result.Remove(result.Length - 1, 1);
            }
            return result.ToString();
        }
    

        /// <summary>
        /// Joins the same way as the enumeration overload, but each item is the id of a link's
        /// Destination rather than of the link itself.
        /// </summary>
        public static string ConvertToInternalFormLinkDestinations(Entity[] links)
        {
            StringBuilder result = new StringBuilder();
            foreach (Entity ent in links)
            {
                result.Append(ConvertToInternalForm(ent.Destination) + ",");
            }
            if (result.Length > 0)
            {
                result.Remove(result.Length - 1, 1);
            }
            return result.ToString();
        }

        /// <summary>
        /// Resolves only id references, since no diagram is given for a qualified-name lookup.
        /// </summary>
        public static Entity GetLinkedEntity(string val)
        {
            return GetLinkedEntity(val, null);
        }
        public static Entity[] GetLinkedEntities(string val)
        {
            return GetLinkedEntities(val, null);
        }


        /// <summary>
        /// Returns null for a null value, an unknown id, a found element that is not an Entity, or
        /// a name when diagram is null.
        /// </summary>
        public static Entity GetLinkedEntity(string val, Entity diagram)
        {
            Entity  result = null;
            if (val != null)
            {
                if (val.StartsWith(LINKABLE_PROPERTY_PREFIX))
                {
                    int elementId = -1;
                    // If the text after the prefix does not parse as an int, the exception is
                    // caught and elementId stays -1 for the lookup below.
                    try
                    {
                        elementId = int.Parse(val.Substring(LINKABLE_PROPERTY_PREFIX.Length));
                    }
                    catch
                    {
                    }
                    result = ModelAccess.getInstance().findElement(elementId) as Entity;
                }
                else
                {
                    if (diagram != null)
                    {
                        // Text without the prefix is treated as a qualified name and resolved in
                        // the context of diagram.
                        result = Elrevia.Together.InternalAPI.Util.ProjectUtils.FindEntityByQName(val, diagram);
                    }
                }


            }

            return result ;
            
        }

        public static Entity[] GetLinkedEntities(string val, Entity diagram)
        {
            // Results pass through this Hashset before being copied to the array. An unresolved
            // item gives null, which is added like any other result.
            Elrevia.Together.InternalAPI.Util.Hashset result = new Elrevia.Together.InternalAPI.Util.Hashset();
            if (val != null)
            {
                // Items are not trimmed. In "$@id=1, $@id=2" the second item starts with a space,
                // fails the prefix check and is looked up as a name.
                foreach (string id in SplitToValues(val))
                {
                    Entity ent = GetLinkedEntity(id, diagram);
                    result.Add(ent);
                }
            }
            Entity[] items = new Entity[result.Count];
            result.CopyTo(items, 0);
            return items;

        }

        /// <summary>
        /// An id reference becomes the entity's name relative to anchor via GetEntityQName, or
        /// empty when it does not resolve. Any other text, null included, passes through unchanged.
        /// </summary>
        private static string convert(string p, Entity anchor)
        {
            string value;
            if (p!= null && p.StartsWith(LINKABLE_PROPERTY_PREFIX))
            {
                value = "";
                Entity ent = GetLinkedEntity(p);
                if (ent != null)
                {
                    value = PerformerUtils.GetEntityQName(ent, anchor);
                }
                
            }
            else
            {
                value = p;
            }
            return value;

        }

        public static string ConvertToDisplayForm(string val, Entity anchor)
        {
            StringBuilder value = new StringBuilder();
            if (val != null)
            {
                string[] p = SplitToValues(val);
                for (int i = 0; i < p.Length; i++)
                {
                    value.Append(convert(p[i], anchor));
                    if (i != p.Length - 1)
                    {
                        value.Append(",");
                    }
                }

            }
            return value.ToString();
        }



        public static string[] SplitToValues(string val)
        {
            if (val == null)
            {
                return null;
            }

            // Split keeps empty entries: "a,,b" yields three items with an empty middle one, and
            // an empty string yields one empty item.
            return val.Split(",".ToCharArray());
        }

        #endregion
           
    }
	#endregion
}


namespace Elrevia.Together.UMLDiagrams1x.Common.Utils
{
    /// <summary>
    /// Contains Model utils methods.
    /// </summary>
    public class PerformerUtils
    {
        #region type related methods

        /// <summary>
        /// Returns type short name, if the type in the same namespace as parent Entity. 
        /// Otherwise return type full name.
        /// </summary>
        /// <param name="entity">entity</param>
        /// <param name="referencedType">type</param>
        /// <returns>Alias name</returns>
        public static string GetElementName(Entity entity, Entity referencedType)
        {
            // Returns null when either argument is null.
            string ret = null;
            if (referencedType != null && entity != null)
            {
                Entity p = entity.getParent(); 
                string parentNamespace = null;
                string pmeta = p.getUniqueName().getMetaclass();
                // For an entity directly in a package or project, its own namespace is used. For
                // one nested in another element, such as a member inside a class, the parent's
                // namespace is used.
                if (pmeta == "Package" || pmeta == "Project")
                {
                    parentNamespace = entity.getPropertyValue("$Namespace");
                }
                else
                {
                    parentNamespace = p.getPropertyValue("$Namespace");
                }
                string referencedTypeNamespace = referencedType.getPropertyValue("$Namespace");
                string referencedTypeQName = referencedType.getPropertyValue("$qualified_name");


                // The short name is chosen only when the namespaces match (null matches null) and
                // the referenced type sits directly in a package or project. A type nested in a
                // class always gets its qualified name.
                string referencedTypeParentMetaclass = referencedType.getParent().getUniqueName().getMetaclass();
                if (parentNamespace == referencedTypeNamespace
                    && (referencedTypeParentMetaclass == "Package" || referencedTypeParentMetaclass == "Project"))
                {
                    ret = referencedType.getPropertyValue("$name");
                }
                else
                {
                    ret = referencedTypeQName;
                }
                
            }
            return ret;

        }

        /// <summary>
        /// Clears the property cache of the element, of the sources of constraint and semantic links
        /// pointing to it (and their parents), and repeats this for its parents up to the project.
        /// </summary>
        /// <param name="c">Any model element.</param>
        private static void RefreshRelatedDiagramElements(Entity c)
        {
            ((PropertyCache)c).ClearPropertyCache(null, true);
            // Only incoming ConstraintLink and SemanticLink links are handled. For each one with a
            // source, both the source and the source's parent have their caches cleared.
            foreach (Link link in ModelAccess.getInstance().GetIncomingLinks(c))
            {
                string metaclass = ((Entity)link).getUniqueName().getMetaclass();
                if ("ConstraintLink" == metaclass || "SemanticLink" == metaclass)
                {
                    if (link.Source != null)
                    {
                        ((PropertyCache)link.Source).ClearPropertyCache(null, true);
                        ((PropertyCache)link.Source.getParent()).ClearPropertyCache(null, true);
                    }
                }
            }

            // Go to the parent
            c = c.getParent();
            // Recursion stops at an element without a parent and below the project, so the
            // project's own cache is not cleared here.
            if (c != null && c.getUniqueName().getMetaclass() != "Project")
            {
                RefreshRelatedDiagramElements(c);
            }
        }

        /// <summary>
        /// Updates properties of entities, affected with changing of any entities properties.
        /// </summary>
        /// <param name="root">Changed entity</param>
        public static void RefreshDepedantElements(Entity root)
        {
            // Clears the subtree and its dependants first, then walks the ancestor chain and the
            // sources of its constraint and semantic links.
            refreshTransientResults(root);
            RefreshRelatedDiagramElements(root);
        }

        /// <summary>
        /// Clears cached properties of the entity, of the elements depending on it and of its children.
        /// </summary>
        /// <param name="root"></param>
        private static void refreshTransientResults(Entity root)
        {
			((PropertyCache)root).ClearPropertyCache(null, true);
            // DependencyCache is keyed by element id and yields the ids recorded for root. Ids
            // that no longer resolve, or that point to deleted elements, are skipped.
            int id = root.getUniqueName().getID();
            Elrevia.Together.OpenAPI3.Model.Enums.IIdEnumerator enumer = Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers.DependencyCache.Instance.Get(id);
            while (enumer.MoveNext())
            {
                Element ent = ModelAccess.getInstance().findElement(enumer.CurrentId);
                if (ent != null && !(ent.isDeleted()))
                {
                    ((PropertyCache)ent).ClearPropertyCache(null, true);
                }
            }

            Elrevia.Together.InternalAPI.Util.MetaInfoUtils.GetMetaType(root);

            // Refresh child elements - to update their meta type associations
            EntityEnumeration children = root.children();
            // Recurses depth-first through every descendant, so each child's dependants are
            // cleared as well; the work grows with subtree size plus dependants.
            while (children.hasMoreElements())
            {
                Entity child = children.next();
                refreshTransientResults(child);
            }
        }

        #endregion

        #region link related methods

        /// <summary>
        /// Checks, if link with specified destination is exists under specified diagram.
        /// </summary>
        /// <param name="parent">The parent Entity</param>
        /// <param name="source">The Link source</param>
        /// <param name="destination">Checked  target</param>
        /// <param name="linkMetaclass">The Type of link</param>
        /// <returns>true, if found link</returns>
        public static bool IsLinkExists(Entity parent, Entity source, Entity destination, string linkMetaclass)
        {
            // A null destination returns false at once, without scanning the children.
            if (destination == null)
            {
                return false;
            }
            bool result = false;
            // Only the direct children of parent are scanned. Source and destination are compared
            // with ==, and the first match ends the loop.
            EntityEnumeration children = parent.children();
            while (children.hasMoreElements())
            {
                Entity child = children.next();
                string name = child.getUniqueName().getMetaclass();
                if (linkMetaclass == name)
                {
                    if ( child.Source == source && child.Destination == destination)
                    {
                        result = true;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns first link with specifed registration class.
        /// </summary>
        /// <param name="parent">parent</param>
        /// <param name="regClass">registration class</param>
        /// <returns>found entity or <code>null</code></returns>
        public static Entity FindChildLink(Entity parent, string regClass)
        {
            Entity linkToRemove = null;
            EntityEnumeration children = parent.children();
            while (children.hasMoreElements())
            {
                Entity child = children.next();
                // Matches on the registration class from the meta info, not on the unique name's
                // metaclass as IsLinkExists and DeleteChildLinks do. Returns the first match in
                // enumeration order, or null.
                if (child.getMetaInfo().TheRegistrationClass == regClass)
                {
                    linkToRemove = child;
                    break;
                }
            }
            return linkToRemove;
        }

        /// <summary>
        /// Returns all links with specified registration class.
        /// </summary>
        /// <param name="parent">Parent</param>
        /// <param name="regClass">Registration class id</param>
        /// <returns>found links</returns>
        public static Entity[] FindChildLinks(Entity parent, string regClass)
        {
            System.Collections.ArrayList result = new System.Collections.ArrayList();
            EntityEnumeration children = parent.children();
            while (children.hasMoreElements())
            {
                Entity child = children.next();
                if (child.getMetaInfo().TheRegistrationClass == regClass)
                {
                    result.Add(child);
                }
            }
            // Returns an empty array, not null, when no child matches.
            return (Entity[])result.ToArray(typeof(Entity));
        }

        /// <summary>
        /// Removes children links with specified metaclass.
        /// </summary>
        /// <param name="parent">Parent</param>
        /// <param name="metaclass">Metaclass</param>
        public static void DeleteChildLinks(Entity parent, string metaclass)
        {
            EntityEnumeration children = parent.children();
            while (children.hasMoreElements())
            {
                Entity child = children.next();
                if (child.getUniqueName().getMetaclass() == metaclass)
                {
                    // A VetoException from delete is caught, so a vetoed child stays and the loop
                    // goes on with the rest; other exceptions propagate.
                    try
                    {
                        child.delete();
                    }
                    catch (VetoException)
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Removes children links with specified metaclass.Skip link with specified id
        /// </summary>
        /// <param name="parent">Parent</param>
        /// <param name="metaclass">Metaclass</param>
        /// <param name="skippedId">skipped id</param>

        public static void DeleteChildLinks(Entity parent, string metaclass, int skippedId)
        {
            EntityEnumeration children = parent.children();
            while (children.hasMoreElements())
            {
                Entity child = children.next();
                // Same as the two-argument overload, except that the child whose id equals
                // skippedId is kept.
                if (child.getUniqueName().getMetaclass() == metaclass && skippedId != child.getUniqueName().getID())
                {
                    try
                    {
                        child.delete();
                    }
                    catch (VetoException)
                    {
                    }
                }
            }
        }
        #endregion

        #region general utils

        /// <summary>
        /// Creates QualifiedName for entity in the context of anchor.If anchor is null - returns fully qualified name
        /// If names are equals- return short name
        /// </summary>
        /// <param name="entity">model entity</param>
        /// <param name="anchor">anchor</param>
        /// <returns>qualified name</returns>
        public static string GetEntityQName(Entity entity, Entity anchor)
        {
            string name = null;
            Entity diagram1 = Elrevia.Together.OpenAPI3.Model.Utils.ModelSearchHelper.FindDiagramForEntity(entity, true);
            Entity diagram2 = Elrevia.Together.OpenAPI3.Model.Utils.ModelSearchHelper.FindDiagramForEntity(anchor, true);
            // Diagrams are compared by id. When no diagram is found for either entity, the
            // qualified name is used.
            if (diagram1 != null && diagram2 != null && diagram1.getUniqueName().getID() == diagram2.getUniqueName().getID())
            {
                name = entity.getPropertyValue("$name");
            }
            else
            {
                name = entity.getPropertyValue("$qualified_name");
            }
            return name;
        }

        #endregion

        #region  verification
        /// <summary>
        /// Checks if the class name is valid one.
        /// </summary>
        /// <param name="className">class name.</param>
        /// <returns>true if class name is valid one</returns>
        public static bool IsValidClassName(string className)
        {
            // The message is received and discarded; the result is that of the two-argument
            // overload.
            string dummy;
            return IsValidClassName(className, out dummy);
        }

        /// <summary>
        /// Checks if the class name is valid one.
        /// </summary>
        /// <param name="className">class name.</param>
        /// <param name="message">message</param>
        /// <returns>true if class name is valid one</returns>
        public static bool IsValidClassName(string className, out string message)
        {
            bool result = true;
            message = null;
            return result;
        }

        #endregion
    }
}

namespace Elrevia.Together.UMLDiagrams1x.Common.Utils {

    /// <summary>
    /// Classifies model elements by their registration class.
    /// </summary>
    public class Types
    {
        #region defines
        #region Types

        /// <summary>
        /// The static constructor reads these arrays once; changing them afterwards does not change
        /// the sets that the checks use.
        /// </summary>
        internal static string[] TYPE_CLASSES = new string[] { 
                                                        "rc:design:Interface", 
                                                        "rc:design:Class", 
                                                        "rc:design:AssociationClass"  
                                                      };

        #endregion

        #region Classifiers

        internal static string[] CLASSIFIER_CLASSES = new string[] { 
                                                          "rc:design:Interface", 
                                                          "rc:design:Class", 
                                                          "rc:design:AssociationClass"  
                                                        };

        #endregion

        #region Owners

        internal static string[] OWNER_CLASSES = new string[] { 
                                                          "rc:design:Interface", 
                                                          "rc:design:Class", 
                                                          "rc:design:AssociationClass"  
                                                        };

        #endregion

        #region Type metatypes

        /// <summary>
        /// The metaclasses of the type classes: what a type chooser offers and lets select.
        /// </summary>
        internal static string[] PREDEFINED_TYPE_METATYPES = new string[] { 
                                                          "mt:design:Interface", 
                                                          "mt:design:Class", 
                                                          "mt:design:AssociationClass"  
                                                        };

        #endregion

        #region Unique elements

        internal static string[] UNIQUE_ELEMENT_CLASSES = new string[] { 
                                                         "rc:design:Interface",   
                                                         "rc:design:Class",       
                                                         "rc:design:AssociationClass",  
                                                         "rc:design:Operation",   
                                                         "rc:design:Constructor",  
                                                         "rc:design:Attribute",   
                                                         "rc:design:Namespace"  
                                                       };

        #endregion
        #endregion

        #region fields



        /// <summary>
        /// Static sets shared by all callers for the life of the process; entries added through the
        /// Add methods stay for every later check.
        /// </summary>
        private static Elrevia.Together.InternalAPI.Util.Hashset m_types = new Elrevia.Together.InternalAPI.Util.Hashset();
        private static Elrevia.Together.InternalAPI.Util.Hashset m_classifiers = new Elrevia.Together.InternalAPI.Util.Hashset();
        private static Elrevia.Together.InternalAPI.Util.Hashset m_uniqueElements = new Elrevia.Together.InternalAPI.Util.Hashset();
        #endregion

        #region  static constructor
        /// <summary>
        /// Static constructor.
        /// </summary>
        static Types()
        {
            // Runs once before Types is first used, so the sets hold the default classes before
            // any Add call.
            m_types.AddRange(TYPE_CLASSES);
            m_classifiers.AddRange(CLASSIFIER_CLASSES);
            m_uniqueElements.AddRange(UNIQUE_ELEMENT_CLASSES);
        }


        #endregion

        #region methods
        /// <summary>
        ///Determines whether element is type element. 
        /// </summary>
        /// <param name="element">model element.</param>
        /// <returns>true - if this is type</returns>
        public static bool IsTypeElement(Element element)
        {
            // Looks up the element's registration class from MetaInfoUtils, so only exact
            // registration-class strings such as rc:design:Class match.
            return (m_types.Contains(Elrevia.Together.InternalAPI.Util.MetaInfoUtils.GetMetaInfo(element).TheRegistrationClass));
        }

        /// <summary>
        /// Determines whether element is classifier
        /// </summary>
        /// <param name="element">model element.</param>
        /// <returns>true - if this is a classifier</returns>
        public static bool IsClassifier(Element element)
        {

            // Reads m_classifiers, the set that AddTypes extends.
            return (m_classifiers.Contains(Elrevia.Together.InternalAPI.Util.MetaInfoUtils.GetMetaInfo(element).TheRegistrationClass)); 
        }


        /// <summary>
        /// Determines whether element is unique element. 
        /// </summary>
        /// <param name="element">model element.</param>
        /// <returns>true - if this is a unique element</returns>
        public static bool IsUnique(Element element)
        {
            // Reads m_uniqueElements, which starts with the seven default classes and grows
            // through AddUniqueElements.
            return (m_uniqueElements.Contains(Elrevia.Together.InternalAPI.Util.MetaInfoUtils.GetMetaInfo(element).TheRegistrationClass));

        }
        /// <summary>
        /// Adds registration classes that are recognised as classifiers.
        /// </summary>
        /// <param name="types">model element classes</param>
        public static void AddTypes(System.Collections.ICollection types)
        {
            // Extends m_classifiers, the set read by IsClassifier and the Classifier property.
            m_classifiers.AddRange(types);
        }

        /// <summary>
        /// Adds registration classes that are recognised as types.
        /// </summary>
        /// <param name="types">model element classes</param>
        public static void AddClassifiers(System.Collections.ICollection types)
        {
            // Extends m_types, the set read by IsTypeElement.
            m_types.AddRange(types);
        }


        /// <summary>
        /// Adds new unique model elements classes (such as Interface, Class, AssociationClass, Operation, Constructor, Attribute, Namespace)
        /// </summary>
        /// <param name="elements">model element classes</param>
        public static void AddUniqueElements(System.Collections.ICollection elements)
        {
            // Extends m_uniqueElements; IsUnique and any later UniqueElements copies see the
            // additions.
            m_uniqueElements.AddRange(elements);
        }

        /// <summary>
        /// The registration classes recognised as classifiers, the targets of a type link (written
        /// from the class diagram's attribute, operation, constructor and parameter data).
        /// </summary>
        public static string[] Classifier
        {
            get
            {
                // Builds a new array from the set's current contents on each get, so callers may
                // change it without affecting the set.
                string[] classifiers = new string[m_classifiers.Count];
                m_classifiers.CopyTo(classifiers, 0);
                return classifiers;
            }
        }

        /// <summary>
        /// Returns copy of unique element classes
        /// </summary>
        public static Elrevia.Together.InternalAPI.Util.Hashset UniqueElements
        {
            get { return m_uniqueElements.Clone(); }
        }
        #endregion
    }

}
