/*
 * Converts between an attribute's model properties and the single line shown in a class shape.
 * getDisplayString builds that line from the alias or name, a type shortened by getType, an
 * optional initial value and a visibility sign, as chosen by the detail-level and member-format
 * options. parseDisplayString reads an edited line back and writes visibility, initial value,
 * modifier flags, type and name into the entity through InplaceUtils. Both "name:type" and "type
 * name" forms are accepted, and OutSetShapeNameTo writes the name to whichever of Alias or $name
 * the display uses.
 */
using Elrevia.Together.DiagramBasics.InplaceEditor;
using Elrevia.Together.DiagramBasics.InternalViewmapAccess;
using Elrevia.Together.DiagramBasics.Viewmap;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Properties;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;

using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;

namespace Elrevia.Together.DiagramClass.Viewmap
{
    public class AttributeTranslator
    {

        public static String getDisplayString(Reference reference, IDiagramOptions options)
        {
            // Defaults stand for absent options: detail level 2 and format 1.
            int memberDetailLevel = 2;
            int memberFormat = 1;
            Object memberDetailLevelObj = options.getOption("Diagram.DetailLevel");
            if (memberDetailLevelObj != null) memberDetailLevel = (int)memberDetailLevelObj;
            Object memberFormatObj = options.getOption("Diagram.MemberFormat");
            if (memberFormatObj != null) memberFormat = (int)memberFormatObj;
            StringBuilder sb = new StringBuilder();
            String alias = (reference.getEntity() as PropertyMap).getPropertyValue("Alias");
            // A non-empty Alias is shown in place of $name.
            if ((alias == null) || (alias.Length == 0))
            {
                alias = (reference.getEntity() as PropertyMap).getPropertyValue("$name");
            }
            sb.Append(alias);
            // Detail level 1 shows the bare name, with no type or visibility sign.
            if (memberDetailLevel != 1)
            {
                String type = getType(reference);
                // Format 2 puts the type first: name "count" and type "int" give "int count"; any
                // other format gives "count:int".
                if (memberFormat == 2)
                {
                    sb.Insert(0, " ");
                    sb.Insert(0, type);
                }
                else
                {
                    sb.Append(":");
                    sb.Append(type);
                }
                // The initial value is shown only at level 3, as in "count:int=0", and only when
                // non-empty.
                if (memberDetailLevel == 3)
                {
                    String initialValue = (reference.getEntity() as PropertyMap).getPropertyValue("InitialValue");
                    if ((initialValue != null) && (initialValue.Length > 0))
                    {
                        sb.Append("=");
                        sb.Append(initialValue);
                    }
                }
                String visibility = ViewmapUtil.getVisibilitySign((reference.getEntity() as PropertyMap).getPropertyValue("Visibility"));
                // The sign is inserted at index 0 last, so it precedes the type in format 2 and
                // the name otherwise.
                sb.Insert(0, visibility);

            }
            return sb.ToString();
        }

        /// <summary>
        /// Returns the type name without its qualifier when that qualifier equals the Namespace of
        /// the attribute's parent, otherwise "$shortType": with Namespace "A.B", "A.B.Foo" gives
        /// "Foo" and "C.Foo" gives the short type.
        /// </summary>
        private static String getType(Reference reference)
        {
            Entity entityClass = (reference.getEntity() as Element).getParent();

            String identifier = (entityClass as PropertyMap).getPropertyValue("Namespace");

            String typeName = (reference.getEntity() as PropertyMap).getPropertyValue("TypeName");
            String tipElementString = (reference.getEntity() as PropertyMap).getPropertyValue("$shortType");

            String tipElementQualifier = null;
            int lastDotNameLevel = typeName.LastIndexOf('.');
            // A type name with no dot, or a dot only at position 0, keeps "$shortType".
            if (lastDotNameLevel > 0)
            {
                // extract the type qualifier to check perhaps the qualifier can be removed
                tipElementQualifier = typeName.Substring(0, lastDotNameLevel);
                if (identifier.Equals(tipElementQualifier))
                {
                    tipElementString = typeName.Substring(lastDotNameLevel + 1, (typeName.Length) - (lastDotNameLevel + 1));
                }
            }

            return tipElementString;
        }

        /// <summary>
        /// Blank or empty input shows an error box and changes nothing in the entity.
        /// </summary>
        public static void parseDisplayString(String str, Entity entity, IDiagramOptions options)
        {
            if ((str == null) || (str.Trim().Length == 0))
            {
                MessageBox.Show(
                                    ResManager.CallerResourceProvider().GetString("ErrorMessage.Field"),
                                    ResManager.CallerResourceProvider().GetString("ErrorMessage.Title")
                                );
                return;
            }

            // Collapses runs of blanks and drops blanks around colons, so "  x  :  int" becomes
            // "x:int".
            str = removeAdditionalSpaces(str);

            // A leading visibility sign is written and stripped; a visibility keyword found later
            // overrides it at the end.
            String visibility = ViewmapUtil.getVisibilityValue(str[0]);
            if (visibility != null)
            {
                InplaceUtils.setPropertyValue(entity, "Visibility", visibility);
                str = str.Substring(1);
            }

            // Text after the first '=' is the initial value; an empty one is not written, so
            // InitialValue is only ever set here, never cleared.
            int index = str.IndexOf('=');
            String value = null;
            if (index != -1)
            {
                value = str.Substring(index + 1, (str.Length - (index + 1))).Trim();
                str = str.Substring(0, index);
                str = str.TrimEnd();
                if ((value != null) && (value.Length > 0))
                {
                    InplaceUtils.setPropertyValue(entity, "InitialValue", value);
                }
            }
            String[] tokens = str.Split(new char[] { ' ', '\t' });

            // The presence of a colon anywhere decides between the "name:type" and "type name"
            // forms.
            bool colonPresents = str.IndexOf(':') != -1;
            int modifier = -1;
            int tokensCount = tokens.Length;
            for (int i = 0; i < tokensCount; i++)
            {
                String prop = "";
                // Without a colon the second-last token is the type and the last the name: "static
                // int count" sets Static, TypeName "int" and name "count". A single token sets
                // only the name.
                if ((i == (tokensCount - 2)) && !colonPresents)
                {
                    InplaceUtils.setPropertyValue(entity, "TypeName", tokens[i]);
                }
                else if ((i == (tokensCount - 1)) || (colonPresents && (tokens[i].IndexOf(':') != -1)))
                {
                    if (colonPresents)
                    {
                        // The token holding the colon is split into a name and a type, and
                        // tokens after it belong to the type; removeAdditionalSpaces strips the
                        // blanks around a colon, so "x : int" still becomes one token.
                        String[] varTypePair = tokens[i].Split(new Char[] { ':' });
                        OutSetShapeNameTo(entity, varTypePair[0]);

                        InplaceUtils.setPropertyValue(entity, "TypeName", (varTypePair[1] + " " + String.Join(" ", tokens, i + 1, tokensCount - i - 1)).Trim());
                    }
                    else
                    {
                        OutSetShapeNameTo(entity, tokens[i]);
                    }
                    // Tokens after the name are never read as modifiers.
                    break;
                }
                else
                {
                    // Keywords are matched case-insensitively; an unknown token before the name
                    // leaves prop empty and is ignored.
                    if (tokens[i].ToLower().Equals("static"))
                    {
                        prop = "Static";
                    }
                    else if (tokens[i].ToLower().Equals("new"))
                    {
                        prop = "New";
                    }
                    else if (tokens[i].ToLower().Equals("const"))
                    {
                        prop = "Const";
                    }
                    else if (tokens[i].ToLower().Equals("readonly"))
                    {
                        prop = "ReadOnlyModifier";
                    }
                    // modifiers
                    else if (tokens[i].ToLower().Equals("public"))
                    {
                        prop = null;
                        modifier = 0;
                    }
                    else if (tokens[i].ToLower().Equals("private"))
                    {
                        prop = null;
                        modifier = 4;
                    }
                    else if (tokens[i].ToLower().Equals("protected"))
                    {
                        prop = null;
                        // "internal protected" gives 3 then 1; "protected internal" is handled by
                        // the matching check under "internal".
                        if (modifier == 3)
                        {
                            modifier = 1;
                        }
                        else
                        {
                            modifier = 2;
                        }
                    }
                    else if (tokens[i].ToLower().Equals("internal"))
                    {
                        prop = null;
                        if (modifier == 2)
                        {
                            modifier = 1;
                        }
                        else
                        {
                            modifier = 3;
                        }
                    }

                    // Flags are only ever set to true; leaving a keyword out does not clear a flag
                    // set earlier.
                    if ((prop != null) && (prop.Length > 0))
                    {
                        InplaceUtils.setPropertyValue(entity, prop, PropConverter.getInstance().Bool2Str(true));
                    }
                }
            }
            // Written after the loop, so a keyword beats a leading visibility sign.
            if (modifier != -1)
            {
                InplaceUtils.setPropertyValue(entity, "Visibility", modifier.ToString());
            }
            return;
        }
        /// <summary>
        /// Writes the new name to Alias when the entity already has a non-empty one, else to $name,
        /// matching what getDisplayString shows.
        /// </summary>
        private static void OutSetShapeNameTo(Entity entityToSetTo, String mstrAttributeName)
        {
            String alias = (entityToSetTo as PropertyMap).getPropertyValue("Alias");
            if ((alias != null) && (alias.Length > 0))
            {
                InplaceUtils.setPropertyValue(entityToSetTo, "Alias", mstrAttributeName);
            }
            else
            {
                InplaceUtils.setPropertyValue(entityToSetTo, "$name", mstrAttributeName);
            }
        }

        /// <summary>
        /// Rejoins tokens with single spaces but none next to a colon: tokens "x", ":", "int"
        /// rebuild as "x:int".
        /// </summary>
        private static String removeAdditionalSpaces(String strCurrent)
        {
            StringBuilder strBuilder = new StringBuilder();

            String[] tokens = strCurrent.Split(new char[] { ' ', '\t' });
            tokens = removeNullTokens(tokens);
            for (int i = 0; i < tokens.Length; i++)
            {
                strBuilder.Append(tokens[i]);
                if ((i != (tokens.Length - 1)) && !tokens[i].EndsWith(":") && !tokens[i + 1].StartsWith(":"))
                {
                    strBuilder.Append(' ');
                }
            }
            return strBuilder.ToString();
        }

        /// <summary>
        /// Split on repeated blanks yields empty strings; these are dropped here.
        /// </summary>
        private static String[] removeNullTokens(String[] tokens)
        {
            ArrayList tokenList = new ArrayList();

            for (int i = 0; i < tokens.Length; i++)
            {
                if ((tokens[i] != null) && (tokens[i].Length > 0))
                {
                    tokenList.Add(tokens[i]);
                }
            }
            return tokenList.ToArray(typeof(String)) as String[];
        }
    }
}
