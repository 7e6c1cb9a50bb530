/*
 * Exposes a template's parameters as a container under both the .NET and the Java-style code-model
 * interfaces. A subclass supplies RealChildren, which Parameters and Objects hand back as is
 * without wrapping, and Count. Text throws on both read and write, and pasting throws. The
 * Java-style methods cast this to the .NET interfaces and forward, adapting the enumerables into
 * Java-style enumerations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Elrevia.SCI;
using com.elrevia.tg.sci;

namespace Elrevia.SCI.Impl.Common.Instantiations
{
	internal abstract class AbstractTemplateParameterList : SciTemplateNonSpecializedParameterList, SciContainer, com.elrevia.tg.sci.SciContainer, com.elrevia.tg.sci.SciTemplateParameterList
	{
		protected abstract IEnumerable RealChildren
        {
            get;
        }

		/// <summary>
		/// Nothing here derives Count from RealChildren, so a subclass keeps the two in step
		/// itself.
		/// </summary>
		public abstract int Count
		{
			get;
		}

		private IEnumerable Children 
		{
			get
			{
				return RealChildren;
			}
		}
		
		#region SciTemplateNonSpecializedParameterList
		
		public IEnumerable Parameters
        {
            get 
            {
                return RealChildren;
            }
        }
        
        /// <summary>
        /// Both accessors throw while CanSetText reports false, so the Java-style getText and
        /// setText forward here and throw as well.
        /// </summary>
        public String Text
        {
            get 
            {
				throw new Exception("The method or operation is not implemented.");
            }
            set 
            {
				throw new Exception("The method or operation is not implemented.");
            }
        }

        public bool CanSetText(String text)
        {
			return false;
        }
		
		#endregion
		
		#region SciContainer Members

        IEnumerable SciContainer.Objects
        {
            get 
            {
                return RealChildren;
            }
        }

        SciObject SciContainer.Paste(SciObject obj, SciObject anchor, bool before)
        {
			throw new Exception("The method or operation is not implemented.");
        }

        bool SciContainer.CanPaste(SciObject obj, SciObject anchor, bool before)
        {
			return false;
        }
        #endregion
        
		#region JSci functions
		
		private SciTemplateNonSpecializedParameterList AsSciTemplateNonSpecializedParameterList
		{
			get
			{
				return this as SciTemplateNonSpecializedParameterList;
			}
		}


		private SciContainer AsSciContainer
		{
			get
			{
				return this as SciContainer;
			}
		}

		
		/// <summary>
		/// The arguments are cast to the .NET SciObject first, so an argument that is not one
		/// throws InvalidCastException before Paste, which throws in any case.
		/// </summary>
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return (com.elrevia.tg.sci.SciObject)AsSciContainer.Paste((SciObject)obj, (SciObject)anchor, before);
		}
		
		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject obj, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return AsSciContainer.CanPaste((SciObject)obj, (SciObject)anchor, before);
		}
		
		com.elrevia.tg.sci.enums.SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			return new Impl.JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
		}
		
		bool com.elrevia.tg.sci.SciTemplateParameterList.canSetText(string text)
		{
			return AsSciTemplateNonSpecializedParameterList.CanSetText(text);
		}

		string com.elrevia.tg.sci.SciTemplateParameterList.getText()
		{
			return AsSciTemplateNonSpecializedParameterList.Text;
		}

		void com.elrevia.tg.sci.SciTemplateParameterList.setText(string text)
		{
			AsSciTemplateNonSpecializedParameterList.Text = text;
		}

		
		/// <summary>
		/// Adapts Parameters, which is RealChildren without wrapping, to a Java-style parameter
		/// enumeration.
		/// </summary>
		com.elrevia.tg.sci.enums.SciTemplateParameterEnumeration com.elrevia.tg.sci.SciTemplateParameterList.parameters()
		{
			return new Impl.JSciEnum.SciTemplateParameterEnumeration(AsSciTemplateNonSpecializedParameterList.Parameters);
		}
		
		
		#endregion
	}
}
