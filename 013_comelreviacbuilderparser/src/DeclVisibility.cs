namespace com.elrevia.cbuilder.parser
{
	using System;
	/// <summary>
	/// The access in force while a scope's declarations are parsed (one of the *_VIS flags). It is
	/// passed by reference so an access specifier changes it for the declarations after it.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(false)]
	public class DeclVisibility
	{
		private int visibility;

		public DeclVisibility(int visibility)
		{
			this.visibility = visibility;
		}

		public virtual int getVisibility()
		{
			return visibility;
		}

		public virtual void setVisibility(int visibility)
		{
			this.visibility = visibility;
		}
	}
}
