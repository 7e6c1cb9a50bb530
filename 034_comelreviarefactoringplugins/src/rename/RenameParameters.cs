/*
 * Holds the element to rename and the name to give it; the project is taken from that element. The
 * one-argument constructor starts the new name as the element's current name, so both are equal
 * until `setNewName` is called. `MemberwiseClone` returns a copy that shares the same element and
 * name references.
 */
using System;
using com.elrevia.refactoring.plugins.util;
using com.elrevia.refactoring.service;
using com.elrevia.tg.sci;
namespace com.elrevia.refactoring.plugins.rename
{
	/// Class that stores parameters of rename refactoring.
	public class RenameParameters : RefactoringParameters
	{
		private System.String m_newName;
		private SciElement m_element;
		
		public  RenameParameters(SciElement elementToRename):this(elementToRename, elementToRename.getName())
		{
		}
		
		public  RenameParameters(SciElement elementToRename, System.String newName)
		{
			m_newName = newName;
			m_element = elementToRename;
		}
		
		public override SciProject getProject()
		{
			// Requires the element to be a `SciObject`, or the cast fails.
			return ((SciObject) m_element).getProject();
		}
		
		public virtual System.String getNewName()
		{
			return m_newName;
		}
		public virtual void  setNewName(System.String newName)
		{
			m_newName = newName;
		}
		
		public virtual SciElement getElementToRename()
		{
			return m_element;
		}

		
		public override System.Object MemberwiseClone()
		{
			return base.MemberwiseClone();
		}

		
		public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}
