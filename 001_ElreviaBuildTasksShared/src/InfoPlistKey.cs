/*
 * Holds one named key with its values, integer type codes and nested child keys, forming a tree;
 * both lists start empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace Elrevia.Build.Tasks.Shared
{
	public class InfoPlistKey
	{
		public String Name;
		public List<String> Values;
		public Int32 KeyType;
		public Int32 ValueType;
		public List<InfoPlistKey> SubKeys;

		public InfoPlistKey()
		{
			Values = new List<String>();
			SubKeys = new List<InfoPlistKey>();
		}
	}
}
