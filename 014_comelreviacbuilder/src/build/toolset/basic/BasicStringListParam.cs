using System;
using System.Collections;
using System.Text;
namespace com.elrevia.cbuilder.build.toolset.basic
{
	/// <summary> A simple, generic parameter of a tool that is a string list.
	/// 
	/// Build - v0.9
	/// 
	/// The parametric features of the BuildServices API are intended to aid 
	/// an application in processing a wide variety of tools with a minimum of 
	/// tool-specific knowledge.  In general, the BuildServices API encapsulates 
	/// all the tool-specific knowledge.  White box and black box tools are 
	/// treated in a very generic way.
	/// 
	/// A ToolParam object is a unit of tool-specific information.  In tool
	/// language, a ToolParam is an option.  ToolParam is base interface
	/// for more specialized tool parameter objects.  It provides a method for 
	/// accessing the ParamInfo object that describes the type, language, default 
	/// value and other tool-specific details about the parameter.
	/// 
	/// This object represents a string list tool parameter.  The string list
	/// that is in this object should not be confused with the toolchain string
	/// list.  They are not the same object.  A toolchain string list is only a 
	/// mechanism for converting a ToolParam into a string.
	/// 
	/// <p>
	/// A string list tool parameter is commandline language like:
	/// <pre>
	///      <code>-files file1 file2 file3</code>
	/// </pre>
	/// Where -files is the tool parameter  and the three strings (file1, file2
	/// file3) are contained in this object.
	/// </p>
	/// </summary>
	
	public partial class BasicStringListParam:BasicParam, StringListParam
	{
		public BasicStringListParam(ParamInfo info):base(info)
		{
		}
		
		public BasicStringListParam(ParamInfo info, bool merge):base(info, merge)
		{
		}
		
		/// <summary> Returns the string list associated with this command line parameter.  Each string
		/// within this array is a single path and they are in the order that they should be
		/// passed to the tool.  If the parameter is not valid, then it may return null or
		/// an empty array.
		/// </summary>
		
		public virtual string[] getStringList()
		{
			if (strings == null || strings.Count <= 0)
				return EMPTY_STRING;
			
			// Returns a fresh array, so callers can change it without touching this list.
			ArrayList temp = new ArrayList();
			
			for (int i = 0; i < strings.Count; i++)
				temp.Add((System.String) strings[i]);
			
			return (System.String[]) temp.ToArray(System.Type.GetType("System.String"));
		}
		
		/// <summary> Sets the string list associated with this command line parameter.</summary>
		
		public virtual void  setStringList(System.String[] stringArray)
		{
			// A null array leaves the list unchanged. An empty array clears it. Unlike addString,
			// null or empty entries are stored as given.
			if (stringArray != null)
			{
				if (strings == null)
					strings = new ArrayList();
				
				strings.Clear();
				
				for (int i = 0; i < stringArray.Length; i++)
					strings.Add(stringArray[i]);
			}
		}
		
		/// <summary> Method that adds an arbitrary string to the end of the strings.  This added path
		/// is meant to be a directory search path that is independent of any other search path.
		/// Its entry and deletion into the strings should not have any side affects on any
		/// other search path.
		/// </summary>
		
		public virtual void  addString(System.String p)
		{
			// Null and empty strings are ignored. Duplicates are kept.
			if (p != null && !"".Equals(p))
			{
				if (strings == null)
					strings = new ArrayList();
				
				strings.Add(p);
			}
		}
		
		/// <summary> Method that removes the particular string from the strings at whatever
		/// index, it may exist in.
		/// </summary>
		
		public virtual void  removeString(System.String p)
		{
			// Walks from the end so that RemoveAt never shifts an index not yet checked. This
			// removes every duplicate of p.
			if (p != null && !"".Equals(p) && strings != null && strings.Count > 0)
			{
				//  Descend through the paths removing any that are equal to 'p'.
				
				for (int i = strings.Count - 1; i >= 0; i--)
					if (p.Equals((System.String) strings[i]))
						strings.RemoveAt(i);
			}
		}
		
		/// <summary> Method that removes all strings from this path-list/string-list.</summary>
		
		public virtual void  clear()
		{
			if (strings != null)
				strings.Clear();
		}
		
		/// <summary> Method that determines if the string is contained within the current string
		/// list, regardless of index position.
		/// </summary>
		
		public virtual bool containsValue(System.String p)
		{
			// Null or empty p is always reported absent.
			if (p == null || "".Equals(p) || strings == null || strings.Count <= 0)
				return false;
			
			//  Determine if 'p' is present in the string-list.
			
			for (int i = 0; i < strings.Count; i++)
				if (p.Equals(strings[i]))
					return true; // Found it.
			
			return false; // Didn't find it.
		}
		
		/// <summary> Returns the parameter value associated with this command line parameter.</summary>
		
		public override System.String getValue()
		{
			if (strings == null || strings.Count <= 0)
				return "";
			
			StringBuilder buff = new StringBuilder();
			
			for (int i = 0; i < strings.Count; i++)
			{
				buff.Append((System.String) strings[i]);
				
				System.String sep = info.getSeparator();
				
				// The separator goes only between entries. For example, ["a","b"] with ";" joins
				// to "a;b", and a null or empty separator joins them with nothing between.
				if (i < strings.Count - 1 && sep != null && !"".Equals(sep))
					buff.Append(sep);
			}
			
			return buff.ToString();
		}
		
		/// <summary> Sets the parameter value associated with this command line parameter.</summary>
		
		public override void  setValue(System.String value_Renamed)
		{
			// A null value leaves the list as it was. An empty string clears it and adds nothing.
			if (value_Renamed != null)
			{
				if (strings == null)
					strings = new ArrayList();
				
				strings.Clear();
				
				System.Text.StringBuilder st = new System.Text.StringBuilder(value_Renamed);
				
				{
					for (int i = 0; st.Length > 0; i++)
					{
						// Splits on the separator from the start. For example, "a;b;c" with ";"
						// gives a, b and c, and ";a" gives an empty entry and then a. A trailing
						// separator adds no empty entry, because the loop ends once the buffer is
						// empty.
						System.String sep = info.getSeparator();
						int index = (sep == null || "".Equals(sep)) ? -1 : st.ToString().IndexOf(sep);

                        if (index == -1)
                        {
                            strings.Add(st.ToString());
                            break;
                        }

                        else
                            strings.Add(st.ToString(0, index));

                        // Drops the entry and the one character after it, so the split steps past
                        // separators one character long.
                        st.Remove(0, index + 1);
					}
				}
			}
		}
		
		/// <summary> Need to cause a copy of the clonable object.  The Object class
		/// inherently provides this method, but it implements a shallow copy.
		/// </summary>
		
		public override System.Object MemberwiseClone()
		{
			// Copies the entries into a new list, so the clone and this object never share one
			// ArrayList.
			BasicStringListParam param = new BasicStringListParam(info);
			
			param.setMerge(getMerge());
			param.setStringList(getStringList());
			
			return param;
		}
		
		public override System.String ToString()
		{
			StringBuilder buff = new StringBuilder();
			
			// Gives count, ':', 'M' when merging or 'o' otherwise, then the joined value. For
			// example, two entries with merge on and ";" give "2:Ma;b".
			buff.Append(strings != null?strings.Count:0);
			buff.Append(':');
			buff.Append(!getMerge()?'o':'M');
			buff.Append(getValue());
			
			return buff.ToString();
		}
	}
}
