/*
 * Gives the DDE management library's record and callback types their extra names. Each name is a
 * private static field of a nested class: the field's name is the alias and its type is the record
 * it stands for. The class is internal, and its static constructor runs the class constructors of
 * the System and Windows units before it calls the empty aug.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using System.Runtime.Versioning;
using System.Security;
using System.Runtime.CompilerServices;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.Units
{
	internal sealed class DDEml
	{
		// Variables
		private static class TypeAliases
		{
			/// <summary>
			/// Most groups share one type across three names: the tag name, a T-prefixed name and
			/// an upper-case name. The callback group has only two names.
			/// </summary>
			private static tagHSZPAIR tagHSZPAIR;
			private static tagHSZPAIR THSZPair;
			private static tagHSZPAIR HSZPAIR;
			private static tagCONVCONTEXT tagCONVCONTEXT;
			private static tagCONVCONTEXT TConvContext;
			private static tagCONVCONTEXT CONVCONTEXT;
			private static tagCONVINFO tagCONVINFO;
			private static tagCONVINFO TConvInfo;
			private static tagCONVINFO CONVINFO;
			private static PFNCALLBACK PFNCALLBACK;
			private static PFNCALLBACK TFNCallback;
			private static tagDDEML_MSG_HOOK_DATA tagDDEML_MSG_HOOK_DATA;
			private static tagDDEML_MSG_HOOK_DATA TDdemlMsgHookData;
			private static tagDDEML_MSG_HOOK_DATA DDEML_MSG_HOOK_DATA;
			private static tagMONMSGSTRUCT tagMONMSGSTRUCT;
			private static tagMONMSGSTRUCT TMonMsgStruct;
			private static tagMONMSGSTRUCT MONMSGSTRUCT;
			private static tagMONCBSTRUCT tagMONCBSTRUCT;
			private static tagMONCBSTRUCT TMonCBStruct;
			private static tagMONCBSTRUCT MONCBSTRUCT;
			/// <summary>
			/// The HSZ monitor record comes in three forms, a plain one plus A and W variants, and
			/// each form keeps its own aliases.
			/// </summary>
			private static tagMONHSZSTRUCT tagMONHSZSTRUCT;
			private static tagMONHSZSTRUCTA tagMONHSZSTRUCTA;
			private static tagMONHSZSTRUCTW tagMONHSZSTRUCTW;
			private static tagMONHSZSTRUCTA TMonHSZStructA;
			private static tagMONHSZSTRUCTW TMonHSZStructW;
			private static tagMONHSZSTRUCT TMonHSZStruct;
			private static tagMONHSZSTRUCTA MONHSZSTRUCTA;
			private static tagMONHSZSTRUCTW MONHSZSTRUCTW;
			private static tagMONHSZSTRUCT MONHSZSTRUCT;
			private static tagMONERRSTRUCT tagMONERRSTRUCT;
			private static tagMONERRSTRUCT TMonErrStruct;
			private static tagMONERRSTRUCT MONERRSTRUCT;
			private static tagMONLINKSTRUCT tagMONLINKSTRUCT;
			private static tagMONLINKSTRUCT TMonLinkStruct;
			private static tagMONLINKSTRUCT MONLINKSTRUCT;
			private static tagMONCONVSTRUCT tagMONCONVSTRUCT;
			private static tagMONCONVSTRUCT TMonConvStruct;
			private static tagMONCONVSTRUCT MONCONVSTRUCT;
		}

		/// <summary>
		/// Starts the System and Windows units before aug, so anything placed in aug could rely on
		/// their static state.
		/// </summary>
		static DDEml()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DDEml).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
			aug();
		}

		/// <summary>
		/// The body is empty, and the static constructor calls it last.
		/// </summary>
		internal static void aug()
		{
		}
	} // DDEml
} // Elrevia.Vcl.Units
