/*
 * Declares two static hashtables shared across the assembly; both stay null until assigned.
 */
using System.Resources;
using System.Collections;

using Elrevia.Studio.ToolsAPI;

class GlobalTables {
	internal static System.Collections.Hashtable Properties;
	internal static System.Collections.Hashtable Events;
}
