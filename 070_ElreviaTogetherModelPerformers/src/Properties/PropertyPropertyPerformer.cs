/*
 * Handles property members, meaning members with get and set accessors. The names it reports are a
 * fixed set plus the element's tag names. GetValue reads accessor presence, Delphi accessor
 * references, type text and type reference IDs, and accessor bodies from the underlying
 * SciCompoundMember. When the parent is registered as "mt:Interface", abstract is forced on and
 * bodies are hidden. CanSetValue either returns true or throws VetoException. SetValue writes
 * bodies, type text and type references itself and hands every other name to the base performer.
 * Errors other than vetoes are logged rather than passed on.
 */
using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Properties;
using static Elrevia.Together.OpenAPI3.Model.Utils.Propertypaths.Elements;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.SCI;


namespace Elrevia.Together.ModelPerformers.Properties 
{
    /// <summary>
    /// Indexers reuse this class through IndexerPropertyPerformer.
    /// </summary>
    public class PropertyPropertyPerformer : SciPropertyPerformer 
    {
        private const String MTPROP_ABSTRACT = "$abstract";

        /// <summary>
        /// Filled once by the static constructor. PropertyNames copies it, so callers never hold
        /// this instance.
        /// </summary>
        private static Hashset MY_PROPERTIES = new Hashset();
        
        private const string PROP_GETTER = "$Getter";
        private const string PROP_GETTER_REF = "getterReference";
        private const string PROP_SETTER = "$Setter";
        private const string PROP_SETTER_REF = "setterReference";
        private const String MTPROP_TYPENAME = "$typeName";
        private const String MTPROP_SHORTTYPE = "$shortType";
        private const String MTPROP_TYPE_REF = "$TypeRefElement";
        
        static PropertyPropertyPerformer() 
        {
            MY_PROPERTIES.Add(MTPROP_ABSTRACT);
            MY_PROPERTIES.Add(PROP_ALIAS);
            MY_PROPERTIES.Add(PROP_ASSOCIATES);
            MY_PROPERTIES.Add(PROP_DOCCOMMENT);
            MY_PROPERTIES.Add(PROP_BODY_GETTER);
            MY_PROPERTIES.Add(PROP_BODY_SETTER);
            MY_PROPERTIES.Add(PROP_EXTERN);
            MY_PROPERTIES.Add(PROP_GETTER);
            MY_PROPERTIES.Add(PROP_GETTER_REF);
            MY_PROPERTIES.Add(PROP_LANGUAGE);
            MY_PROPERTIES.Add(PROP_NAME);
            MY_PROPERTIES.Add(PROP_NEW);
            MY_PROPERTIES.Add(PROP_OVERRIDE);
            MY_PROPERTIES.Add(PROP_OUTPUT);
            MY_PROPERTIES.Add(PROP_PARAMS);
            MY_PROPERTIES.Add(PROP_PRECONDITIONS);
            MY_PROPERTIES.Add(PROP_POSTCONDITIONS);
            MY_PROPERTIES.Add(PROP_READONLY);
            MY_PROPERTIES.Add(PROP_SEALED);
            MY_PROPERTIES.Add(PROP_SEMANTICS);
            MY_PROPERTIES.Add(PROP_SETTER);
            MY_PROPERTIES.Add(PROP_SETTER_REF);
            MY_PROPERTIES.Add(MTPROP_SHORTTYPE);
            MY_PROPERTIES.Add(PROP_STATIC);
            MY_PROPERTIES.Add(PROP_STEREOTYPE);
            MY_PROPERTIES.Add(MTPROP_TYPENAME);
            MY_PROPERTIES.Add(MTPROP_TYPE_REF);
            MY_PROPERTIES.Add(PROP_VISIBILITY);
            MY_PROPERTIES.Add(PROP_VIRTUAL);
            MY_PROPERTIES.Add(PROP_CODE);
            MY_PROPERTIES.Add(PROP_SINCE);
        }
        
        protected override string GetValue(Element element, string propName) 
        {
            string value = null;
            // Is null when the code element is not a SciCompoundMember. Cases that use it then
            // throw, the catch below logs the error, and the value stays null.
            SciCompoundMember entity = SciUtils.FindCodeElement(element) as SciCompoundMember;
            
            try {
                switch(propName) {
                    case MTPROP_ABSTRACT :
                        MetaInfo metaInfoChild = ModelAccess.getInstance().getMetaInfo(((PropertyMap) element.getParent()).getPropertyValue("$registrationClass"));
                        // A parent registered as "mt:Interface" makes every member report abstract
                        // as "True". The == here compares string contents.
                        if("mt:Interface" == metaInfoChild.TheMetaType) {
                            value = Boolean.TrueString;
                        }
                        else {
                            value = base.GetValue(element, propName);
                        }
                        break;
                        
                    case PROP_GETTER :
                        // Reports "True" or "False" depending on whether a Property_Get accessor
                        // exists.
                        value = (HasAccessor(entity, SciElementKind.Property_Get)).ToString();
                        break;
                    case PROP_GETTER_REF :
                        // References are only read for "delphi" members. Other languages, or an
                        // accessor that is not a SciReference, give null.
                        if("delphi".Equals(entity.Language)) {
                            SciReference getterRef = GetAccessor(entity, SciElementKind.Property_Get) as SciReference;
                            if(getterRef != null)
                                value = getterRef.ReferenceText;
                        }
                        break;
                    case PROP_SETTER :
                        value = (HasAccessor(entity, SciElementKind.Property_Set)).ToString();
                        break;
                    case PROP_SETTER_REF :
                        if("delphi".Equals(entity.Language)) {
                            SciReference accessorRef = GetAccessor(entity, SciElementKind.Property_Set) as SciReference;
                            if(accessorRef != null) {
                                value = accessorRef.ReferenceText;
                            }
                        }
                        break;
                    
                    
                    case MTPROP_TYPENAME :
                        // The canonical text of the type, while "$shortType" below gives the text
                        // as written.
                        value = entity.Type.GetCanonicalText();
                        break;
                
                    case MTPROP_SHORTTYPE :
                        value = entity.Type.GetText();
                        break;    
                       
                    case MTPROP_TYPE_REF :
                        // The type must be a SciReference, or the cast fails and the value ends up
                        // null. An unresolved model node gives "-1". Otherwise the value is the
                        // node's unique ID as a string, which CanSetValue and SetValue parse back.
                        Element refElement = SciHelperAccess.SciHelper.FindModelNode((SciObject) ((SciReference) entity.Type).ReferencedElement);
                        value = (refElement == null) ? "-1" : refElement.getUniqueName().getID().ToString();
                        break;
                                
                    case PROP_BODY_GETTER:
                        MetaInfo metaInfoParent = ModelAccess.getInstance().getMetaInfo(((PropertyMap) element.getParent()).getPropertyValue("$registrationClass")); 
                        // No body is shown for a member of an interface, or when this element's
                        // "$abstract" value is "True". Otherwise GetBody is used.
                        if( (metaInfoParent.TheMetaType == "mt:Interface")
                         || (((PropertyMap) element).getPropertyValue(MTPROP_ABSTRACT) == Boolean.TrueString) ) {
                            value = null;
                        }
                        else {
                            value = GetBody(entity, SciElementKind.Property_Get);
                        }
                        break; 
                    
                    case PROP_BODY_SETTER:
                        MetaInfo metaInfoParent2 = ModelAccess.getInstance().getMetaInfo(((PropertyMap) element.getParent()).getPropertyValue("$registrationClass"));
                        if( (metaInfoParent2.TheMetaType == "mt:Interface")
                         || (((PropertyMap) element).getPropertyValue(MTPROP_ABSTRACT) == Boolean.TrueString) ) {
                            value = null;
                        }
                        else {
                            value = GetBody(entity, SciElementKind.Property_Set);
                        }
                        break; 
                    
                    default :
                        value = base.GetValue(element, propName);
                        break;
                }
            }
            catch (Exception e) {
                GlobalLog.Instance.TraceException ("ModelPerformers", this, e );
            }
                    
            return value;
        }
        
        
        
        protected override bool CanSetValue(Element element, string propName, string propValue, Element template) {
            bool result = false;
            // The template is passed along, so the lookup can resolve a copy instead of the live
            // member.
            SciCompoundMember entity = SciUtils.FindCodeElement(element, template) as SciCompoundMember;
            
            try {
                switch(propName) {
                    case MTPROP_ABSTRACT :
                        MetaInfo metaInfoChild = ModelAccess.getInstance().getMetaInfo(((PropertyMap) element.getParent()).getPropertyValue("$registrationClass"));
                        // Members of an interface cannot have their abstract flag changed.
                        if("mt:Interface" == metaInfoChild.TheMetaType) {
                            result = false;
                        }
                        else {
                            result = base.CanSetValue(element, propName, propValue, template);
                        }
                        break;
                        
                    case MTPROP_SHORTTYPE :
                    case MTPROP_TYPENAME :
                        // Both type names are checked by asking whether the type reference accepts
                        // the new reference text.
                        result = ((SciReference) entity.Type).CanSetReferenceText(propValue);
                        break;
                    
                    case PROP_BODY_GETTER:
                        MetaInfo metaInfoParent = ModelAccess.getInstance().getMetaInfo(((PropertyMap) element.getParent()).getPropertyValue("$registrationClass"));
                        if(metaInfoParent.TheMetaType == "mt:Interface") {
                            result = false;
                        }
                        else {
                            // A body can only be set for an accessor that exists. Interface
                            // members never accept one.
                            result = (GetAccessor(entity, SciElementKind.Property_Get) != null) ? true : false;
                        }
                        break; 
                    
                    case PROP_BODY_SETTER:
                        MetaInfo metaInfoParent2 = ModelAccess.getInstance().getMetaInfo(((PropertyMap) element.getParent()).getPropertyValue("$registrationClass"));
                        if(metaInfoParent2.TheMetaType == "mt:Interface") {
                            result = false;
                        }
                        else { 
                            result = (GetAccessor(entity, SciElementKind.Property_Set) != null) ? true : false;
                        }
                        break;
                    
                    case MTPROP_TYPE_REF:
                        // Text that is not a number leaves -1 and fails. An overflowing number
                        // throws OverflowException, which the general catch turns into false. For
                        // example, "42" looks up element 42, finds its code element and asks the
                        // type reference whether it can point there.
                        int refId = -1; 
                        try {
                            refId = Convert.ToInt32(propValue);
                        } catch(FormatException) {
                        }
                        if(refId >= 0) {
                            Element refElement = ModelAccess.getInstance().findElement(refId);
                            if(refElement != null) {
                                SciElement sciElement = SciUtils.FindCodeElement(refElement);
                                if(sciElement != null)
                                    result = ((SciReference) entity.Type).CanSetReferencedElement(sciElement);
                            }
                        }
                        break;
                    
                    // can't access GETTER, SETTER directly
                    case PROP_GETTER : 
                    // These names are read-only through this performer.
                    case PROP_GETTER_REF :
                    case PROP_SETTER :
                    case PROP_SETTER_REF :
                    
                    case PROP_BODY:
                        result = false;
                        break;
                    default :
                        result = base.CanSetValue(element, propName, propValue, template);
                        break;
                }
            }
            catch(VetoException e) {
                // Vetoes from the base performer pass through unchanged, so their messages reach
                // the caller.
                throw e;
            }
            catch (Exception e) {
                result = false;
                GlobalLog.Instance.TraceException ("ModelPerformers", this, e, "In CanSetValue(), false result assumed" );
            }
        
            if(!result) {
                // A false result is never returned. It becomes a VetoException carrying
                // GetErrorMessage's text, so a normal return always means true.
                throw new VetoException (GetErrorMessage(element, propName, propValue));
            }
            return result;
        }
        
        
        protected override Property SetValue(Element element, string propName, string propValue, Element template) { 
            bool handled = false;
            bool vetoed = false;
            Property answer = null;
            // The trimmed value is used for bodies, for the base call and for the returned
            // adapter. The type names are set from the untrimmed value.
            string propValueTrimmed = (propValue == null) ? null : propValue.Trim();
            SciCompoundMember entity = SciUtils.FindCodeElement(element, template) as SciCompoundMember;
            
            try {
                switch(propName) {
                    case PROP_BODY_GETTER:
                        SciGenericFactory gf1 = entity.Project.GetGenericFactory();
                        SciAccessor getter = GetAccessor(entity, SciElementKind.Property_Get);
                        if(getter != null) {
                            // The factory parses the text into a code block. A null block leaves
                            // handled false, so SetValue returns null.
                            SciCodeBlock getterBody = gf1.NewCodeBlock(propValueTrimmed);
                            if(getterBody != null) {
                                getter.Body = getterBody;
                                handled = true;
                            }
                        }
                        break; 
                    
                    case PROP_BODY_SETTER:
                        SciGenericFactory gf2 = entity.Project.GetGenericFactory();
                        SciAccessor setter = GetAccessor(entity, SciElementKind.Property_Set);
                        if(setter != null) {
                            SciCodeBlock setterBody = gf2.NewCodeBlock(propValueTrimmed);
                            if(setterBody != null) {
                                setter.Body = setterBody;
                                handled = true;
                            }
                        }
                        break; 
                        
                    case MTPROP_SHORTTYPE :
                    case MTPROP_TYPENAME :
                        SciUtils.SetType(entity, propValue, entity.Type);
                        handled = true;
                        break;
                    
                    case MTPROP_TYPE_REF :
                        int refId = -1; 
                        try {
                            refId = Convert.ToInt32(propValue);
                        } catch(FormatException) {
                        }
                        // Same ID parsing as in CanSetValue. An invalid or unknown ID is not
                        // handled and gives null.
                        if(refId >= 0) {
                            Element refElement = ModelAccess.getInstance().findElement(refId);
                            if(refElement != null) {
                                SciElement sciElement = SciUtils.FindCodeElement(refElement);
                                if(sciElement != null) {
                                    ((SciReference) entity.Type).ReferencedElement = sciElement;
                                    handled = true;
                                }
                            }
                        }
                        break;
                        
                    default :
                        answer = base.SetValue(element, propName, propValueTrimmed, template);
                        handled = true;
                        // Marks that the base performer's answer is returned as is, even if it is
                        // null.
                        vetoed = true; // means result answer is the performer's result.
                        break;
                }
            }
            catch(VetoException e) {
                throw e;
            }
            catch (Exception e) {
                GlobalLog.Instance.TraceException ("ModelPerformers", this, e );
            }
        
            // Also reached when an exception was logged before any case finished.
            if(!handled) {
                return null;
            }
            if(vetoed) {
                return answer;
            }
            else {
                // Cases handled here report the trimmed value back to the caller.
                return new PropertyAdapter(propName, propValueTrimmed, element);
            }
        }
        
        /// <summary>
        /// Returns the first accessor of the requested kind. Entries that are not SciAccessor are
        /// skipped, and null is returned when none matches.
        /// </summary>
        private SciAccessor GetAccessor(SciCompoundMember compoundMember, SciElementKind accKind) {
            IEnumerator iEnum = compoundMember.Accessors.GetEnumerator();
            while(iEnum.MoveNext()) {
                SciAccessor accessor = iEnum.Current as SciAccessor;
                if( (accessor != null) && (accessor.Kind == accKind) ) {
                    return accessor;
                }
            }
            return null;
        }
        
        
        private bool HasAccessor(SciCompoundMember compoundMember, SciElementKind accKind) {
            return !(GetAccessor(compoundMember, accKind) == null);
        }
        
        
        
        
        /// <summary>
        /// A new set on each call: the fixed names plus this element's tag property names.
        /// </summary>
        protected override ICollection PropertyNames(Element element) {
            Hashset answer = new Hashset();
            
            answer.AddRange(MY_PROPERTIES);
            answer.AddRange(getTagPropertyNames(element));
            return answer;
        }
        
        /// <summary>
        /// Does the same first-match search as GetAccessor.
        /// </summary>
        private SciAccessor FindAccessor(SciCompoundMember entity, SciElementKind kind) {
             SciAccessor accessor = null;
            IEnumerator enu = entity.Accessors.GetEnumerator();
            while(enu.MoveNext()) {
                SciAccessor acc = enu.Current as SciAccessor;
                if( (acc != null) && (acc.Kind == kind) ) {
                    accessor = acc;
                    break;
                }
            }
            return accessor;
        }
        
        private string GetBody(SciCompoundMember entity, SciElementKind kind) {
            string body = null;
            SciAccessor accessor = FindAccessor(entity, kind);
            if (accessor != null) {
                // The accessor is treated as a SciRoutine to reach its body. A missing accessor
                // gives null, while an accessor without a code block gives an empty string, so
                // callers can tell the two apart.
                SciCodeBlock codeBlock = ((SciRoutine) accessor).Body;
                if(codeBlock != null)
                    body = codeBlock.GetText();
                else
                    body = string.Empty;
            }
            return body;
        }
    }
}
