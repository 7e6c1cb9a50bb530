namespace Elrevia.Together.OpenAPI3.Model.Extension.Performers
{
    /// <summary>
    /// Provides the category constants used to register the performers.
    /// </summary>
    public struct PerformerCategory
    {
        /// <summary>
        /// Category string that is used for those performer that process a request to set
        /// a property. 
        /// </summary>
        [RegistrationInfo(new string[]{
                       "query-mode:priority"
                   })]
        [RegistrationInfo(new string[]{
                       "group:PROPERTY"
                   })]
        [RegistrationInfo(new string[]{
                       "str:Property", "category:Element!", "category:Parent", "str:Language"
                   })]
        public const string PROPERTY = "CProperty";


        
        
        
        /// <summary>
        /// Category string that is used for those performer that process a request to set
        /// an auxiliary property. 
        /// </summary>
        [RegistrationInfo(new string[]{
                       "group:PROPERTY"
                   })]
        [RegistrationInfo(new string[]{
                       "str:Property", "category:Element!", "category:Parent", "str:Language"
                   })]
        public const string PROPERTY_SET_AUX = "PropertySetAux";


        
        
        
        /// <summary>
        /// Category string that is used for those performer that are notified after the 
        /// properties and aggregations of the element are set. 
        /// </summary>
        [RegistrationInfo(new string[]{
                       "group:PROPERTY"
                   })]
        [RegistrationInfo(new string[]{
                       "str:Property", "category:Element!", "category:Parent", "str:Language"
                   })]
        public const string POST_PROPERTY = "PostProperty";


        
        
        
        
        /// <summary>
        /// Category string that is used for those performer that process a request to set
        /// children entities (aggregations). 
        /// </summary>
        [RegistrationInfo(new string[]{
                       "category:Parent!", "str:Language"
                   })]
        public const string CHILD_ENTITIES = "ChildEntities";


        
        
        /// <summary>
        /// Category string that is used for those performer that process a request to create
        /// a reference collection. 
        /// </summary>
        [RegistrationInfo(new string[]{
                       "family:Parent!"
                   })]
        public const string CHILD_REFCOLLECTIONS = "ChildRefCollections";
        
      
        
        
        /// <summary>
        /// Category string that is used for those performer that are notified about the
        /// creation of an element. 
        /// </summary>
        [RegistrationInfo(new string[]{
                       "category:Entity!", "category:Parent", "family:Client", "family:Supplier", "str:Language"
                   })]
        [RegistrationInfo(new string[]{ "group:CREATE" })]
        public const string CREATE = "Create";
       
        

        /// <summary>
        /// Category string that is used for those performer that are notified after all of the
        /// children elements and reference collections have been created. 
        /// </summary>
        [RegistrationInfo(new string[]{ "group:CREATE" })]
        [RegistrationInfo(new string[]{
                       "category:Entity!", "category:Parent", "family:Client", "family:Supplier", "str:Language"
                   })]
        public const string CREATE_AUX = "CreateAuxiliary";
    

        
        /// <summary>
        /// Category string that is used for those performer that are notified after the
        /// creation of an element. 
        /// </summary>
        [RegistrationInfo(new string[]{
                       "category:Entity!", "category:Parent", "str:Language"
                   })]
        [RegistrationInfo(new string[]{ "group:CREATE" })]
        public const string POST_CREATE = "PostCreate";
      
        



        
        /// <summary>
        /// Category string that is used for those performer that are notified about the
        /// creation of a reference collection. 
        /// </summary>
        [RegistrationInfo(new string[]{ "group:CREATE_REFERENCE_COLLECTION" })]
        [RegistrationInfo(new string[]{
                       "category:RefCol!", "category:Parent", "str:Language"
                   })]
        public const string CREATE_REFERENCE_COLLECTION = "CreateReferenceCollection";
        

        
        /// <summary>
        /// Category string that is used for those performer that are notified about the end of the
        /// creation of a reference collection. 
        /// </summary>
        [RegistrationInfo(new string[]{
                       "category:RefCol!", "category:Parent", "str:Language"
                   })]
        [RegistrationInfo(new string[]{ "group:CREATE_REFERENCE_COLLECTION" })]
        public const string POST_CREATE_REFERENCE_COLLECTION = "PostCreateReferenceCollection";
       


        
        
        /// <summary>
        /// Category string that is used for those performer that are notified about the
        /// deletion of an element. 
        /// </summary>
        [RegistrationInfo(new string[]{
                       "category:Entity!", "category:Parent", "str:Language"
                   })]
        [RegistrationInfo(new string[]{ "group:DELETE" })]
        public const string DELETE = "Delete";
       

        /// <summary>
        /// Category string that is used for those performer that are notified about the start of the
        /// deletion of an element. 
        /// </summary>
        [RegistrationInfo(new string[]{
                       "category:Entity!", "category:Parent", "str:Language"
                   })]
        [RegistrationInfo(new string[]{ "group:DELETE" })]
        public const string PRE_DELETE = "PreDelete";
       

        
        /// <summary>
        /// Category string that is used for those performer that are notified after an element has been deleted. 
        /// </summary>
        [RegistrationInfo(new string[]{ "group:DELETE" })]
        [RegistrationInfo(new string[]{
                       "category:Entity!", "category:Parent", "str:Language"
                   })]
        public const string POST_DELETE = "PostDelete";
       



        /// <summary>
        /// Category string that is used for those performer that are notified about the
        /// creation of a link. 
        /// </summary>
        [RegistrationInfo(new string[]{
                       "category:Entity!", "category:Parent"
                   })]
        [RegistrationInfo(new string[]{ "group:LINK" })]
        public const string LINK = "Link";
     

        
        
        /// <summary>
        /// Category string that is used for those performer that are notified after a link participants have been set
        /// </summary>
        [RegistrationInfo(new string[]{
                       "category:Element!", "category:Parent", "str:Language"
                   })]
        [RegistrationInfo(new string[]{ "group:LINK" })]
        public const string POST_SET_PARTICIPANTS = "PostSetParticipants";
      
        



        /// <summary>
        /// Category string that is used for those performer that process a request to create a reference. 
        /// </summary>
        [RegistrationInfo(new string[]{
                       "category:Reference!", "category:Parent"
                   })]
        public const string LINK_REFERENCE = "LinkReference";
       
        
        


        /// <summary>
        /// Category string that is used for those performer that are notified about the
        /// creation of a reference to the element. 
        /// </summary>
        [RegistrationInfo(new string[]{
                       "category:ParentRef!", "family:RefCol"
                   })]
        public const string CHILD_REFERENCES = "ChildReferences";
        
        

        /// <summary>
        /// Category string that is used for those performer that process a request to set
        /// a reference property. 
        /// </summary>
        [RegistrationInfo(new string[]{
                       "str:Property", "category:Element!", "category:ParentRef", "family:RefCol", "str:Language"
                   })]
        [RegistrationInfo(new string[]{ "group:REFERENCE_PROPERTY" })]
        public const string REFERENCE_PROPERTY = "ReferenceProperty";
       

        
        /// <summary>
        /// Category string that is used for those performer that are notified after a reference
        /// property is set. 
        /// </summary>
        [RegistrationInfo(new string[]{ "group:REFERENCE_PROPERTY" })]
        [RegistrationInfo(new string[]{
                       "str:Property", "category:Element!", "category:ParentRef", "str:Language"
                   })]
        public const string POST_REFERENCE_PROPERTY = "PostReferenceProperty";
   

        
        
        /// <summary>
        /// Category string that is used for those performer that process a request to create a reference. 
        /// </summary>
        [RegistrationInfo(new string[]{ "group:CREATE_REFERENCE" })]
        [RegistrationInfo(new string[]{
                       "category:Origin!", "category:Parent", "family:RefCol"
                   })]
        public const string CREATE_REFERENCE = "CreateReference";
        
        
        
           
        /// <summary>
        /// Category string that is used for those performer that are notified about the
        /// creation of a reference to the element. 
        /// </summary>
        [RegistrationInfo(new string[]{
                       "category:Origin!", "category:Parent", "family:RefCol"
                   })]
        [RegistrationInfo(new string[]{ "group:CREATE_REFERENCE" })]
        public const string POST_CREATE_REFERENCE = "PostCreateReference";
       
        




        /// <summary>
        /// Category string that is used for those performer that process a request to delete a reference. 
        /// </summary>
        [RegistrationInfo(new string[]{
                       "family:RefCol!", "category:Reference"
                   })]
        public const string DELETE_REFERENCE = "DeleteReference";
        
        
        
        /// <summary>
        /// Category string that is used for those performer that are notified about the
        /// moving of a reference to another reference collection. 
        /// </summary>
        [RegistrationInfo(new string[]{
                       "category:Origin!", "category:Parent", "family:RefCol"
                   })]
        public const string MOVE_REFERENCE = "MoveReference";
     
        

        
        /// <summary>
        /// Category string that is used for those performer that are notified when the
        /// whole element content has to be copied to the clipboard. 
        /// </summary>
        [RegistrationInfo(new string[]{
                       "category:Element!", "str:Language"
                   })]
        public const string PASTE_TO_CLIPBOARD = "PASTE_TO_CLIPBOARD";
        
        
        
        /// <summary>
        /// Category string that is used for those performer that process a request to paste 
        /// an element. 
        /// </summary>
        [RegistrationInfo(new string[]{ "group:PASTE_ELEMENT" })]

        [RegistrationInfo(new string[]{
                       "category:Element!", "category:Parent", "str:Language"
                   })]
        public const string PASTE_ELEMENT = "PasteElement";
    



        /// <summary>
        /// Category string that is used for those performer that process a request to paste 
        /// an element's auxiliary properties (aggregations and property sets).
        /// </summary>
        [RegistrationInfo(new string[]{ "group:PASTE_ELEMENT" })]
        [RegistrationInfo(new string[]{
                       "category:Element!", "category:Parent", "str:Language"
                   })]
        public const string PASTE_ELEMENT_AUX = "PasteElementAuxiliary";
       



        /// <summary>
        /// Category string that is used for those performer that process a request to paste 
        /// an element into another one. 
        /// </summary>      
        [RegistrationInfo(new string[]{ "group:PASTE" })]
        [RegistrationInfo(new string[]{
                       "category:Parent!", "str:Language"
                   })]
        public const string PASTE = "Paste";
       

        
        /// <summary>
        /// Category string that is used for those performer that process a request to move 
        /// an element into another one. 
        /// </summary>  
        [RegistrationInfo(new string[]{
                       "category:Parent!", "str:Language"
                   })]
        [RegistrationInfo(new string[]{ "group:PASTE" })]
        public const string PRE_PASTE = "PrePaste";
       

        
        /// <summary>
        /// Category string that is used for those performer that are notified when an element is moved
        /// to a new parent within the model. 
        /// </summary> 
        [RegistrationInfo(new string[]{
                       "category:Element!", "str:Language"
                   })]
        public const string POST_MOVE = "PostMove";
       
        



        /// <summary>
        /// Category string that is used for those performer that process a request to create the shortcut.
        /// </summary>
        [RegistrationInfo(new string[]{ "group:PASTE_SHORTCUT" })]
        [RegistrationInfo(new string[]{
                       "category:Entity!"
                   })]
        public const string PRE_PASTE_SHORTCUT = "PrePasteShortcut";
       



        /// <summary>
        /// Category string that is used for those performer that are notified after the shortcut has been created.
        /// </summary>
        [RegistrationInfo(new string[]{
                       "category:Entity!"
                   })]
        [RegistrationInfo(new string[]{ "group:PASTE_SHORTCUT" })]
        public const string PASTE_SHORTCUT = "PasteShortcut";
     

        
        /// <summary>
        /// Category string that is used for those performer that get the referenced entities in a reference collection.
        /// </summary> 
        [RegistrationInfo(new string[]{
                       "family:RefCol!"
                   })]
        public const string REF_COLLECTION = "RefCollection";

        
        /// <summary>
        /// Category string that is used for search performers.
        /// </summary>
        [RegistrationInfo(new string[]{ "str:puin-prefix!" })]
        public const string FIND_ELEMENT = "FindElement";


        /// <summary>
        /// Category string that is used for those performers that are notified that
        /// an element is to be reloaded. 
        /// </summary>
        [RegistrationInfo(new string[]{ "group:RELOAD_ELEMENT" })]
        [RegistrationInfo(new string[]{
                       "category:Entity!", "str:Metaclass", "str:Language"
                   })]
        public const string RELOAD_ELEMENT = "ReloadElement";
     

        
        /// <summary>
        /// Category string that is used for those performers that are notified that
        /// an element is to be reloaded. 
        /// </summary>
        [RegistrationInfo(new string[]{
                       "category:Entity!", "str:Metaclass", "str:Language"
                   })]
        [RegistrationInfo(new string[]{ "group:RELOAD_ELEMENT" })]
        public const string RELOAD_ELEMENT_AUX = "ReloadElementAuxiliary";
     
        
        /// <summary>
        /// Category string that is used for those performers that are notified that
        /// an element has been renamed (uniquename has changed). 
        /// </summary>
        [RegistrationInfo(new string[]{
                       "category:Element!"
                   })]
        public const string POST_UNIQUENAME_CHANGE = "PostUniqueNameChange";
    
        /// <summary>
        /// Category string that is used for those performers that get the registration class of the given
        /// metaclass. 
        /// </summary>
        [RegistrationInfo(new string[]{ "str:Metaclass!" })]
        public const string GET_REGISTRATION_CLASS = "GetRegistrationClass";
    }
}
