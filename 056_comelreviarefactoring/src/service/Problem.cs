using System;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
namespace com.elrevia.refactoring.service {
	/// <summary> This class simply represents a problem in the refactoring, which has been foreseen by
	/// worker.checkParameters().
	/// 
	/// </summary>
	/// <since>    ART 0.6
	/// </since>
	public class Problem
	{
		private System.String text;
		private Severity severity;
		private System.String description;
		
		/// <summary> Creates <b>Problem</b> with specified text and severity level. Also
		/// provides extra text, which can describe a problem more detailed.
		/// </summary>
		/// <seealso cref="Problem.Severity">
		/// </seealso>
		public Problem(Severity severity, System.String text, System.String description)
		{
			this.severity = severity;
			this.text = text;
			this.description = description;
		}
		
		/// <summary> Returns severity of the <b>Problem</b> as one of <b>Problem.Severity</b> values.
		/// 
		/// </summary>
		/// <since>    ART 0.6
		/// </since>
		/// <seealso cref="Problem.Severity.WARNING">
		/// </seealso>
		/// <seealso cref="Problem.Severity.ERROR">
		/// </seealso>
		/// <seealso cref="Problem.Severity.FATAL">
		/// </seealso>
		public virtual Severity getSeverity()
		{
			return severity;
		}
		
		/// <summary> Returns text describing a <b>Problem</b>.
		/// 
		/// </summary>
		/// <since>    ART 0.6
		/// </since>
		public virtual System.String getText()
		{
			return text;
		}

		/// <summary> Returns description of a <b>Problem.</b>
		/// 
		/// </summary>
		/// <since>    ART 0.8
		/// </since>
		public virtual System.String getDescription()
		{
			return description;
		}
		
		/// <summary> Simple class representing problem severity. <br>
		/// Most importantly serves for grouping Problem objects according to
		/// the severity degree. <p>
		/// PreviewPane can use a <code>Severity</code> to assign an icon to a
		/// tree node representing a <code>Problem</code>.
		/// </summary>
		[JavaFlags(41)]
		public class Severity
		{
			/// <summary> The object representing "WARNING" problem kind</summary>
			public static readonly Severity WARNING = new Severity("warning", - 1);
			
			/// <summary> The object representing "ERROR" problem kind.</summary>
			public static readonly Severity ERROR = new Severity("error", 0);
			
			/// <summary> The object representing "FATAL" problem kind.</summary>
			public static readonly Severity FATAL = new Severity("fatal", 1);
			
			// the display name
			private System.String id;
			// the internal comparison weight
			private int weight;
			
			// the constructor .
			private Severity(System.String id, int comparisonWeight)
			{
				this.id = id;
				weight = comparisonWeight;
			}
			
			public override System.String ToString()
			{
				return id;
			}

			public virtual int compareTo(System.Object o)
			{
				if (o is Severity)
				{
					// The difference of two weights lies between -2 and 2, so it cannot overflow;
					// FATAL against WARNING gives 2.
					return weight - ((Severity) o).weight;
				}
				else
				{
					// Any non-Severity object compares as greater than this one.
					return - 1;
				}
			}
			public override bool Equals(System.Object o)
			{
				if (this == o)
				{
					return true;
				}
				if (! (o is Severity))
				{
					return false;
				}
				Severity os = (Severity) o;
				// Equality and hash use only id, not weight, so they stay consistent with each
				// other.
				if (!com.ms.vjsharp.lang.StringImpl.equals(id, os.id))
				{
					return false;
				}
				
				return true;
			}
			public override int GetHashCode()
			{
				return com.ms.vjsharp.lang.StringImpl.hashCode(id);
			}
			[JavaFlags(4227077)]
			[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
			public virtual System.Object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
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
	}
}
