/*
 * Keeps an option argument's value as a list of strings. setValue splits a text at the separator
 * from the argument's info, and getValue joins the list back with that separator.
 */
namespace com.elrevia.cbuilder.build.toolset.basic
{
	using System.Collections;

	/// <summary>
	/// An option argument holding a list of strings; its value joins them with the argument's
	/// separator.
	/// </summary>
	public class BasicStringListOptionArg : BasicOptionArg, StringListOptionArg
	{
		private ArrayList strings = new ArrayList();

		public BasicStringListOptionArg(OptionArgInfo info) : base(info)
		{
		}

		public BasicStringListOptionArg(OptionArgInfo info, bool merge) : base(info, merge)
		{
		}

		public virtual string[] getStringList() { return (string[]) strings.ToArray(typeof(string)); }

		public virtual void setStringList(string[] list)
		{
			// A null list leaves the current strings unchanged; unlike addString, this keeps empty
			// entries.
			if (list == null)
				return;
			strings.Clear();
			strings.AddRange(list);
		}

		public virtual void addString(string str)
		{
			// Null and empty strings are dropped.
			if (str != null && str.Length > 0)
				strings.Add(str);
		}

		public virtual void removeString(string str)
		{
			// Removes every occurrence, not only the first.
			while (strings.Contains(str))
				strings.Remove(str);
		}

		public virtual void clear() { strings.Clear(); }
		public virtual bool containsValue(string str) { return str != null && strings.Contains(str); }

		public override string getValue()
		{
			// With no separator the strings run together, e.g. "a" and "b" give "ab".
			return string.Join(getOptionArgInfo().getSeparator() ?? "", getStringList());
		}

		/// <summary>
		/// Splits the value at the separator; empty entries are dropped.
		/// </summary>
		public override void setValue(string value)
		{
			if (value == null)
				return;
			strings.Clear();
			string separator = getOptionArgInfo().getSeparator();
			// With no separator the whole value becomes one entry, and an empty value leaves the
			// list empty.
			if (separator == null || separator.Length == 0)
				addString(value);
			else
				foreach (string str in value.Split(new string[] { separator }, System.StringSplitOptions.RemoveEmptyEntries))
					strings.Add(str);
		}

		public override object MemberwiseClone()
		{
			// Builds a new argument with its own copy of the strings, so the two lists stay apart.
			BasicStringListOptionArg copy = new BasicStringListOptionArg(info, getMerge());
			copy.setStringList(getStringList());
			return copy;
		}
	}
}
