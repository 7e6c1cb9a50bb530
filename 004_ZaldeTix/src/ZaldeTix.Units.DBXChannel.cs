/*
 * Defines an abstract byte channel. Subclasses implement opening, closing, and reading or writing
 * a buffer from a start offset for a count of bytes. The base class only stores a properties
 * object, which is exposed through DbxProperties.
 */
using System;
using ZaldeTix.Common;
using ZaldeTix.Schema;
namespace ZaldeTix
{
	#region Types
	public abstract class TDBXChannel
	{
		private global::ZaldeTix.TDBXProperties FDbxProperties;
		public abstract void Open();
		public abstract void Close();
		public abstract int Read([System.Runtime.InteropServices.InAttribute] byte[] Buffer, int Offset, int Count);
		public abstract int Write([System.Runtime.InteropServices.InAttribute] byte[] Buffer, int Offset, int Count);
		#region Properties
		[System.ComponentModel.Browsable(false)]
		public global::ZaldeTix.TDBXProperties DbxProperties
		{
			set
			{
				FDbxProperties = value;
			}
			get
			{
				global::ZaldeTix.TDBXProperties result;
				result = FDbxProperties;
				return result;
			}
		}
		#endregion
	}
	#endregion
}
