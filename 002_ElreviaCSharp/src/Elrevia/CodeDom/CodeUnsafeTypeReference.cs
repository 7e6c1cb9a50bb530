/*
 * Extends a CodeDom type reference with a pointer flag, which the constructor sets to true, and
 * the type pointed at; both can be changed later.
 */
using System.CodeDom;

namespace Elrevia.CodeDom
{
	public class CodeUnsafeTypeReference : CodeTypeReference
	{
		private bool isPointer;
		private CodeTypeReference targetType;

		public CodeUnsafeTypeReference(string name, CodeTypeReference targetType): base(name) {
			this.isPointer = true;
			this.targetType = targetType;
		}
		
		public bool IsPointer
		{
			get 
			{
				return this.isPointer;
			}
			set
			{
				this.isPointer = value;
			}
		}

		public CodeTypeReference TargetType
		{
			get 
			{
				return this.targetType;
			}
			set
			{
				this.targetType = value;
			}
		}

	}
}
