using System;
using java.lang;
using Elrevia.Together.OpenAPI3.Model.Elements;

namespace com.tormera.modules.impl.ocl.cs.haders
{
	/// <summary>
	/// One-line header naming the context element; valid tells whether a context could be resolved.
	/// </summary>
	public class ContextElementHeader : Header
	{
		private System.String header;
		
		private bool valid;

		/// <summary>
		/// The context element's qualified name, in OCL form, heads the expression on a line of its
		/// own: "context a::B \n". Without an element, or one without a name, the header is invalid.
		/// </summary>
		public ContextElementHeader(Entity context)
		{
			System.String name = context == null ? null : (((PropertyMap)context).getPropertyValue("$qualified_name") ?? ((PropertyMap)context).getPropertyValue("$name"));
			valid = name != null;
			header = valid ? "context " + getQualifiedName(name, null) + " " + Util.LINE_SEPARATOR : "";
		}

		public virtual System.String getText()
		{
			return header;
		}
		
		public virtual System.Int32 getLineCount()
		{
			return 1;
		}

		public virtual bool isValid()
		{
			return valid;
		}

		/// <summary>
		/// Prefers the element's "$qualified_name" property when the element is found, otherwise
		/// falls back to the raw name, and converts the result to OCL syntax either way.
		/// </summary>
		private System.String getQualifiedName(System.String raw, System.String element)
		{
			if (element != null)
			{
				Element target = ModelAccess.getInstance().findElement(element);
				if (target != null)
				{
                    System.String name;
					if ((name = ((PropertyMap)target).getPropertyValue("$qualified_name")) != null)
					{
						raw = name;
					}
				}
			}
			return Util.convertToOCL(raw);
		}
		
		public virtual System.String getNoContextMessage()
		{
			return "Incorrect element specified as a context for OCL expression";
		}
	}
}
