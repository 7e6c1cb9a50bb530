/*
 * Names shape style states with static string fields; each value matches its field name, except
 * INNERMEMBER_SELECTION, whose value is "IMSelection".
 */
using System;

namespace Elrevia.Together.Diagram.Basics.Diagram.Shapes
{

	public struct StyleStates
	{
		public static String BACKGROUND			= "Background";
		public static String FOREGROUND			= "Foreground";
		public static String CUT					= "Cut";
		public static String STATIC				= "Static";
		public static String ABSTRACT			= "Abstract";
		public static String HYPERLINK			= "Hyperlink";
		public static String INNERMEMBER_SELECTION	= "IMSelection";
		public static String REQUIREMENT				= "Requirement";
	}
}
