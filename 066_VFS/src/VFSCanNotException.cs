/*
 * An exception type that holds only a message, passed unchanged to the base Exception.
 */
using System;

namespace VFS
{
	public class VFSCanNotException : Exception
	{
		public VFSCanNotException(string mesage) : base (mesage)
		{
		}
	}
}
