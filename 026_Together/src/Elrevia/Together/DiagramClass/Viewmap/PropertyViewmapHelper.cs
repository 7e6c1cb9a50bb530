/*
 * Converts a property model entity to and from its one-line diagram text, and hooks that
 * conversion to in-place editing. PropertyTranslator.getDisplayString builds "name:type" or "type
 * name" behind a visibility sign, from the alias or name and the type. parseDisplayString reads
 * edited text into visibility, modifier flags, name and type. PropertyInplace reads its text from
 * the shape and calls the parser when an edit ends with changed or previously empty text.
 */
namespace Elrevia.Together.DiagramClass.Viewmap
{
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;

using Elrevia.Together.DiagramBasics.Shapes.Node;
using Elrevia.Together.DiagramBasics.InplaceEditor;
using Elrevia.Together.DiagramBasics.Viewmap;
using Elrevia.Together.DiagramClass.CommonFacilities;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
	
////viewmap section
internal class PropertyTranslator
{
    /// <summary>
    /// Missing options default to FULL detail and the built-in format value. At every level except
    /// NAME_ONLY the type and visibility sign are added. Example: name "count" and type "int" give
    /// "count:int" in the default layout or "int count" in prolog, with the sign in front.
    /// </summary>
    public static String getDisplayString(
        Entity                  entity,
        IDiagramOptions         options)
    {
        int detailLevel = DetailLevelFilter.FULL;
        int memberFormat = 1;
        
        object option = options.getOption(ViewmapProperties.DETAIL_LEVEL);
        if(option != null)
        {
            detailLevel = (int)option;
        }

        option = options.getOption(ViewmapProperties.MEMBER_FORMAT);
        if(option != null)
        {
            memberFormat = (int)option;
        }
        
        StringBuilder 
            buffer = new StringBuilder();
        // The name lookup uses the ClassProperties alias and name keys, and the alias wins when it
        // is non-empty.
        String 
            realName = entity.getPropertyValue(ClassProperties.ALIAS);
        if(realName == null || realName.Length == 0)
        {
            realName = entity.getPropertyValue(ClassProperties.NAME);
        }
        buffer.Append(realName);

        if(detailLevel != DetailLevelFilter.NAME_ONLY)
        {
            String
                attrType = getAttributeType(entity);
            if(memberFormat == MemberFormatFilter.PROLOG_FORMAT)
            {
                // The type is inserted at position 0 before the sign is, so the sign ends up
                // first.
                buffer.Insert(0, " ");
                buffer.Insert(0, attrType);
            } 
            else
            {
                buffer.Append(":");
                buffer.Append(attrType);
            }
            String 
                visibilitySign = ViewmapUtil.getVisibilitySign(entity.getPropertyValue("Visibility"));
            buffer.Insert(0, visibilitySign );
        }
        return buffer.ToString();
    }

    /// <summary>
    /// Returns the short type name, unless TypeName's qualifier (everything before its last dot)
    /// equals the parent's Namespace; then the part after that dot is used. With namespace "A.B",
    /// "A.B.Item" gives "Item".
    /// </summary>
    private static String getAttributeType(Entity attrMap)
    {
        Entity parent = attrMap.getParent();
        string nameSpace = parent.getPropertyValue("Namespace");
        String 
            fullType = attrMap.getPropertyValue(AttributeProperties.TYPE_NAME);
        
        String 
            type = attrMap.getPropertyValue(AttributeProperties.SHORT_TYPE);
        
        String
            sub_qualifier = null;
        if(fullType != null)
        {
            int
                last_dot = fullType.LastIndexOf('.');								
            if(last_dot > 0)
            {
                sub_qualifier = fullType.Substring(0, last_dot);
                if(nameSpace.Equals(sub_qualifier))
                {
                    type = fullType.Substring(last_dot + 1, fullType.Length - (last_dot + 1));
                }
            }
        }

        return type;
    }

    /// <summary>
    /// Blank text shows an error message and changes nothing. Otherwise spacing is normalised, a
    /// leading visibility character is stored and stripped, and words are read by position. "static
    /// int count" sets the static flag, TYPE_NAME "int" and the name "count"; "count:int" sets the
    /// name "count" and the type "int".
    /// </summary>
    public static void parseDisplayString(
        String str,
        Entity entity,
        IDiagramOptions options)
    {
        if(str == null || str.Trim().Length == 0)
        {
            MessageBox.Show(ResManager.CallerResourceProvider().GetString("ErrorMessage.Property"),
			ResManager.CallerResourceProvider().GetString("ErrorMessage.Title"));
            return;
        }
        
        str = alterCollapsedSpaces(str);

        String attrVisibility = ViewmapUtil.getVisibilityValue(str[0]);
        if(attrVisibility != null)
        {
            InplaceUtils.setPropertyValue(entity, "Visibility", attrVisibility);
            str = str.Substring(1);
        }

        // The whole text is split into words; unlike operations, parentheses get no special
        // handling.
        String [] attrArray = str.Split(new char[]{ ' ', '\t'});

        bool 
            isTypePresent = str.IndexOf(':') != -1;

        int 
            visibilityValue = -1;//no visibility modifier is present

        for(int i=0; i<attrArray.Length; i++)
        {                
            String 
                metaName="";
            // Without a colon, the second-to-last word is written as the type and is never checked
            // as a modifier; with a colon this branch never runs.
            if(i == attrArray.Length - 2 && !isTypePresent)//type based on colon
            {
                InplaceUtils.setPropertyValue(entity, 
                    AttributeProperties.TYPE_NAME, 
                    attrArray[i] );
            }
            else if(i == attrArray.Length - 1 || (isTypePresent && attrArray[i].IndexOf(':') != -1))//name
            {
                if(isTypePresent)
                {
                    // The word holding the colon is split as "name:type"; words after it
                    // belong to the type.
                    String[] vp = attrArray[i].Split(new char[]{':'});
                    alterAttribute(entity, vp[0]);
					InplaceUtils.setPropertyValue(entity, 
                        AttributeProperties.TYPE_NAME, 
                        (vp[1] + " " + String.Join(" ", attrArray, i + 1, attrArray.Length - i - 1)).Trim() );
                    break;
                }
                alterAttribute(entity, attrArray[i]);
                break;
            }
            else 
            {   
				// Keyword matching ignores case. Unknown words and visibility words skip the flag
				// write, and flags are only ever set to true, never cleared.
				if(attrArray[i].ToLower().Equals("static"))
                {
                    metaName=AttributeProperties.IS_STATIC;
                }
                else if(attrArray[i].ToLower().Equals("abstract"))
                {
                    metaName=AttributeProperties.IS_ABSTRACT;
                }
                else if(attrArray[i].ToLower().Equals("override"))
                {
                    metaName=AttributeProperties.IS_OVERRIDE;
                }
                else if(attrArray[i].ToLower().Equals("new"))
                {
                    metaName=AttributeProperties.IS_NEW;
                }
                else if(attrArray[i].ToLower().Equals("extern"))
                {
                    metaName=AttributeProperties.IS_EXTERN;
                }
                else if(attrArray[i].ToLower().Equals("virtual"))
                {
                    metaName=AttributeProperties.IS_VIRTUAL;
                }
                else if(attrArray[i].ToLower().Equals("public"))
				{
					metaName=null;
					visibilityValue=VisibilityKindFilter.PUBLIC;
				}
				else if(attrArray[i].ToLower().Equals("private"))
				{
					metaName=null;
					visibilityValue=VisibilityKindFilter.PRIVATE;
				}
				else if(attrArray[i].ToLower().Equals("protected"))
				{
					metaName=null;
					// internal and protected combine into INTERNAL_PROTECTED in either order;
					// other visibility words replace the earlier value.
					if(visibilityValue == VisibilityKindFilter.INTERNAL)
					{
						// internal protected
						visibilityValue=VisibilityKindFilter.INTERNAL_PROTECTED;
					}
					else
					{
						visibilityValue=VisibilityKindFilter.PROTECTED;	
					}
				}
				else if(attrArray[i].ToLower().Equals("internal"))
				{
					metaName=null;
					if(visibilityValue == VisibilityKindFilter.PROTECTED)
					{
						// internal protected
						visibilityValue=VisibilityKindFilter.INTERNAL_PROTECTED;
					}
					else
					{
						visibilityValue=VisibilityKindFilter.INTERNAL;
					}
				}
                if(metaName != null && metaName.Length > 0)
                {                       
                    InplaceUtils.setPropertyValue(entity, metaName, 
                        PropConverter.getInstance().Bool2Str(true));
                }
            }
        }
        // A visibility keyword, written here after the loop, overrides any value set from the
        // leading sign character.
        if(visibilityValue!=-1)
        {
            InplaceUtils.setPropertyValue(entity, "Visibility", visibilityValue.ToString());
        }
    }

    /// <summary>
    /// Writes the new name into the AttributeProperties alias when the entity has a non-empty one,
    /// otherwise into the name.
    /// </summary>
    private static void alterAttribute(Entity entity, string newName)
    {
        String
            alias = entity.getPropertyValue(AttributeProperties.ALIAS);
        if(alias != null && alias.Length > 0)
        {
			InplaceUtils.setPropertyValue(entity, AttributeProperties.ALIAS, newName);
        }
        else
        {
			InplaceUtils.setPropertyValue(entity, AttributeProperties.NAME, newName);
        }
    }

    /// <summary>
    /// Collapses space and tab runs into one space, trims the ends and removes spaces next to
    /// colons, so "count : int" becomes "count:int".
    /// </summary>
    private static String alterCollapsedSpaces(String str)
    {
        StringBuilder
            sb = new StringBuilder();
        
        String [] 
            elems = compactArray(str.Split(new char[]{ ' ', '\t' }));

        for(int i=0; i<elems.Length; i++)
        {
            sb.Append(elems[i]);
            if(i != elems.Length - 1 && 
                !elems[i].EndsWith(":") && 
                !elems[i + 1].StartsWith(":") )
            {
                sb.Append(' ');
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// Removes the null and empty strings left by splitting on repeated separators, keeping the
    /// order.
    /// </summary>
    private static String[] compactArray(String [] array)
    {
        ArrayList ar = new ArrayList();
        for(int i=0; i<array.Length; i++)
        {
            if(array[i] != null && array[i].Length > 0)
            {
                ar.Add(array[i]);
            }
        }
        return (String [])ar.ToArray(typeof(String));
    }
}
	
/// <summary>
/// Bridges the property row's in-place editor to PropertyTranslator, using the same reparse rule as
/// the operation editor.
/// </summary>
internal class PropertyInplace : PropertyShapeInplace
{	
    public PropertyInplace(InnerMemberShape shape) : 
        base(shape, null )
    {
    }

    public override void OnEditFinished(String newValue)
    {
        String
            oldValue = this.Text;
        // Reparses when the old text was empty or differs from the new one; identical non-empty
        // text is ignored.
        if ( oldValue == null || oldValue.Length == 0  || !oldValue.Equals(newValue))
        {
            PropertyTranslator.parseDisplayString(newValue, 
                this.Reference.getEntity(), this.getOptions());
        }
    }
		
    public override String Text 
    {
        get
        {
            // Reads the text shown on the shape, which the cast requires to be a TextShape.
            return ((TextShape)Shape).Text;
        }
    }
}
}
