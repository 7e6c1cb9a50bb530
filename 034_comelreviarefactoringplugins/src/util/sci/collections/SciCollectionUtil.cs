/*
 * Adapts a java.util.Iterator to the typed enumeration interfaces of the model. Each factory wraps
 * the iterator in a private class that reads through ObjectEnumeration's shared iter field. Each
 * typed next method casts iter.next(), so an item of the wrong type throws InvalidCastException at
 * that call. Typed and untyped next calls on one enumeration advance the same iterator, so they
 * consume items in turn. toArray drains an element enumeration into an array.
 */
using System;
using BaseException = System.Exception;
using StringBuffer = System.Text.StringBuilder;
using System.Collections;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace com.elrevia.refactoring.plugins.util.sci.collections
{
	public class SciCollectionUtil
	{
		public static SciReferenceEnumeration referenceEnumeration(java.util.Iterator iterator)
		{
			return new ReferenceEnumeration(iterator);
		}
		
		/// <summary>
		/// The result also works as a member enumeration, because OperationEnumeration extends
		/// MemberEnumeration.
		/// </summary>
		public static SciOperationEnumeration operationEnumeration(java.util.Iterator iterator)
		{
			return new OperationEnumeration(iterator);
		}
		
		public static SciMemberEnumeration memberEnumeration(java.util.Iterator iterator)
		{
			return new MemberEnumeration(iterator);
		}
		
		public static SciClassEnumeration classEnumeration(java.util.Iterator iterator)
		{
			return new ClassEnumeration(iterator);
		}
		
		public static SciStatementEnumeration statementEnumeration(java.util.Iterator iterator)
		{
			return new StatementEnumeration(iterator);
		}
		
		public static SciObjectEnumeration objectEnumeration(java.util.Iterator iterator)
		{
			return new ObjectEnumeration(iterator);
		}
		
		public static SciVariableEnumeration variableEnumeration(java.util.Iterator iterator)
		{
			return new VariableEnumeration(iterator);
		}
		
		/// <summary>
		/// Consumes the enumeration, leaving it with no more elements. An empty one gives a
		/// zero-length array. The array is sized to the list, so toArray fills it directly.
		/// </summary>
		public static SciElement[] toArray(SciElementEnumeration enumeration)
		{
			java.util.List temp_list = new java.util.ArrayList(); 
			while (enumeration.hasMoreElements())
			{
				temp_list.add(enumeration.nextSciElement());
			}
			java.util.List temp_list2 = temp_list;
			int temp_size = temp_list.size();
			return (SciElement[]) temp_list2.toArray(new SciElement[temp_size]);
		}
		
		private class ObjectEnumeration : SciObjectEnumeration
		{
			/// <summary>
			/// Public so that every subclass's typed next method advances this same iterator.
			/// </summary>
			public java.util.Iterator iter;
			
			public ObjectEnumeration(java.util.Iterator iter)
			{
				this.iter = iter;
			}
			
			public virtual SciObject nextSciObject()
			{
				return (SciObject) iter.next();
			}
			
			public virtual bool hasMoreElements()
			{
				return iter.hasNext();
			}
			
			public virtual System.Object nextElement()
			{
				return iter.next();
			}
		}
		
		private class ReferenceEnumeration : ObjectEnumeration, SciReferenceEnumeration
		{
			public ReferenceEnumeration(java.util.Iterator iter):base(iter)
			{
			}
			
			public virtual SciReference nextSciReference()
			{
				return (SciReference) iter.next();
			}
		}
		
		/// <summary>
		/// Adds nextSciElement and is the base for the member, class and variable enumerations.
		/// </summary>
		private class ElementEnumeration : ObjectEnumeration, SciObjectEnumeration
		{
			public ElementEnumeration(java.util.Iterator iter):base(iter)
			{
			}
			
			public virtual SciElement nextSciElement()
			{
				return (SciElement) iter.next();
			}
		}
		
		private class StatementEnumeration : ObjectEnumeration, SciStatementEnumeration
		{
			public StatementEnumeration(java.util.Iterator iter):base(iter)
			{
			}
			
			public virtual SciStatement nextSciStatement()
			{
				return (SciStatement) iter.next();
			}
		}
		
		private class MemberEnumeration : ElementEnumeration, SciMemberEnumeration
		{
			public MemberEnumeration(java.util.Iterator iter):base(iter)
			{
			}
			
			public virtual SciMember nextSciMember()
			{
				return (SciMember) iter.next();
			}
		}
		
		private class OperationEnumeration : MemberEnumeration, SciOperationEnumeration
		{
			public OperationEnumeration(java.util.Iterator iter):base(iter)
			{
			}
			
			/// <summary>
			/// nextSciFunction and nextSciOperation each cast the next item, so that item must be
			/// of the type asked for at that call.
			/// </summary>
			public virtual SciFunction nextSciFunction()
			{
				return (SciFunction) iter.next();
			}
			
			public virtual SciOperation nextSciOperation()
			{
				return (SciOperation) iter.next();
			}
		}
		
		private class ClassEnumeration : ElementEnumeration, SciClassEnumeration
		{
			public ClassEnumeration(java.util.Iterator iter):base(iter)
			{
			}
			
			public virtual SciClass nextSciClass()
			{
				return (SciClass) iter.next();
			}
		}
		
		private class VariableEnumeration : ElementEnumeration, SciVariableEnumeration
		{
			public VariableEnumeration(java.util.Iterator iter):base(iter)
			{
			}
			
			public virtual SciVariable nextSciVariable()
			{
				return (SciVariable) iter.next();
			}
		}
	}
}
