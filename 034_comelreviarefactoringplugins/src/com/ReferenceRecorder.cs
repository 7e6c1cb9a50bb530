/*
 * Collects the references found under an element into a PackedReferencesRecord, pairing each
 * reference with the element it points to. recordReferences and recordFilteredReferences hand a
 * nested visitor to the element's visitReferences, and that visitor writes each reference it is
 * given into the outer recorder's current record. Both nested visitors reach that one record
 * through their recorder field, so repeated recording calls add to it until reset swaps in a fresh
 * record. getRecord returns whichever record is current at the time of the call.
 */
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System.ComponentModel;
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.visitor;

namespace com
{
	namespace elrevia
	{
		namespace refactoring
		{
			namespace plugins
			{
				namespace searcher
				{
					namespace references
					{
						public class ReferenceRecorder
						{
							[JavaFlags(34)]
							[JavaInterfaces("1;com/elrevia/tg/sci/visitor/SciReferenceVisitor;")]
							[InnerAttribute]
							private class Visitor : SciReferenceVisitor
							{
								[JavaFlags(32770)]
								[EditorBrowsable(EditorBrowsableState.Never)]
								private ReferenceRecorder recorder;

								/// <summary>
								/// Adds every visited reference, pairing a null reference with a
								/// null target instead of skipping it; the null return value is the
								/// visitor's result, which nothing here reads.
								/// </summary>
								public virtual object visitReference(SciReference sciReference)
								{
									recorder.record.@add(sciReference, (object)sciReference != null ? sciReference.getReferencedElement() : null);
									return null;
								}
								
								[JavaFlags(2)]
								public Visitor(ReferenceRecorder outer)
								{
									recorder = outer;
									if (outer == null)
									{
										ObjectImpl.getClass((object)outer);
									}
								}
								
								[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
								[JavaFlags(4227077)]
								public new virtual object MemberwiseClone()
								{
									ObjectImpl.clone(this);
									return base.MemberwiseClone();
								}
								
								[JavaFlags(4227073)]
								public override System.String ToString()
								{
									return ObjectImpl.jloToString(this);
								}
							}
							
							[JavaInterfaces("1;com/elrevia/tg/sci/visitor/SciReferenceVisitor;")]
							[JavaFlags(34)]
							[InnerAttribute]
							private class ConditionalVisitor : SciReferenceVisitor
							{
								/// <summary>
								/// Filter applied to each visited reference, fixed at construction.
								/// </summary>
								private ReferenceFilterCondition condition;

								[EditorBrowsable(EditorBrowsableState.Never)]
								[JavaFlags(32770)]
								private ReferenceRecorder recorder;
								
								public ConditionalVisitor(ReferenceRecorder outer, ReferenceFilterCondition condition)
								{
									recorder = outer;
									if (outer == null)
									{
										ObjectImpl.getClass((object)outer);
									}
									this.condition = condition;
								}
								
								public virtual object visitReference (SciReference sciReference)
								{
									// A reference that fails the condition is still added, but
									// with a null target, so the record keeps an entry for it; the
									// condition is consulted only for a non-null reference and
									// must then itself be non-null.
									recorder.record.@add(sciReference, (object)sciReference != null && condition.fulfilled(sciReference) ? sciReference.getReferencedElement() : null);
									return null;
								}
								
								[JavaFlags(4227077)]
								[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
								public new virtual object MemberwiseClone()
								{
									ObjectImpl.clone(this);
									return base.MemberwiseClone();
								}

								[JavaFlags(4227073)]
								public override System.String ToString()
								{
									return ObjectImpl.jloToString(this);
								}
							}
							
							/// <summary>
							/// Current record, replaced rather than emptied by reset.
							/// </summary>
							private PackedReferencesRecord record;

							public virtual void recordReferences ( SciElement elt )
							{
								// A new visitor is built on each call; it holds only the recorder,
								// so entries go to whatever record is current while visiting runs.
								elt.visitReferences(new Visitor(this));
							}
							
							public virtual void recordFilteredReferences ( SciElement elt, ReferenceFilterCondition condition )
							{
								elt.visitReferences(new ConditionalVisitor(this, condition));
							}

							public virtual ReferencesRecord getRecord ()
							{
								return record;
							}

							/// <summary>
							/// A record obtained earlier from getRecord keeps its contents, since
							/// this assigns a new object instead of clearing the old one.
							/// </summary>
							public virtual void reset ()
							{
								record = new PackedReferencesRecord();
							}
							
							public ReferenceRecorder()
							{
								record = new PackedReferencesRecord();
							}
							
							[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
							[JavaFlags(4227077)]
							public new virtual object MemberwiseClone()
							{
								ObjectImpl.clone(this);
								return base.MemberwiseClone();
							}
							
							[JavaFlags(4227073)]
							public override System.String ToString()
							{
								return ObjectImpl.jloToString(this);
							}
						}
					}
				}
			}
		}
	}
}
