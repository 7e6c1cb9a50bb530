/*
 * Integer priorities for create actions, set in numeric bands by kind: diagrams 50–57, members and
 * classifiers 110–167, use case elements and the statement block 210–230, components and nodes
 * 310–325, links 500–560, and state, activity, object, constraint and note elements 910–1010. The
 * link band is declared last, but its numbers fall between the component and state bands. Within
 * most bands the values step by 5, so free numbers remain between neighbours. Pairs one apart,
 * such as 110/111 and 160/161, place a variant right after its base entry.
 */
using System.Resources;

namespace Elrevia.Together.UMLDiagrams1x.Common.Actions
{
	public struct DiagramCreateActionPriorities
	{
		public const int CREATE_CLASS_DIAGRAM = 50;
		public const int CREATE_USECASE_DIAGRAM = 51;
		public const int CREATE_SEQUENCE_DIAGRAM = 52;
		public const int CREATE_COLLABORATION_DIAGRAM = 53;
		public const int CREATE_STATECHART_DIAGRAM = 54;
		public const int CREATE_ACTIVITY_DIAGRAM = 55;
		public const int CREATE_COMPONENT_DIAGRAM = 56;
		public const int CREATE_DEPLOYMENT_DIAGRAM = 57;

        /// <summary>
        /// Not every name matches a DiagramCreateAction key: CREATE_ENUM_VALUE pairs with
        /// CREATE_ENUMVALUE there, CREATE_DATA_TYPE and CREATE_INTERACTION have no key of the same
        /// name, and the static constructor key has no priority here.
        /// </summary>
        public const int CREATE_ATTRIBUTE       = 110;
		public const int CREATE_ENUM_VALUE 	    = 111;
		public const int CREATE_OPERATION       = 115;
		public const int CREATE_PROCEDURE       = 116;
		public const int CREATE_CONSTRUCTOR     = 117;
		public const int CREATE_DESTRUCTOR 	    = 118;
        public const int CREATE_PROPERTY        = 120;
		public const int CREATE_INDEXER         = 125;
		public const int CREATE_EVENT 		    = 130;
		public const int CREATE_CLASS 		    = 135;
		public const int CREATE_INTERFACE       = 140;
		public const int CREATE_ASSOCIATION_CLASS = 142;
		public const int CREATE_STRUCT 		    = 145;
		public const int CREATE_ENUM            = 150;
        public const int CREATE_DATA_TYPE       = 153;
        public const int CREATE_MODULE          = 155;
		public const int CREATE_DELEGATE        = 160;
        public const int CREATE_DELEGATE_AS_FUNCTION = 161;
		public const int CREATE_PACKAGE  	    = 165;
		public const int CREATE_INTERACTION     = 167;
		
		public const int CREATE_ACTOR      	    = 210;
		public const int CREATE_USECASE		    = 215;
		public const int CREATE_SYSTEM_BOUNDARY    = 220;
		public const int CREATE_EXTENSION_POINT   = 225;

		public const int CREATE_STATEMENT_BLOCK   = 230;

		public const int CREATE_SUBSYSTEM		    = 310;
		public const int CREATE_NODE			    = 315;
		public const int CREATE_COMPONENT		    = 320;
		public const int CREATE_COMPONENT_INTERFACE = 325;
		
		public const int CREATE_ACTIVITY    	= 910;
		public const int CREATE_DECISION    	= 915;
		public const int CREATE_SIGNAL_RECEIPT  = 920;
		public const int CREATE_SIGNAL_SEND     = 925;
		public const int CREATE_STATE  		    = 930;
		public const int CREATE_START  		    = 935;
		public const int CREATE_END     		= 940;
		public const int CREATE_HISTORY 		= 945;
		public const int CREATE_INTERNAL_TRANSITION = 950;
		public const int CREATE_DEFERRED_EVENT  = 955;
		public const int CREATE_OBJECT  		= 960;
		public const int CREATE_HFORK   		= 965;
		public const int CREATE_VFORK   		= 970;
		public const int CREATE_SWIMLANE      = 975;

		public const int CREATE_OBJECT_ACTOR  = 980;

		public const int CREATE_CONSTRAINT    = 990;
		public const int CREATE_NOTE          = 1010;

		/// <summary>
		/// Link priorities step by 10 rather than 5. No entries exist here for the communicates,
		/// extend, include or note links.
		/// </summary>
		public const int CREATE_GENERALIZATION_LINK = 500;
		public const int CREATE_ASSOCIATION_LINK    = 510;
		public const int CREATE_DEPENDENCY_LINK     = 520;
		public const int CREATE_SUPPORTS_LINK       = 530;
		public const int CREATE_AGGREGATES_LINK     = 540;
		public const int CREATE_TRANSITION_LINK     = 550;
		public const int CREATE_OBJECTFLOW_LINK     = 560;
	}
}
