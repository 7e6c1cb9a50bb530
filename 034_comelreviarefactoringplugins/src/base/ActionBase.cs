/*
 * Holds an action's enabled flag and its text, both fixed when the action is constructed and read
 * back through the IAction getters. actionPerformed does nothing here, so a subclass overrides it
 * to give the action behavior.
 */
using System;

namespace com.elrevia.refactoring.plugins.@base
{
	using IAction = com.elrevia.refactoring.api.IAction;
	
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/elrevia/refactoring/api/IAction;")]
	public class ActionBase:IAction
	{
		private bool _enabled;
		private System.String _text;
		
		public ActionBase(bool enabled, System.String text)
		{
			_enabled = enabled;
			_text = text;
		}
		
		public virtual System.String getText()
		{
			return _text;
		}
		
		public virtual bool isEnabled()
		{
			return _enabled;
		}
		
		/// <summary>
		/// Left empty, so an enabled action that is not overridden does nothing when performed.
		/// </summary>
		public virtual void actionPerformed()
		{
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		override public System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
