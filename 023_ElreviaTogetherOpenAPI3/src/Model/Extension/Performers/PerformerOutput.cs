using System;

namespace Elrevia.Together.OpenAPI3.Model.Extension.Performers
{
	/// <summary>
	/// Implementors are supposed to define the output data
	/// formatting and making the toolkit return results working
	/// on a force-and-forget manner. That is no error checks are done
	/// if the format requirements for a particular action execute throws
	/// invalid format exceptions.Furthermore, no dynamic type checking is done
	/// as well providing the users a chance to control the types of the results for a better
	/// performance.
	/// </summary>
	public class PerformerOutput
	{	
		/// <summary>
		/// AsObject reads and writes this field. AsString and AsBool only read it in a different
		/// form.
		/// </summary>
		private Object basic = null;
		private Object extra = null;
		
		public PerformerOutput()
		{
		}

		#region factory methods
		public static PerformerOutput Create()
		{
			return new PerformerOutput();
		}
		#endregion

		#region accessors

		#endregion

		#region methods

		/// <summary>
		/// Returns the original basic info in object form.
		/// </summary>
		/// <returns>basic performer info output.</returns>
		public Object AsObject
		{
			get{ return basic;}
			set{ basic = value;}
		}
		/// <summary>
		/// Returns the original basic info in String form.
		/// </summary>
		/// <returns>String object.</returns>
		public String AsString
		{
			get
			{
				// Returns null when the value is not a string, without throwing.
				return basic as string;
			} 
		}
		/// <summary>
		/// Returns the basic info in boolean form.
		/// </summary>
		/// <returns>True/false.</returns>
		public bool AsBool
		{
			get
			{
				// A missing value reads as false.
				if( basic == null)
				{
					return false;
				}
				// Throws InvalidCastException if the stored value is not a boxed bool.
				return (bool)basic;
			}
		}
		/// <summary>
		/// Returns the extra data
		/// </summary>
		public Object ExtraData { 
			get
			{
				return extra;
			}
			set
			{ 
				extra = value;
			}
		}
		#endregion
	}
}
