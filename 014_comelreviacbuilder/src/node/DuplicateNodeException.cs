/*
 * Subclass of java.lang.Exception with no added state, constructed with or without a description
 * message.
 */
namespace com.elrevia.cbuilder.node
{
	using System;
	
	public class DuplicateNodeException:java.lang.Exception
	{
		public DuplicateNodeException()
		{
		}
		
		public DuplicateNodeException(System.String description):base(description)
		{
		}
	}
}
