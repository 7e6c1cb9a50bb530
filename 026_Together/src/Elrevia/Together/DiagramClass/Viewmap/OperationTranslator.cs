/*
 * Converts an operation model entity to and from its one-line diagram text. getDisplayString
 * builds the text from the alias or name, the parameters, the return type and the visibility sign,
 * shaped by the diagram's detail level and member format options. parseDisplayString, called when
 * an in-place edit ends, splits edited text into visibility, modifier flags, name and return type
 * and writes them back to the entity. Both directions rely on compactArray and on the name-based
 * constructor check, which decides whether a return type is shown or stored.
 */
namespace Elrevia.Together.DiagramClass.Viewmap
{
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;

using Elrevia.Together.DiagramBasics.InplaceEditor;
using Elrevia.Together.DiagramBasics.Viewmap;
using Elrevia.Together.DiagramBasics.Shapes.Node;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Diagram.Shape;

using Elrevia.Together.DiagramClass.CommonFacilities;
using Elrevia.Together.ModelBasics.BasicPerformers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Resources.ResourcesAccess;
using Elrevia.Together.OpenAPI3.Model.Enums;

internal class OperationTranslator 
{
    ////viewmap
    public static String getDisplayString(
        Entity entity,
        IDiagramOptions options)
    { 
        // These defaults apply only when the option is absent; a present option must be a boxed
        // int, or the cast throws.
        int detailLevel = DetailLevelFilter.FULL;
        int memberFormat = 1;
        
        object option = options.getOption(ViewmapProperties.DETAIL_LEVEL);
        if(option!=null)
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
        
        // The alias wins over the plain name when it is non-empty; the same test decides which of
        // the two alterAttribute overwrites after an edit.
        String 
            realName = entity.getPropertyValue(OperationProperties.ALIAS);
        if(realName == null || realName.Length == 0)
        {
            realName = entity.getPropertyValue(
                OperationProperties.NAME);
        }
        buffer.Append(realName);

        // The parenthesised parameter list is emitted only when the detail level equals ALL; at
        // other levels only the name, type and sign appear.
        if(detailLevel == DetailLevelFilter.ALL )
        {
            String 
                parameters = entity.getPropertyValue(
                    OperationProperties.PARAMS);
                        
            StringBuilder         
                args = new StringBuilder();

            String [] 
                paramArray = parameters.Split(new char[] { ',' });
            // Splitting on commas and dropping empty pieces means "int a,,int b" yields two
            // entries, not three.
            paramArray = compactArray(paramArray);
            for(int i = 0; i < paramArray.Length; i ++)
            {
                // Each entry is split on spaces, tabs and line breaks; the last word is treated as
                // the parameter name and the earlier words as its type, and entries with fewer
                // than two words are left out.
                String [] elems = paramArray[i].Trim().Split(
					new char[] { ' ', '\t', '\n', '\r' });
                elems = compactArray(elems);
                 
                if(elems.Length >= 2)
                {
                    if(i > 0)
                        args.Append(", ");

                    // Prolog format keeps the declared order, so "ref int count" stays "ref int
                    // count"; the other format moves the last word first, giving "count:ref int".
                    if(memberFormat == MemberFormatFilter.PROLOG_FORMAT)
                    {
                        for(int ii = 0; ii < elems.Length - 1; ii ++)
                        {
                            args.Append(elems[ii].Trim()).Append(' ');
                        }
							
                        args.Append(elems[elems.Length - 1]);
                    }
                    else
                    {
                        args.Append(elems[elems.Length - 1]).Append(':');
                        // The ii < Length - 2 test puts single spaces between the type words and
                        // none after the last one.
                        for(int ii = 0; ii < elems.Length - 1; ii ++)
                        {
                            args.Append(elems[ii].Trim());
                            if(ii < elems.Length - 2) 
                                args.Append(' ');
                        }
                    }
                }
            }
            buffer.Append("(");
            buffer.Append(args.ToString());
            buffer.Append(")"); 
        }


        // Every level except NAME_ONLY adds the return type and the visibility sign. Example,
        // non-prolog, ALL, name getSize, parameter "int a", type int: "getSize(a:int):int", then
        // the sign in front.
        if(detailLevel != DetailLevelFilter.NAME_ONLY)
        {
            // Constructors and destructors, recognised by the name matching the class, get no
            // return type.
            if(!isConstructorOrDestructor(entity, realName))
            {
                String
                    returnType = getReturnType(entity);

                if(memberFormat == MemberFormatFilter.PROLOG_FORMAT)
                {
                    // The type is inserted at position 0 before the visibility sign is, so the
                    // sign ends up first: sign, type, space, name.
                    buffer.Insert(0, " ");
                    buffer.Insert(0, returnType);
                }
                else
                {
                    buffer.Append(":");
                    buffer.Append(returnType);
                }
            }
            String 
                visibilitySign = ViewmapUtil.getVisibilitySign(
				entity.getPropertyValue("Visibility"));
            buffer.Insert(0, visibilitySign );
        }
        return buffer.ToString();
    }

	/// <summary>
	/// Returns the short type name, unless TypeName's qualifier (everything before its last dot)
	/// equals the parent's Namespace; then the part after that dot is used. With namespace "A.B",
	/// "A.B.Size" gives "Size", while "C.Size" keeps SHORT_TYPE.
	/// </summary>
	private static string getReturnType(Entity entity)
	{
		Entity parent = entity.getParent();
		String nameSpace = parent.getPropertyValue("Namespace");
		String
			fullType = entity.getPropertyValue("TypeName");
		
		String 
			type = entity.getPropertyValue(OperationProperties.SHORT_TYPE);
		
		String
			sub_qualifier = null;
		if(fullType != null)
		{
			int
				last_dot = fullType.LastIndexOf('.');								
			// The last_dot > 0 test skips names with no dot and names whose only dot is the first
			// character.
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
    /// Flag-based test: returns true when any of the constructor, constructor-initializer or
    /// destructor properties holds a value other than null or "0".
    /// </summary>
    private static bool isConstructorOrDestructor(
        Entity       entity)
    {
        String 
            isCtor = entity.getPropertyValue(OperationProperties.IS_CTOR);
        String 
            isCtorInit = entity.getPropertyValue(OperationProperties.IS_CONSTRUCTOR_INITIALIZER);
        String 
            isDtor = entity.getPropertyValue(OperationProperties.IS_DTOR);
        if( (isCtor == null || isCtor.Equals("0")) &&
            (isCtorInit == null || isCtorInit.Equals("0")) &&
            (isDtor == null || isDtor.Equals("0")) )
        {
            return false;
        }
        else
        {
            return true;
        }
    }

    /// <summary>
    /// Name-based test: members of an interface never count. Otherwise the name must equal the
    /// class name or the class name with a leading "~", so "Foo" and "~Foo" match in class Foo. A
    /// null name gives false.
    /// </summary>
    private static bool isConstructorOrDestructor(Entity entity, String name)
    {
        Entity 
            parent = entity.getParent();
        if( parent.getUniqueName().getMetaclass().Equals(MetaclassFilter.INTERFACE) )
        {
            return false;
        }

        String 
            className = parent.getPropertyValue(ClassProperties.NAME);
        
        return (name != null && 
            (name.Equals(className) || name.Equals( "~" + className)));
    }

    ////in-place
    public static void parseDisplayString(
        String str,
        Entity entity,
        IDiagramOptions options)
    {
        // Blank text is rejected with a message box, and the entity is left unchanged.
        if(str == null || str.Trim().Length == 0)
        {
			MessageBox.Show(ResManager.CallerResourceProvider().GetString("ErrorMessage.Method"),
				ResManager.CallerResourceProvider().GetString("ErrorMessage.Title"));
			return;
        }
        
        // Spacing is normalised first, so later splits on spaces see one separator per gap and
        // "name : type" has become "name:type".
        str = alterCollapsedSpaces(str);
        
        String
			returnType = "";
       
        int
            detailLevel = DetailLevelFilter.FULL;
        int
            memberFormat = 1;

        object option = options.getOption(ViewmapProperties.DETAIL_LEVEL);
        if(option!=null)
        {
            detailLevel = (int)option;
        }

        option = options.getOption(ViewmapProperties.MEMBER_FORMAT);
        if(option != null)
        {
            memberFormat = (int)option;
        }
        
        // A recognised leading visibility character is stored and stripped. A visibility keyword
        // later in the text overrides it, because that value is written after the word loop.
        String visibility = ViewmapUtil.getVisibilityValue(str[0]);
        if(visibility != null)
        {
            InplaceUtils.setPropertyValue(entity, "Visibility", visibility);
            str = str.Substring(1);
        }

        // Only the first '(' and the first ')' are used; without both, the whole text goes to the
        // word loop and no return type comes from after the parenthesis.
        int
            lparPos = str.IndexOf('(');
        int
            rparPos = str.IndexOf(')');

        String
            tmpStr = str;
        //case 1: with method params
        //example: getSize() : int 
        if(lparPos != -1 && rparPos != -1)
        {
            ///get method params
            tmpStr = str.Substring(0, lparPos );///filter params and return type
            String 
                parameters = str.Substring(lparPos + 1, rparPos - lparPos - 1)  ;//get params
            String
                returnTypeTmp = str.Substring(rparPos + 1, str.Length - rparPos - 1);
            
            ///1. method params
            if(parameters != null && parameters.Length > 0)
            {
                if(parameters.IndexOf(':') != -1 )
                {
                    ///->{name: type}
                    String 
                        [] args = parameters.Split(new char[]{ ',' });
                    StringBuilder
                        sb = new StringBuilder();
                    for(int i=0; i<args.Length; i++)
                    {
                        String 
                            [] nv = args[i].Split(new char []{ ':' });
                        if(nv.Length == 2)
                        {
							sb.Append(nv[1].Trim() + " " + nv[0].Trim());
                        }
                        else
                        {
                            sb.Append(nv[0].Trim());
                        }
                        if(i < args.Length-1) sb.Append(", ");
                    }
                    parameters = sb.ToString();
                }
            }
            ///2. return type
			if(returnTypeTmp != null && returnTypeTmp.Length > 0 )
			{
				// The text after ')' is trimmed of colons and spaces, so "getSize():int" yields
				// the return type "int".
				returnType = returnTypeTmp.Trim(new char[] { ':', ' ' }); ///return type
			}
        }

		String
			temp = tmpStr; //all except params and return type				

		// The words before the parenthesis get their roles from position: the last is the name,
		// the one before it is the return type when no colon is present, and earlier ones are
		// checked as modifiers.
		String
			[] attrArray = temp.Split(new char[]{ ' ', '\t'});

		// With a colon in the text before the parameters, the type comes from "name:type" in the
		// word holding the colon, plus any words after it, instead of from the word before the name.
		bool 
			isReturnTypePresent = tmpStr.IndexOf(':') != -1;

		int 
			visibilityValue = -1;//no visibility modifier is present

		bool 
			isOperatorStatement = false;

		// Example "static Foo operator +": "static" sets the Static flag, and "Foo" matches no
		// keyword. "operator" in second-to-last place makes "Foo" the return type, and "+" is
		// stored as the name "operator +".
		for(int i=0; i<attrArray.Length; i++)
		{                
			String 
				metaName="";
			// A word in second-to-last place is never checked as a modifier, so in "public
			// getSize" the word "public" becomes the return type.
			if(i == attrArray.Length - 2 && !isReturnTypePresent)//return type based on colon
			{   
				if("operator".Equals(attrArray[i]) && i > 0)
				{
					returnType = attrArray[i - 1];
					isOperatorStatement = true;
				}
				else
				{
					returnType = attrArray[i];
				}
			}
			else if(i == attrArray.Length - 1 || (isReturnTypePresent && attrArray[i].IndexOf(':') != -1))//name
			{					
				// The last word is the name, or with a colon the word holding it, split as
				// "name:type"; words after that word belong to the type.
				if(isReturnTypePresent)
				{
					String[] vp = attrArray[i].Split(new char[]{':'});
					alterAttribute(entity, vp[0], isOperatorStatement);
					returnType = (vp[1] + " " + String.Join(" ", attrArray, i + 1, attrArray.Length - i - 1)).Trim();
					break;
				}
				else
				{
					alterAttribute(entity, attrArray[i], isOperatorStatement);
					break;
				}
			}				
			else 
			{   
				// Keyword matching ignores case. Unknown words leave metaName empty and visibility
				// words set it to null; both skip the flag write below.
				if(attrArray[i].ToLower().Equals("operator"))
				{
					isOperatorStatement = true;
				}
				else if(attrArray[i].ToLower().Equals("static"))
				{
					metaName = OperationProperties.STATIC;

				}
				else if(attrArray[i].ToLower().Equals("abstract"))
				{
					metaName = OperationProperties.ABSTRACT;

				}
				else if(attrArray[i].ToLower().Equals("override"))
				{
					metaName = OperationProperties.OVERRIDE;

				}
				else if(attrArray[i].ToLower().Equals("new"))
				{
					metaName = OperationProperties.NEW;

				}
				else if(attrArray[i].ToLower().Equals("extern"))
				{
					metaName = OperationProperties.EXTERN;

				}
				else if(attrArray[i].ToLower().Equals("virtual"))
				{
					metaName = OperationProperties.VIRTUAL;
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
					// internal and protected combine into INTERNAL_PROTECTED in either order; any
					// other visibility word simply replaces the earlier value.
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
				if(metaName!=null && metaName.Trim().Length>0)
				{
					// Flags are only ever set to true here; a modifier missing from the text
					// leaves its stored flag as it was.
					InplaceUtils.setPropertyValue(entity, metaName,PropConverter.getInstance().Bool2Str(true));
				}
			}
		}
		// The value -1 means no visibility keyword was seen, so any value set from the leading
		// sign character stays.
		if(visibilityValue!=-1)
		{
			InplaceUtils.setPropertyValue(entity, "Visibility", visibilityValue.ToString());
		}

        // NAME is read after the edit; alterAttribute changed it only when the entity had no
        // alias. The return type is written only when it is non-empty and the operation is not a
        // constructor or destructor by name.
        String realName = entity.getPropertyValue(OperationProperties.NAME);
		if(!isConstructorOrDestructor(entity, realName) && returnType!=null && returnType.Trim().Length > 0)
		{
			InplaceUtils.setPropertyValue(entity, OperationProperties.RETURN_TYPE_NAME, returnType );
		}
    }

    /// <summary>
    /// Writes the edited name to the alias when the entity has a non-empty one, otherwise to the
    /// name; for operator statements "operator " is prefixed first.
    /// </summary>
    private static void alterAttribute(Entity entity, string newName, bool isOperatorStatement)
    {
        
		if (isOperatorStatement)
		{
			newName = "operator " + newName;
		}


        String
            alias = entity.getPropertyValue(OperationProperties.ALIAS);
        if(alias != null && alias.Length > 0)
        {
			InplaceUtils.setPropertyValue(entity, OperationProperties.ALIAS, newName);
        }
        else
        {
			InplaceUtils.setPropertyValue(entity, OperationProperties.NAME, newName);
        }
    }

    /// <summary>
    /// Collapses runs of spaces and tabs into one space, trims the ends and drops spaces beside
    /// colons: "a  :  int" splits into "a", ":", "int" and rejoins as "a:int".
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
    /// Drops null and empty entries from a split result and keeps the order, so "a,,b" split on
    /// commas becomes {"a", "b"}.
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
}
