using System;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.elrevia.refactoring.service {
	/// <summary> An array of problems detected in code.
	/// 
	/// </summary>
	public class ProblemList
	{
		/// <summary> Returns a problem at a given index.
		/// 
		/// </summary>
		/// <param name="index">index of the problem.
		/// </param>
		public virtual Problem @get(int index)
		{
			// Out-of-range indexes throw from the underlying ArrayList; the cast relies on add
			// only ever storing Problem objects.
			return (Problem) list.@get(index);
		}
		
		/// <summary> Returns size of the problem array.
		/// 
		/// </summary>
		public virtual int size()
		{
			return list.size();
		}
		
		/// <summary> Adds problem to the list.
		/// 
		/// </summary>
		public virtual void  add(Problem obj)
		{
			list.@add(obj);
		}
		
		/// <summary> Adds all problems in a given list to this instance of problem list.
		/// 
		/// </summary>
		/// <param name="list">list of the problems. It can be empty
		/// </param>
		public virtual void  add(ProblemList list)
		{
			// Elements are copied one by one; adding a list to itself keeps growing size() and
			// never ends.
			for (int i = 0; i < list.size(); i++)
			{
				this.list.@add(list.@get(i));
			}
		}
		
		/// <summary> Clears the problem list.
		/// 
		/// </summary>
		public virtual void  clear()
		{
			this.list.clear();
		}
		
		/// <summary> Reserved for dumping the problems to the trace; does nothing.
		/// 
		/// </summary>
		public virtual void  dump(System.String title)
		{
		}
		
		/// <summary> Reserved for dumping the problems to the trace; does nothing.
		/// 
		/// </summary>
		/// <param name="title">the title to be displayed in trace
		/// </param>
		/// <param name="prefix">the text to be written before every problem
		/// </param>
		public virtual void  dump(System.String title, System.String prefix)
		{
		}
		
		/// <summary> Returns the maximal problem severity in the list.
		/// 
		/// </summary>
		public virtual Problem.Severity getMaxSeverity()
		{
			// least severity, initial default
			Problem.Severity sev = Problem.Severity.WARNING;

			for (int i = 0; i < size(); i++)
			{
				Problem.Severity sev1 = @get(i).getSeverity();
				// Strictly greater, so among equal severities the first one seen is kept.
				if (sev1.compareTo(sev) > 0)
				{
					sev = sev1;
				}
			}
			
			return sev;
		}
		
		/// <summary> Returns whether the problem list is empty or not.
		/// 
		/// </summary>
		public virtual bool isEmpty()
		{
			return list.isEmpty();
		}
		
		/// <summary> Constructs an empty problem list.</summary>
		public ProblemList()
		{
			list = new java.util.ArrayList();
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		[JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		private java.util.ArrayList list;
	}
}
