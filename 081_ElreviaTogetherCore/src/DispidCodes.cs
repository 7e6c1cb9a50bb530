/*
 * Numbers the editable properties of each model element kind, and numbers the element kinds
 * themselves, in internal enums declared in the global namespace. Each DISPID enum starts at 1 and
 * gives that value to both FIRST and its first property. C# then counts each later member up by
 * one, and the enum ends with a hard-coded LAST equal to the last property's value, so FIRST..LAST
 * is an inclusive range of valid codes. Warning 1591, for missing XML comments, stays off until
 * the closing restore.
 */
#pragma warning disable 1591

	/// <summary>
	/// Name=1, ForeColor=2, BackColor=3, Stereotype=4, Explanation=5 and Type=6, so LAST=6 names
	/// the same value as Type rather than one past it. Inserting a member before Type would move
	/// Type to 7 while LAST stayed at 6 unless it were edited too.
	/// </summary>
	enum DISPID_COMPONENT
	{
		DISPID_Component_FIRST = 1 ,
		DISPID_Component_Name	= 1 ,
		DISPID_Component_ForeColor	 ,
		DISPID_Component_BackColor	 ,
		DISPID_Component_Stereotype	 ,
		DISPID_Component_Explanation  ,
		DISPID_Component_Type	 ,
		DISPID_Component_LAST	= 6
	};


	/// <summary>
	/// The same property name gets a different code in different enums. Here Stereotype is 2 and
	/// ForeColor is 3, while in DISPID_COMPONENT ForeColor is 2 and Stereotype is 4, so a code
	/// means something only together with its element's enum.
	/// </summary>
	enum DISPID_DECISION
	{
        DISPID_Decision_FIRST = 1 ,
        DISPID_Decision_Name = 1 ,
        DISPID_Decision_Stereotype   ,
        DISPID_Decision_ForeColor	 ,
        DISPID_Decision_BackColor,
        DISPID_Decision_LAST  = 4
	};

	enum DISPID_DEFEVENT
	{
        DISPID_DefEvent_FIRST = 1 ,
        DISPID_DefEvent_EventName = 1,
        DISPID_DefEvent_Stereotype ,
        DISPID_DefEvent_EventArgs ,
        DISPID_DefEvent_Condition ,
        DISPID_DefEvent_LAST = 4
	};
	
	/// <summary>
	/// Stereotype and Stereotype2 are separate codes, 4 and 5, and TargetClass at 7 is the value
	/// LAST repeats.
	/// </summary>
	enum DISPID_DIAGRAM
	{
		DISPID_Diagram_FIRST = 1 ,
		DISPID_Diagram_Name = 1 ,
		DISPID_Diagram_DiagramType ,
		DISPID_Diagram_Package ,
		DISPID_Diagram_Stereotype ,
		DISPID_Diagram_Stereotype2 ,
		DISPID_Diagram_Alias ,
		DISPID_Diagram_TargetClass ,
		DISPID_Diagram_LAST = 7
	};
	
	enum DISPID_ENDSTATE
	{
        DISPID_EndState_FIRST = 1 ,
        DISPID_EndState_Name = 1 , 
        DISPID_EndState_Stereotype ,
        DISPID_EndState_ForeColor ,
        DISPID_EndState_BackColor,
        DISPID_EndState_LAST = 4
	};
	
	/// <summary>
	/// In this single-property case, FIRST, Name and LAST are all 1.
	/// </summary>
	enum DISPID_EXTENSIONPOINT
	{
        DISPID_ExtensionPoint_FIRST = 1 ,
        DISPID_ExtensionPoint_Name = 1 ,
        DISPID_ExtensionPoint_LAST = 1
	};
	
	enum DISPID_FORKJOIN
	{
        DISPID_ForkJoin_FIRST = 1 ,
        DISPID_ForkJoin_Name = 1 , 
        DISPID_ForkJoin_Stereotype ,
        DISPID_ForkJoin_ForeColor ,
        DISPID_ForkJoin_BackColor ,
        DISPID_ForkJoin_SyncCond ,
        DISPID_ForkJoin_LAST = 5
	};
	
	enum DISPID_HISTORY
	{
        DISPID_History_FIRST = 1 ,
        DISPID_History_Name = 1 ,
        DISPID_History_Stereotype ,
        DISPID_History_ForeColor ,
        DISPID_History_BackColor ,
        DISPID_History_Deep ,
        DISPID_History_LAST = 5
	};
    
	/// <summary>
	/// Thirteen properties are counted from Name=1 to Since=13, and LAST is written out as 13
	/// rather than derived, so adding a property after Since means raising LAST by hand.
	/// </summary>
	enum DISPID_INTERFACE 
	{
        DISPID_Interface_FIRST = 1 ,
        DISPID_Interface_Name = 1 ,
        DISPID_Interface_ForeColor ,
        DISPID_Interface_BackColor ,
        DISPID_Interface_Stereotype ,
        DISPID_Interface_Alias ,
        DISPID_Interface_File ,
        DISPID_Interface_Namespace ,
        DISPID_Interface_Extends ,
        DISPID_Interface_Visibility ,
        DISPID_Interface_Persistent ,
        DISPID_Interface_Author ,
        DISPID_Interface_Version ,
        DISPID_Interface_Since ,
        DISPID_Interface_LAST  = 13
	};
	
	enum DISPID_INTTRANS
	{
        DISPID_IntTrans_FIRST = 1 ,
		DISPID_IntTrans_Name = 1 ,
		DISPID_IntTrans_Stereotype ,
		DISPID_IntTrans_EventArgs ,
		DISPID_IntTrans_GuardCond ,
		DISPID_IntTrans_ActionExpr ,
		DISPID_IntTrans_SendClause ,
		DISPID_IntTrans_LAST = 6
	};

	/// <summary>
	/// This is the longest range, with Name=1 through Constraint=23 and LAST=23. Counting along the
	/// list, Type is 13, Directed is 14 and GuardCond is 18.
	/// </summary>
	enum DISPID_LINK 
	{
        DISPID_Link_FIRST = 1 ,
		DISPID_Link_Name = 1 ,
		DISPID_Link_Client ,
		DISPID_Link_Supplier ,
		DISPID_Link_Label ,
		DISPID_Link_AssociatClass ,
		DISPID_Link_Stereotype ,
		DISPID_Link_ClientRole ,
		DISPID_Link_ClientCardinal ,
		DISPID_Link_ClientQualifier ,
		DISPID_Link_SupplierRole ,
		DISPID_Link_SplCardinal ,
		DISPID_Link_SplQualifier ,
		DISPID_Link_Type ,
		DISPID_Link_Directed ,
		DISPID_Link_Condition ,
		DISPID_Link_EventName ,
		DISPID_Link_EventArgs ,
		DISPID_Link_GuardCond ,
		DISPID_Link_ActionExpr ,
		DISPID_Link_SendClause ,
		DISPID_Link_SendTime ,
		DISPID_Link_ReceiveTime ,
		DISPID_Link_Constraint ,
		DISPID_Link_LAST  = 23
	} ;
	    
	/// <summary>
	/// Counting from Name=1, SequenceNumber lands on 5, Synchronization on 14 and ExecutionTime,
	/// the last, on 18, which LAST repeats.
	/// </summary>
	enum DISPID_MESSAGELINK
	{
        DISPID_MessageLink_FIRST = 1 ,
		DISPID_MessageLink_Name = 1 ,
		DISPID_MessageLink_Client ,
		DISPID_MessageLink_Supplier ,
		DISPID_MessageLink_Label ,
		DISPID_MessageLink_SequenceNumber ,
		DISPID_MessageLink_Creation ,
		DISPID_MessageLink_Destruction ,
		DISPID_MessageLink_Arguments ,
		DISPID_MessageLink_Return ,
		DISPID_MessageLink_ReturnArrow ,
		DISPID_MessageLink_Condition ,
		DISPID_MessageLink_Iteration ,
		DISPID_MessageLink_Constraint ,
		DISPID_MessageLink_Synchronization ,
		DISPID_MessageLink_SendTime ,
		DISPID_MessageLink_ReceiveTime ,
		DISPID_MessageLink_NonAtomicDelivery ,
		DISPID_MessageLink_ExecutionTime ,
		DISPID_MessageLink_LAST  = 18
	} ;

	enum DISPID_NODE 
	{
        DISPID_Node_FIRST = 1 ,
		DISPID_Node_Name = 1 ,
		DISPID_Node_ForeColor ,
		DISPID_Node_BackColor ,
		DISPID_Node_Stereotype ,
		DISPID_Node_Explanation  ,
		DISPID_Node_Type ,
		DISPID_Node_LAST  = 6
	};

	enum DISPID_NOTE 
	{
        DISPID_Note_FIRST = 1 ,
		DISPID_Note_Name = 1 ,
		DISPID_Note_ForeColor ,
		DISPID_Note_BackColor ,
		DISPID_Note_Text ,
		DISPID_Note_TextOnly ,
		DISPID_Note_LAST = 5
	};
	
	enum DISPID_OBJECT 
	{
        DISPID_Object_FIRST = 1 ,
		DISPID_Object_Name = 1 ,
		DISPID_Object_ForeColor ,
		DISPID_Object_BackColor ,
		DISPID_Object_Stereotype ,
		DISPID_Object_Instantiates ,
		DISPID_Object_Persistence ,
		DISPID_Object_Concurrent ,
		DISPID_Object_Active ,
		DISPID_Object_MultiInstance ,
		DISPID_Object_State ,
		DISPID_Object_LAST = 10
	};
	
	/// <summary>
	/// Twenty codes follow from Name=1; Visibility lands on 9, Override on 13 and Semantics on 20,
	/// which equals LAST.
	/// </summary>
	enum DISPID_OPERATION 
	{
        DISPID_Oper_FIRST = 1 ,
		DISPID_Oper_Name = 1 ,
		DISPID_Oper_Stereotype ,
		DISPID_Oper_Alias ,
		DISPID_Oper_Params ,
		DISPID_Oper_Associates ,
		DISPID_Oper_ReturnValue ,
		DISPID_Oper_Sealed ,
		DISPID_Oper_New ,
		DISPID_Oper_Visibility	 ,
		DISPID_Oper_Static ,
		DISPID_Oper_Virtual	 ,
		DISPID_Oper_Abstract ,
		DISPID_Oper_Override ,
		DISPID_Oper_Extern ,
		DISPID_Oper_Input ,
		DISPID_Oper_Output ,
		DISPID_Oper_Time ,
		DISPID_Oper_PreCond ,
		DISPID_Oper_PostCond ,
		DISPID_Oper_Semantics ,
		DISPID_Oper_LAST = 20
	};
	
	enum DISPID_PACKAGE
	{
        DISPID_Package_FIRST = 1 ,
		DISPID_Package_Name = 1 ,
		DISPID_Package_ForeColor ,
		DISPID_Package_BackColor ,
		DISPID_Package_Namespace ,
		DISPID_Package_Stereotype ,
		DISPID_Package_Alias ,
		DISPID_Package_LAST = 6
	};

	/// <summary>
	/// Name=1 and File=2, with LAST=2, so the valid range holds exactly two codes.
	/// </summary>
	enum DISPID_PROJECT
	{
        DISPID_Project_FIRST = 1 ,
		DISPID_Project_Name = 1 ,
		DISPID_Project_File ,
		DISPID_Project_LAST = 2
	};

	/// <summary>
	/// Getter, Setter and Param take 12, 13 and 14, and LAST repeats 14.
	/// </summary>
	enum DISPID_PROPERTY
	{
        DISPID_Prop_FIRST = 1 ,
		DISPID_Prop_Name = 1 ,
		DISPID_Prop_Stereotype ,
		DISPID_Prop_Alias ,
		DISPID_Prop_Type ,
		DISPID_Prop_Associates ,
		DISPID_Prop_Visibility ,
		DISPID_Prop_Static ,
		DISPID_Prop_Virtual ,
		DISPID_Prop_Abstract ,
		DISPID_Prop_Override ,
		DISPID_Prop_New ,
		DISPID_Prop_Getter ,
		DISPID_Prop_Setter ,
		DISPID_Prop_Param ,
		DISPID_Prop_LAST = 14
	};
	
	/// <summary>
	/// The first property here is SignalSign instead of Name, still at 1 and shared with FIRST.
	/// DISPID_SIGNALSEND uses the same layout, so equal numbers in the two enums name matching
	/// properties.
	/// </summary>
	enum DISPID_SIGNALRECEIPT
    {
        DISPID_SignalReceipt_FIRST = 1 ,
        DISPID_SignalReceipt_SignalSign = 1 ,
		DISPID_SignalReceipt_Stereotype ,
		DISPID_SignalReceipt_ForeColor ,
		DISPID_SignalReceipt_BackColor ,
		DISPID_SignalReceipt_LAST = 4
	};
	
	enum DISPID_SIGNALSEND
	{
        DISPID_SignalSend_FIRST = 1 ,
        DISPID_SignalSend_SignalSign = 1 ,
		DISPID_SignalSend_Stereotype ,
		DISPID_SignalSend_ForeColor ,
		DISPID_SignalSend_BackColor ,
		DISPID_SignalSend_LAST = 4
	};
	
	enum DISPID_STARTSTATE
	{
        DISPID_StartState_FIRST = 1 ,
        DISPID_StartState_Name = 1 ,
        DISPID_StartState_Stereotype ,
        DISPID_StartState_ForeColor ,
        DISPID_StartState_BackColor ,
        DISPID_StartState_LAST = 4
	};
	
	enum DISPID_STATBLOCK
	{
        DISPID_StatBlock_FIRST = 1 ,
        DISPID_StatBlock_Name = 1 ,
        DISPID_StatBlock_ForeColor ,
        DISPID_StatBlock_BackColor ,
        DISPID_StatBlock_StatType ,
        DISPID_StatBlock_StatExpr ,
        DISPID_StatBlock_LAST = 5
	};
	
	/// <summary>
	/// Explanation is the fifth property here, so LAST is 5, not the 6 of the otherwise similar
	/// component and node lists.
	/// </summary>
	enum DISPID_STATE
	{
        DISPID_State_FIRST = 1 ,
        DISPID_State_Name = 1 ,
        DISPID_State_ForeColor ,
        DISPID_State_BackColor ,
        DISPID_State_Stereotype ,
        DISPID_State_Explanation ,
        DISPID_State_LAST = 5
    };
    
	enum DISPID_SUBSYSTEM
	{
        DISPID_Subsystem_FIRST = 1 ,
        DISPID_Subsystem_Name = 1 ,
		DISPID_Subsystem_Stereotype ,
		DISPID_Subsystem_ForeColor ,
		DISPID_Subsystem_BackColor ,
		DISPID_Subsystem_LAST = 4
	};

    enum DISPID_SWIMLANE
	{
        DISPID_Swimlane_FIRST = 1 ,
        DISPID_Swimlane_Name = 1 ,
		DISPID_Swimlane_Stereotype ,
		DISPID_Swimlane_ForeColor ,
		DISPID_Swimlane_BackColor ,
		DISPID_Swimlane_LAST = 4
	};
	
	enum DISPID_SYSBOUND
	{
        DISPID_SysBound_FIRST = 1 ,
        DISPID_SysBound_Name = 1 ,
        DISPID_SysBound_Stereotype  ,
        DISPID_SysBound_ForeColor  ,
        DISPID_SysBound_BackColor  ,
        DISPID_SysBound_LAST = 4
	};
	
	/// <summary>
	/// Name=1 and Metaclass=2, with LAST=2.
	/// </summary>
	enum DISPID_UNDEFINED
	{
        DISPID_Undef_FIRST = 1 ,
        DISPID_Undef_Name = 1 ,
        DISPID_Undef_Metaclass ,
        DISPID_Undef_LAST = 2
	};
    
	/// <summary>
	/// PreConditions and PostConditions are 7 and 8, and Abstract at 11 is the value LAST repeats.
	/// </summary>
	enum DISPID_USECASE 
	{
        DISPID_UseCase_FIRST = 1 ,
        DISPID_UseCase_Name = 1 ,
        DISPID_UseCase_ForeColor ,
        DISPID_UseCase_BackColor ,
        DISPID_UseCase_Stereotype ,
        DISPID_UseCase_Explanation ,
        DISPID_UseCase_Rank ,
        DISPID_UseCase_PreConditions ,
        DISPID_UseCase_PostConditions ,
        DISPID_UseCase_NormalFlow ,
        DISPID_UseCase_AlternateFlow ,
        DISPID_UseCase_Abstract ,
        DISPID_UseCase_LAST = 11
	};

	/// <summary>
	/// Every element kind has an explicit value from 0 to 33 with no gaps, so reordering the lines
	/// changes no numbers. Undefined is 0, which is also what an unassigned field of this enum type
	/// holds.
	/// </summary>
	enum MODEL_ELEMENT_TYPE
	{
		MDLELMTYPE_Undefined	= 0 ,
		MDLELMTYPE_Project		= 1 ,
		MDLELMTYPE_Diagram		= 2 ,
		MDLELMTYPE_Package		= 3 ,
		MDLELMTYPE_Interface	= 4 ,
		MDLELMTYPE_Class		= 5 ,
		MDLELMTYPE_Attribute	= 6 ,
		MDLELMTYPE_Operation	= 7 ,
		MDLELMTYPE_Property		= 8 ,
		MDLELMTYPE_Link			= 9 ,
		MDLELMTYPE_MessageLink	= 10 ,
		MDLELMTYPE_Object		= 11 ,
		MDLELMTYPE_Note			= 12 ,
		MDLELMTYPE_Actor		= 13 ,
		MDLELMTYPE_UseCase		= 14 ,
		MDLELMTYPE_ExtensionPoint = 15 ,
		MDLELMTYPE_SysBound		= 16 ,
		MDLELMTYPE_State		= 17 ,
		MDLELMTYPE_Start		= 18 ,
		MDLELMTYPE_End			= 19 ,
		MDLELMTYPE_ForkJoin		= 20 ,
		MDLELMTYPE_History		= 21 ,
		MDLELMTYPE_InternalTransition = 22 ,
		MDLELMTYPE_DeferredEvent = 23 ,
		MDLELMTYPE_Activity		= 24 ,
		MDLELMTYPE_Decision 	= 25 ,
		MDLELMTYPE_SignalReceipt = 26 ,
		MDLELMTYPE_SignalSend	= 27 ,
		MDLELMTYPE_Swimlane     = 28 ,
		MDLELMTYPE_Subsystem	= 29 ,
		MDLELMTYPE_Component	= 30 ,
		MDLELMTYPE_Node			= 31 ,
        MDLELMTYPE_Activation   = 32 ,
        MDLELMTYPE_StatBlock    = 33
	};

	/// <summary>
	/// Only General is set explicitly, to 0; Design and Comments follow as 1 and 2.
	/// </summary>
	enum TGPROP_CATEGORY
	{
		PROPCAT_General = 0 ,
		PROPCAT_Design ,
		PROPCAT_Comments
	};

#pragma warning restore 1591
