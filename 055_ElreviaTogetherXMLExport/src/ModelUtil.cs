/*
 * Static helpers that classify model elements by metaclass, registration class and meta type,
 * build TypedElement descriptions of parameters, return types and attributes for the XML schema,
 * and produce and resolve the string IDs used to cross-reference elements. Most kind tests first
 * check the registration class for an "eco:" value and then fall back to lists of "mt:" meta
 * types. getParameters picks its source by ModelExporter's language, and both sources pass each
 * parameter to getType, which fills names, IDs, modifiers, direction, defaults and type references
 * resolved through findEntity and getContainingPackage. IDs with the "ID=" prefix come from unique
 * names and resolve back through getEntityByID; the hash-based "ID2", "ID3" and "ID4" forms return
 * null there.
 */
namespace Elrevia.Together.XMLExport
{



    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Elrevia.Together.XMLExport.Schema;
    using Elrevia.Together.XMLExport.Schema.Types;
    using Elrevia.Together.XMLExport.Schema.BaseTypes;
    using Elrevia.Together.OpenAPI3.Model.Elements;
    using Elrevia.Together.OpenAPI3.Model.Enums;
    using Elrevia.Together.OpenAPI3.Model.Utils;

    using Schema;

    using Property = Elrevia.Together.OpenAPI3.Model.Elements.Property;
    using Model = Elrevia.Together.OpenAPI3.Model.Elements.Model;



    public class ModelUtil
    {



        #region ->. Utility

        /// <summary>
        /// Taken from the element's unique name; a null element throws NullReferenceException.
        /// </summary>
        public static string metaclass (Element element)
        {
            return element.getUniqueName ().getMetaclass ();
        }

        /// <summary>
        /// Reads the "$registrationClass" property of the entity ModelSearchHelper.GetEntity
        /// returns for the element.
        /// </summary>
        public static string regClass (Element element)
        {
            return ModelSearchHelper.GetEntity(element).getPropertyValue ("$registrationClass");
        }

        /// <summary>
        /// Looks up the meta info registered for the element's registration class and returns its
        /// meta type string.
        /// </summary>
        public static string metatype (Element element)
        {
            return ModelAccess.getInstance ().getMetaInfo (regClass (element)).TheMetaType;
        }

        /// <summary>
        /// Constructors are recognised by meta type, and additionally by a "constructor" stereotype
        /// only when the export language is "design".
        /// </summary>
        public static bool isConstructor (Element element)
        {
            string type = metatype (element);

            return "mt:Constructor".Equals (type) || ((element.hasPropertyValue ("@stereotype", "constructor")
                && "design".Equals(ModelExporter.getLanguage())));
        }

        /// <summary>
        /// Both operands are strings, so == compares values here; a null element is not a
        /// classifier.
        /// </summary>
        public static bool isClassifier (Element element)
        {
            if (element == null)
                return false;

            if (regClass (element) == "eco:Class")
                return true;

            string metaType = metatype (element);

            return "mt:Class".Equals (metaType)
                || "mt:Interface".Equals (metaType)
                || "mt:Struct".Equals (metaType)
                || "mt:Enum".Equals (metaType)
                || "mt:Module".Equals (metaType)
                || "mt:Delegate".Equals (metaType)
                || "mt:design:Interface".Equals (metaType)
                || "mt:design:Class".Equals (metaType)
                || "mt:design:AssociationClass".Equals (metaType)
                ;
        }

        public static bool isPackage (Element element)
        {
            if (regClass (element) == "eco:Package")
                return true;

            string metaType = metatype (element);

            return "mt:Namespace".Equals (metaType)
                || "mt:design:Namespace".Equals (metaType);
        }

        /// <summary>
        /// A design-language operation counts as a method only when its parent is a classifier, so
        /// operations owned by packages or other elements are excluded.
        /// </summary>
        public static bool isMethod (Element element)
        {
            if (regClass (element) == "eco:Operation")
                return true;

            string metaType = metatype (element);

            return "mt:Operator".Equals (metaType)
                || "mt:Operation".Equals (metaType)
                || "mt:Destructor".Equals (metaType)
                || "mt:Constructor".Equals (metaType)
                || "mt:Indexer".Equals (metaType)
                || ("mt:design:Operation".Equals (metaType) && isClassifier (element.getParent ()));
        }

        /// <summary>
        /// Tests the registration class only, unlike isClassifier, which recognises delegates by
        /// their "mt:Delegate" meta type.
        /// </summary>
        public static bool isDelegate (Element element)
        {
            string registrationClass = regClass(element);
            return "rc:Delegate".Equals (registrationClass);
        }

        /// <summary>
        /// Three routes give true: the "eco:Attribute" registration class, one of the
        /// attribute-like meta types (including design attributes owned by a classifier), or, when
        /// no meta type exists, a part, port or collaboration-occurrence metaclass owned by a
        /// classifier.
        /// </summary>
        public static bool isAttribute (Element element)
        {
            if (regClass (element) == "eco:Attribute")
                return true;

            string metaType = metatype (element);

            if (metaType != null)
            {
                if ("mt:Attribute".Equals (metaType)
                    || "mt:Property".Equals (metaType)
                    || "mt:Event".Equals (metaType)
                    || "mt:EnumValue".Equals (metaType))
                    return true;
                else if ("mt:design:Attribute".Equals (metaType) && isClassifier (element.getParent ()))
                    return true;
            }
            else
            {
                // The metaclass fallback applies only when meta info gave no meta type.
                metaType = metaclass (element);

                if ("Part20".Equals (metaType)
                    || "Port20".Equals (metaType)
                    || "CollaborationOccurrence20".Equals (metaType))
                    if (isClassifier (element.getParent ())) {
                        return true;
                    }
            }

            return false;
        }

        /// <summary>
        /// Matches either the source meta type or the metaclass used by enumeration literals.
        /// </summary>
        public static bool isEnumValue (Element element)
        {
            return "mt:EnumValue".Equals (metatype (element))
                || "EnumerationLiteral".Equals (metaclass (element));
        }

        public static bool isProperty (Element element)
        {
            return "mt:Property".Equals (metatype (element));
        }

        public static bool isEvent (Element element)
        {
            return "mt:Event".Equals (metatype (element));
        }

        public static bool isIndexer (Element element)
        {
            return "mt:Indexer".Equals (metatype (element));
        }

        public static bool isOperator (Element element)
        {
            return "mt:Operator".Equals (metatype (element));
        }

        /// <summary>
        /// Compares case-insensitively, so "True" and "TRUE" also qualify; without the property the
        /// result is false.
        /// </summary>
        public static bool isSubroutine (Element element)
        {
            return element.hasProperty ("$issubroutine")
                && "true".Equals (element.getPropertyValue ("$issubroutine").ToLower ());
        }
        
        /// <summary>
        /// Joins the distinct "$g$name" values of the generic parameters with commas in their
        /// listed order; for parameters named T and U the result is "T,U", and an element without
        /// generic parameters yields an empty string.
        /// </summary>
        public static string getTemplateparamsText(Element element)
        {
            string text = "";
            PropertyEnumeration templateparams = element.properties("$generic_parameters");
            if(templateparams != null && templateparams.hasMoreElements())
            {
                List<string> uniquenames = new List<string>();
                while(templateparams.hasMoreElements())
                {
                    Property param = templateparams.next();
                    PropertyMap spm = param.getSubproperties();
                    string name = spm.getPropertyValue("$g$name");
                    if(!uniquenames.Contains(name))
                    {
                        uniquenames.Add(name);
                        text += name;
                        if(templateparams.hasMoreElements())
                            text += ",";
                    }

                }
            }
            return text;
        }
        public static string name (Element element)
        {
            return element.getPropertyValue (XMLPropertySet.NAME);
        }

        /// <summary>
        /// A VetoException from the model is swallowed, so a refused rename leaves the name
        /// unchanged and reports nothing to the caller.
        /// </summary>
        public static void setName (Element element, string name)
        {
            try
            {
                element.setPropertyValue (XMLPropertySet.NAME, name);
            }
            catch (VetoException)
            {
            }
        }

        public static bool isProject (Element element)
        {
            return "Project".Equals (metaclass (element));
        }

        /// <summary>
        /// The "design" language takes parameters from child Parameter entities; every other
        /// language reads them from the parameters property.
        /// </summary>
        internal static TypedElement[] getParameters (Entity entity)
        {
            if ("design".Equals(ModelExporter.getLanguage()))
                return getParameters_design(entity);
            else
                return getParameters_source(entity);
        }

        /// <summary>
        /// Returns null, not an empty array, when reading fails; the exception is logged. Each
        /// child entity with metaclass Parameter goes through getType with the operation as parent,
        /// so its ID comes from its own unique name.
        /// </summary>
        internal static TypedElement[] getParameters_design (Entity entity)
        {
            ArrayList parameters = new ArrayList ();

            try
            {
                EntityEnumeration childEntities = entity.childEntities ();
                Entity           temp;

                while (childEntities.hasMoreElements ())
                {
                    temp = childEntities.next ();
                    if ("Parameter".Equals(metaclass(temp)))
                    {
                        TypedElement param = getType(entity.getModel(), temp, XMLPropertySet.TYPE, null, "Parameter", entity);
                        parameters.Add (param);
                    }
                }
            }
            catch (Exception e)
            {
                Tracer.error ("Problem with parameters " + e.Message + "\n" + e.StackTrace, null);
                return null;
            }

            // Copies into a typed array in child order.
            TypedElement[] rtn = new TypedElement[parameters.Count];
            for (int i = 0; i < rtn.Length; i++)
                rtn[i] = parameters[i] as TypedElement;

            return rtn;
 	}

        /// <summary>
        /// Each entry of the parameters property is a subproperty map rather than an entity, so
        /// getType gives it an "ID3=" hash ID built with the owning entity. Failure is logged and
        /// yields null.
        /// </summary>
        internal static TypedElement[] getParameters_source (Entity entity)
	{
            ArrayList parameters = new ArrayList ();

            try
            {
                PropertyEnumeration propertyEnum = entity.properties(XMLPropertySet.PARAMETERS);
                Property            property;
                PropertyMap         parameter;
                TypedElement        params_;

                while (propertyEnum.hasMoreElements ())
                {
                    property  = propertyEnum.next ();
                    parameter = property.getSubproperties ();

                    params_ = getType(entity.getModel(), parameter, XMLPropertySet.TYPE, null, "Parameter", entity);
                    parameters.Add (params_);
                }
            }
            catch (Exception e)
            {
                Tracer.error ("Problem with parameters " + e.Message + " \n" + e.StackTrace, null);
                return null;
            }

            TypedElement[] rtn = new TypedElement[parameters.Count];
            for (int i = 0; i < rtn.Length; i++)
                rtn[i] = parameters[i] as TypedElement;

            return rtn;
	}

        /// <summary>
        /// Returns the first non-empty value among the short type name, return type, type and
        /// second type properties, tried in that order; null when none is set.
        /// </summary>
        public static string getType(PropertyMap element)
	{
	    string type = null;
            
	    if (element.hasProperty(XMLPropertySet.SHORT_TYPENAME))
		type = element.getPropertyValue(XMLPropertySet.SHORT_TYPENAME);

	    if (type == null || type.Length <= 0)
	       if (element.hasProperty(XMLPropertySet.RETURN_TYPE))
		   type = element.getPropertyValue(XMLPropertySet.RETURN_TYPE);

	    if (type == null || type.Length <= 0)
	       if (element.hasProperty(XMLPropertySet.TYPE))
		   type = element.getPropertyValue(XMLPropertySet.TYPE);

            if (type == null || type.Length <= 0)
               if (element.hasProperty(XMLPropertySet.TYPE2))
                   type = element.getPropertyValue(XMLPropertySet.TYPE2);

            return type;
        }

        /// <summary>
        /// Builds a slash-terminated modifier string: param_in and param_out and param_ref set give
        /// "in/out/ref/". Ref takes precedence over byval, and under the "vbnet" language a
        /// parameter with no modifiers gets "byval/".
        /// </summary>
        private static string ATTR_AND_OP_TEXT(PropertyMap element)
        {
            String text = "";
            if(element.getPropertyValue("param_in")!=null)
                text += "in/";
            if(element.getPropertyValue("param_out")!=null)
                text += "out/";
            if(element.getPropertyValue("param_ref")!=null)
                text += "ref/";
            else if(element.getPropertyValue("param_byval")!=null)
                text += "byval/";
            else if(text.Length == 0 && "vbnet".Equals(ModelExporter.getLanguage()))
                text = "byval/";
            return text;

        }
        
        /// <summary>
        /// Fills a TypedElement, reusing the one passed in or creating one of createType. Name, ID,
        /// multiplicity, modifiers, direction, default and ordering are set first, so a "void" type
        /// returns with those but no type information. The type is then written as a plain
        /// primitive string, as a library type, or as a typeref ID to a model entity.
        /// </summary>
        internal static TypedElement getType (Model model, PropertyMap element, string propertyName, TypedElement type, string createType, Element parent)
        {
            if (type == null)
                type = new TypedElement(createType);

            string elementName = element.getPropertyValue (XMLPropertySet.NAME);

            // Return types do not carry the element's name.
            if (elementName != null && elementName.Length > 0 && !XMLPropertySet.RETURN_TYPE.Equals(propertyName))
                type.setElementName (new XSString (elementName));

            if (element != null)
                type.setId (new XSString (getID (element, parent)));
            
            String typeString  = getType(element);
            String referencedID = element.getPropertyValue(XMLPropertySet.TYPE_REFERENCED_ELEMENT);
            
            // Return types fall back to the separate return-type reference when no type reference
            // is set.
            if(referencedID  == null || referencedID.Length <= 0)
              if(XMLPropertySet.RETURN_TYPE.Equals(propertyName))
                 referencedID = element.getPropertyValue(XMLPropertySet.RETURN_TYPE_REFERENCED_ELEMENT);
            
            if (element.hasProperty(XMLPropertySet.PARAM_MULTIPLICITY)) {
                string multiplicity = element.getPropertyValue(XMLPropertySet.PARAM_MULTIPLICITY);
                if (multiplicity != null)
                    type.setMultiplicity(new XSString(multiplicity));
            }

            String modifierText = ATTR_AND_OP_TEXT(element);
            if (modifierText.Length > 0)
            {
                type.setModifiers(new XSString(modifierText));
            }

            if (element.hasProperty(XMLPropertySet.PARAM_DIRECTION)) {
                // An "undefined" direction is treated as no direction.
                String direction = element.getPropertyValue(XMLPropertySet.PARAM_DIRECTION);
                if (direction != null && !"undefined".Equals(direction))
                    type.setDirection(new XSString(direction));
            }

            if (element.hasProperty(XMLPropertySet.PARAM_DEFAULTVALUE))
            {
                string defaultValue = element.getPropertyValue (XMLPropertySet.PARAM_DEFAULTVALUE);
                if (defaultValue != null)
                    type.setDefaultValue (new XSString (defaultValue));
            }
            // Runs after the parameter default, so an initial value overwrites a default value
            // when both are present.
            if (element.hasProperty(XMLPropertySet.INITIAL_VALUE))
            {
                string defaultValue = element.getPropertyValue (XMLPropertySet.INITIAL_VALUE);
                if (defaultValue != null)
                    type.setDefaultValue (new XSString (defaultValue));
            }
            if (element.hasProperty(XMLPropertySet.ATTR_IS_ORDERED)) {
                string isOrdered = element.getPropertyValue(XMLPropertySet.ATTR_IS_ORDERED);
                if (isOrdered != null)
                    type.setIsOrdered(new XSBoolean("true"));
            }

            if("void".Equals(typeString))
                return type;
                
            // Can't return immediately because the parameter might be an array
            if (typeString != null
                    && typeString.EndsWith ("[]"))                
            {
                type.setIsArray (new XSBoolean (true));
                typeString = typeString.Substring (0, typeString.Length - 2);
            }                
                                
            // A reference ID that matches no entity also leaves typeEntity null, so the type is
            // then written as a primitive string.
            Entity typeEntity = (referencedID == null)
                ? null
                : findEntity (referencedID);

            // Type not defined by an entity, meaning that either (1) type is a datatype, which is ignored; or (2) XMI did not write
            // out information about the type, which is the case for references.
            if (typeEntity == null)
            {
                type.setType (new XSString (typeString));
                type.setIsPrimitive (new XSBoolean (true));
            }
                
            // Type is specified with respect to a library; it's a shared type, used by existing publishers, or defined by the user.
            else if (getContainingPackage(typeEntity).getPropertyValue (XMLPropertySet.LIBRARY_PACKAGE) != null)
            {
                // Prefers the library type's full name, falling back to the type text when the
                // full name is empty.
                String typeRef = ((PropertyMap) typeEntity).getPropertyValue(XMLPropertySet.FULL_NAME);
                if (typeRef != null && typeRef.Length != 0)
                    type.setType(new XSString(typeRef));
                else
                    type.setType (new XSString (typeString));
                
                // We can only write out a generic entity for primitive types.
                if ("string".Equals(typeString.ToLower())
                        || "object".Equals(typeString.ToLower()))
                    type.setIsPrimitive (new XSBoolean (true));
                else
                {
                    // Library types other than string and object are written with the library
                    // entity's name as their system type.
                    type.setSystemType (new XSString (name (typeEntity)));
                    type.setIsPrimitive (new XSBoolean (false));
                }
            }
            
            // Type is specified using an identifier to some entity
            else
            {
                // Model-defined types are linked by the referenced entity's "ID=" ID, which
                // getEntityByID can resolve again.
                type.setTyperef (new XSString (getID (typeEntity)));
                type.setType (new XSString (typeString));
                type.setIsPrimitive (new XSBoolean (false));
            }

            return type;            
	}

        /// <summary>
        /// For example, a unique-name ID of 42 gives "ID=42", which getEntityByID turns back into
        /// findEntity("42").
        /// </summary>
        public static string getID(Element element)
        {
            return "ID=" + element.getUniqueName().getID();
        }

        /// <summary>
        /// Elements get their unique-name ID. Plain property maps get "ID3=" plus the parent's and
        /// the map's hash codes joined by an underscore, or "ID2=" plus the map's hash code without
        /// a parent. A null map gives null.
        /// </summary>
        public static string getID (PropertyMap element, Element parent)
        {
            if (element is Element)
                return getID (element as Element);
            else if (element != null)
            {
                if (parent != null)
                    return "ID3=" + parent.GetHashCode().ToString() + "_" + element.GetHashCode().ToString();

                return "ID2=" + element.GetHashCode().ToString();
            }

            return null;
        }
        
        /// <summary>
        /// Reads the enumeration to its end, joining each "$g$spec" value with commas and hashing
        /// the joined text together with the parent's hash. The enumeration is used up afterwards,
        /// and null is returned when either argument is null.
        /// </summary>
        public static string getID (PropertyEnumeration element, Element parent)
        {
            if (element != null && parent != null)
            {
                String combinedKeys = "";
                while (element.hasMoreElements ())
                {
                    Property prop = (Property) element.next ();
                    combinedKeys += prop.getSubproperties().getPropertyValue("$g$spec");
                    if (element.hasMoreElements ())
                        combinedKeys += ",";
                }

                return "ID4=" + parent.GetHashCode().ToString() + "_" + combinedKeys.GetHashCode().ToString();
            }
            
            return null;
        }
                      
        /// <summary>
        /// Only "ID=" IDs resolve; the three-character prefix is removed before lookup, and any
        /// other form or null gives null.
        /// </summary>
        public static Entity getEntityByID(String ID)
        {
            if (ID != null && ID.StartsWith("ID=")) {
                string biID = ID.Substring(3);
                return findEntity(biID);
            }
            return null;
        }

        /// <summary>
        /// Elements whose registration class has no meta info are not diagrams.
        /// </summary>
        public static bool isDiagram(Element element)
        {
            MetaInfo metaInfo = ModelAccess.getInstance().getMetaInfo(regClass(element));

            if (metaInfo == null)
        	return false;

            return "Category_Diagram".Equals(metaInfo.TheMetaCategory);
        }
        
        /// <summary>
        /// A design element is one without the "$isSourceCode" property that is not a classifier,
        /// diagram, link or package.
        /// </summary>
        public static bool isDesignElement(Element element)
        {
            return !element.hasProperty ("$isSourceCode") && !isClassifier (element) && !isDiagram (element) && !isLink (element) && !isPackage (element);
        }


        public static bool isLink(Element element)
        {
            MetaInfo metaInfo = ModelAccess.getInstance().getMetaInfo(regClass(element));
            
            if (metaInfo == null)
        	return false;

            return "Category_Link".Equals(metaInfo.TheMetaCategory);
        }

        /// <summary>
        /// Starts from the parent, so a package passed in yields its enclosing package or project,
        /// not itself. Returns null when no Package or Project ancestor exists, and for a null
        /// entity.
        /// </summary>
        public static Entity getContainingPackage (Entity modelEntity)
        {
            if (modelEntity == null)
                return null;
                
            Entity parentEntity = modelEntity.getParent ();
                
            while(parentEntity != null 
                    && !"Package".Equals (metaclass (parentEntity))
                    && !"Project".Equals (metaclass (parentEntity))) 
            {
                parentEntity.getUniqueName().getID();               
                parentEntity = parentEntity.getParent();   
            }
            
            return parentEntity;
        }
        
        /// <summary>
        /// Looks the ID up as a string first, then as an integer. A non-numeric ID that fails the
        /// first lookup makes Int32.Parse throw; that exception, like a failed cast to Entity, is
        /// logged and gives null.
        /// </summary>
        public static Entity findEntity(string id)
        {
            Entity groundMaterial = null;

            try {
                if (id != null) {
                    groundMaterial = (Entity) ModelAccess.getInstance().findElement(id);
                    if(groundMaterial == null)
                        groundMaterial = (Entity) ModelAccess.getInstance().findElement(Int32.Parse(id));
                    return groundMaterial;
                }
            }
            catch (Exception e) {
                Tracer.error (e, null);
                return null;
            }
            
            return null;
        }

       	/// <summary>
       	/// The walk starts at the descendant itself, so an entity is its own ancestor. Entities are
       	/// matched by unique name rather than by reference, and a null argument gives false.
       	/// </summary>
       	public static bool isAncestor (Entity ancestorEntity, Entity descendantEntity)
        {
            if(ancestorEntity == null || descendantEntity == null)
                return false;

            for(Entity parentEntity = descendantEntity; parentEntity != null; parentEntity = parentEntity.getParent())
                if (parentEntity.getUniqueName().Equals(ancestorEntity.getUniqueName()))
                    return true;

            return false;
        }

        public static bool isActivation (Element item)
        {
            // Both operands are strings, so == compares values.
            return "Activation" == metaclass (item);
        }
        /// <summary>
        /// Null counts as special; otherwise true only for the listed registration classes.
        /// </summary>
        public static bool isSpecial (Element item)
        {
            if (item == null)
                return true;

            string registrationClass = regClass(item);

            return registrationClass != null && (
                        "rc:design:AssociationClassLinkAspect".Equals(registrationClass) ||
			"rc:design:AssociationClassConnectorAspect".Equals(registrationClass) ||
			"rc:design:AssociationClassConnectorAspect20".Equals(registrationClass) ||
			"rc:design:AssociationClassLinkAspect20".Equals(registrationClass) ||
			"rc:AssociationClassLinkAspect" .Equals(registrationClass)||    
			"rc:sc:AssociationClassConnectorAspect".Equals(registrationClass)||
			"Interaction Container".Equals(registrationClass)||
			"Interaction Container Link".Equals(registrationClass)||
			"SequenceDiagram20_LinkToInteraction".Equals(registrationClass) ||
			"ValueSpecification".Equals(registrationClass) ||
			"CollaborationOccurrenceOwningClassifierLink20".Equals(registrationClass) ||
			"UML20:Collaborations:CollaborationOccurrence:+type".Equals(registrationClass));
        }

        /// <summary>
        /// Keeps the text after the last backslash, replaces spaces with underscores and appends
        /// ".html": "diagrams\Main View" becomes "Main_View.html". With no backslash, LastIndexOf
        /// gives -1, so the whole value is used.
        /// </summary>
        public static string getFilename (ReferenceCollection refcol)
        {
            string name = refcol.getPropertyValue("$file");

            return name.Substring(name.LastIndexOf("\\")+1).Replace(' ', '_')+".html";
        }

        /// <summary>
        /// True as soon as any generic parameter has a non-blank "$g$spec" value; an entity without
        /// generic parameters gives false.
        /// </summary>
        public static bool isInstantiation (Entity element)
        {
            if (element == null)
                return false;

            PropertyEnumeration propertyEnum = element.properties("$generic_parameters");
            if (propertyEnum == null)
                return false;
            while (propertyEnum.hasMoreElements()) 
            {
                Property property = propertyEnum.next();
                PropertyMap parameter = property.getSubproperties();
                String value = parameter.getPropertyValue("$g$spec");
                if (value != null && value.Trim().Length > 0)
                	return true;
	    }
            return false;
        }
        #endregion



    }



}
