/*
 * Holds a build command as three mutable strings (a key, a command and a name). The constructor
 * sets all three together, and each can then be read or replaced on its own through its getter and
 * setter pair; cloning gives a shallow copy.
 */
using System;

namespace com.elrevia.cbuilder.build.toolset.basic
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/cbuilder/build/toolset/BuildBaseCommand;")]
	public class BasicBuildBaseCommand : com.elrevia.cbuilder.build.toolset.BuildBaseCommand
	{
		/// <summary>
		/// Stores the arguments as given, with no checks, so null or empty values are accepted.
		/// </summary>
		public BasicBuildBaseCommand(string key, string command, string name)
		{
			this.key = key;
			this.command = command;
			this.name = name;
		} //BasicBuildBaseCommand(string, string, string)
		
		public virtual string getKey()
		{
			return this.key;
		} //getKey()
		
		public virtual void  setKey(string key)
		{
			this.key = key;
		} //setKey(string)
		
		public virtual string getCommand()
		{
			return this.command;
		} //getCommand()
		
		public virtual void  setCommand(string command)
		{
			this.command = command;
		} //setCommand(string)
		
		public virtual string getName()
		{
			return this.name;
		} //getName()
		
		public virtual void  setName(string name)
		{
			this.name = name;
		} //setName(string)
		
		[com.ms.vjsharp.cor.JavaFlags(4227076)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public virtual System.Object MemberwiseClone()
		{
			// The result of this call is discarded; the returned object comes only from the
			// shallow copy below, which shares the same three string references.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		} //MemberwiseClone()
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		} //ToString()
		
		private System.String key;
		private System.String command;
		private System.String name;
	} //BasicBuildBaseCommand
}
