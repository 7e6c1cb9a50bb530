/*
 * Wraps a template property, or another compound member, under an instantiation. The type is
 * re-created on each read through InstantiationType with this wrapper as context, and it cannot be
 * set. The accessors are wrapped in the nested InstantiationChildAccessor, with this property as
 * their owner. Accessors and the container's Objects return the same freshly built list.
 * InstantiationChildEvent and InstantiationChildIndexer reuse this type and accessor handling
 * through AsSciCompoundMember.
 */
using System;
using System.Collections;

using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.util;

namespace Elrevia.SCI.Impl.Common.Instantiations
{
	internal class InstantiationChildProperty : InstantiationChildMember, SciCompoundMember, SciContainer, com.elrevia.tg.sci.SciCompoundMember, com.elrevia.tg.sci.SciContainer
	{
		private Hashtable childs = new Hashtable();

		internal InstantiationChildProperty( SciElement owner, SciCompoundMember element )
			: base( owner, element )
		{
		}

		/// <summary>
		/// The wrapped template member; the constructor's parameter type ensures it implements
		/// SciCompoundMember.
		/// </summary>
		private SciCompoundMember Element { get{ return (SciCompoundMember)element; } }

		SciType SciCompoundMember.Type
		{
			get
			{
				return InstantiationType.Create( this, Element.Type );
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}

		/// <summary>
		/// Type changes are refused for every value, which also makes the type checks of the event
		/// and indexer wrappers return false.
		/// </summary>
		bool SciCompoundMember.CanSetType( SciType value )
		{
			return false;
		}

		/// <summary>
		/// Builds a new list on every read, with one wrapper per template accessor in the
		/// template's order. For example, a template property with a getter and a setter yields two
		/// wrappers. Each wrapper's qualified name is this property's qualified name, a dot, and
		/// that accessor's name.
		/// </summary>
		private IEnumerable Childs
		{
			get
			{
				ArrayList childrens = new ArrayList();
				foreach( SciAccessor accessor in Element.Accessors )
				{
					SciElement child = (SciElement)childs[ accessor ];

					if( child == null )
					{
						child = new InstantiationChildAccessor( this, accessor );
					}
					childrens.Add( child );
				}
				return childrens;
			}
		}
		IEnumerable SciCompoundMember.Accessors
		{
			get
			{
				return Childs;
			}
		}

		#region Nested type: InstantiationChildAccessor

		/// <summary>
		/// An accessor wrapper owned by the property that created it. It has no parameter and no
		/// body, and body edits are refused.
		/// </summary>
		private class InstantiationChildAccessor : InstantiationChildElement, SciAccessor, com.elrevia.tg.sci.SciAccessor, com.elrevia.tg.sci.SciRoutine
		{
			internal InstantiationChildAccessor( SciElement owner, SciAccessor element )
				: base( owner, element )
			{
			}

			/// <summary>
			/// The owner is always the enclosing property wrapper, because only Childs constructs
			/// this class, so the cast holds.
			/// </summary>
			SciCompoundMember SciAccessor.ContainingMember
			{
				get
				{
					return (SciCompoundMember)owner;
				}
			}

			SciParameter SciAccessor.Parameter
			{
				get
				{
					return null;
				}
			}

			SciCodeBlock SciRoutine.Body
			{
				get
				{
					return  null;
				}
				set
				{
					throw new Exception("The method or operation is not implemented.");
				}
			}

			bool SciRoutine.CanSetBody(SciCodeBlock block)
			{
				return false;
			}

			private SciAccessor AsSciAccessor { get { return this; } }

			#region SciAccessor Members


			com.elrevia.tg.sci.SciCompoundMember com.elrevia.tg.sci.SciAccessor.getContainingMember()
			{
				return  (com.elrevia.tg.sci.SciCompoundMember)(AsSciAccessor.ContainingMember);
			}

			com.elrevia.tg.sci.SciCodeBlock com.elrevia.tg.sci.SciRoutine.getBody()
			{
				return  (com.elrevia.tg.sci.SciCodeBlock)(((SciRoutine)AsSciAccessor).Body);
			}

			void com.elrevia.tg.sci.SciRoutine.setBody(com.elrevia.tg.sci.SciCodeBlock block)
			{
				((SciRoutine)AsSciAccessor).Body = (SciCodeBlock)block;
			}

			bool com.elrevia.tg.sci.SciRoutine.canSetBody(com.elrevia.tg.sci.SciCodeBlock block)
			{
				return ((SciRoutine)AsSciAccessor).CanSetBody( (SciCodeBlock)block );
			}

			com.elrevia.tg.sci.SciParameter com.elrevia.tg.sci.SciAccessor.getParameter()
			{
				return  (com.elrevia.tg.sci.SciParameter)(AsSciAccessor.Parameter);
			}

			#endregion
		}
		#endregion

		internal SciContainer AsSciContainer { get { return this; } }

		#region SciContainer Members

		/// <summary>
		/// The container's objects are the same accessor wrappers that Accessors returns, and
		/// pasting is refused.
		/// </summary>
		System.Collections.IEnumerable SciContainer.Objects
		{
			get
			{
				return  Childs;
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

		/// <summary>
		/// Internal so that InstantiationChildEvent and InstantiationChildIndexer can route their
		/// type members through the explicit SciCompoundMember members.
		/// </summary>
		internal SciCompoundMember AsSciCompoundMember{ get { return this; } }

		#region SciCompoundMember Members

		/// <summary>
		/// The Java-style enumerations wrap the list from Accessors or Objects in adapters.
		/// </summary>
		com.elrevia.tg.sci.enums.SciAccessorEnumeration com.elrevia.tg.sci.SciCompoundMember.accessors()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciAccessorEnumerationAdapter(AsSciCompoundMember.Accessors);
		}

		com.elrevia.tg.sci.SciType com.elrevia.tg.sci.SciCompoundMember.getType()
		{
			return  (com.elrevia.tg.sci.SciType)(AsSciCompoundMember.Type);
		}

		void com.elrevia.tg.sci.SciCompoundMember.setType(com.elrevia.tg.sci.SciType type)
		{
			AsSciCompoundMember.Type = (SciType)type;
		}

		bool com.elrevia.tg.sci.SciCompoundMember.canSetType(com.elrevia.tg.sci.SciType type)
		{
			return AsSciCompoundMember.CanSetType( (SciType)type );
		}

		#endregion

		#region SciContainer Members
		
		com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciContainer.paste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return  (com.elrevia.tg.sci.SciObject)(AsSciContainer.Paste( (SciObject)@object, (SciObject)anchor, before ));
		}

		bool com.elrevia.tg.sci.SciContainer.canPaste(com.elrevia.tg.sci.SciObject @object, com.elrevia.tg.sci.SciObject anchor, bool before)
		{
			return AsSciContainer.CanPaste( (SciObject)@object, (SciObject)anchor, before );
		}

		SciObjectEnumeration com.elrevia.tg.sci.SciContainer.objects()
		{
			return new Elrevia.SCI.Impl.JSciEnum.SciObjectEnumerationAdapter(AsSciContainer.Objects);
		}

		#endregion
	}
}
