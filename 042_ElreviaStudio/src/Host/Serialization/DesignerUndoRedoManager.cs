namespace Elrevia.Studio.Host.Serialization
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.ComponentModel.Design.Serialization;
	using System.Collections;
	using System.Resources;
	using CodeDom = System.CodeDom;
	using CodeDomCompiler = System.CodeDom.Compiler;
	using System.Globalization;
	using System.Diagnostics;
	using System.Text;
	using System.IO;
	using CSharpCodeProvider = Microsoft.CSharp.CSharpCodeProvider;

	/// <summary>
	/// Elrevia Undo Redo manage
	/// This is standalone class meant to provide serialization manager,
	/// that also supports Undo/Redo functionallity and IDE serialization.
	/// </summary>
	public class DesignerUndoRedoManager : AbstractDesignerSerializationManager, IDisposable, ITypeDescriptorFilterService, IResourceService, IElreviaUndoRedo
	{
		private class UndoStackItem 
		{
			private Hashtable undoItems;
			private Hashtable undoItemsByName;

			private string description;
			private DesignerUndoRedoManager manager;
			private SelectionSaver currentSelection;
			private Elrevia.Studio.Host.MemoryResourceService undoResService;
			private bool createdInTransaction;
			private ArrayList addedComponents;
			private ArrayList removedComponents;
			private RedoType currentRedoType;

			public UndoStackItem(string description, DesignerUndoRedoManager manager, bool createdInTransaction)
			{
				this.description = description;
				this.manager = manager;
				undoItems = new Hashtable();
				this.createdInTransaction = createdInTransaction;

				// We save off the selection in here
				currentSelection = new SelectionSaver((IDesignerHost)manager.GetService(typeof(IDesignerHost)));
			}
			public  bool CreatedInTransaction 
			{
				get 
				{
					return createdInTransaction;
				}
			}
			public void SerializeUndoState() 
			{
				UndoComponentItem item;
				
				try 
				{
					foreach(object o in undoItems.Values) 
					{
						item = o as UndoComponentItem;
						if (item != null ) 
						{
							manager.currentComponentItem = item;
							item.SerializeUndo(manager);
						}
					}
				}

				finally 
				{
					manager.currentComponentItem = null;
				}
				
			}


			/// <summary>
			/// This provides an implementation of IResourceService that
			/// can provide the latest cached set of resources.  It can
			/// also slurp the resources off the current undo state.
			/// </summary>
			public IResourceReader GetResourceReader(CultureInfo info) 
			{
				return undoResService;
			}

			/// <summary>
			/// This provides an implementation of IResourceService that
			/// can provide the latest cached set of resources.  It can
			/// also slurp the resources off the current undo state.
			/// </summary>
			public IResourceWriter GetResourceWriter(CultureInfo info) 
			{
				if (undoResService == null) 
				{
					undoResService = new MemoryResourceService();
				}
				return undoResService;
			}

			public void ComponentAdded(object component) 
			{
				IComponent comp = component as IComponent;
				if (comp != null) 
				{
					string name = manager.GetName(comp);
					if (name != null) 
					{
						if (addedComponents == null) 
						{
							addedComponents = new ArrayList();
						}
						addedComponents.Add(comp.Site.Name);
					}
				}
			}

			public void ComponentRemoved(object component) 
			{
				IComponent comp = component as IComponent;
				if (comp != null) 
				{
					string name = manager.GetName(comp);
					// A component added and then removed within the same item leaves nothing to
					// undo, so its entry and its name are both dropped.
					if (name != null && addedComponents != null && addedComponents.Contains(name)) 
					{
						// if this component was first added, 
						// and then removed - we should not adjust it's parameters.
						// in fact, the first processing - is in CloseItems, then in this case we should remove this component from undoItems.

						undoItems.Remove(comp);
						addedComponents.Remove(name);
					}
					else 
					{
						// we DO have to add changed properties for UNDO/REDO correct state serializing
						AddChangedProperty(component, null);
						if (name != null) 
						{
							if (removedComponents == null) 
							{
								removedComponents = new ArrayList();
							}
							removedComponents.Add(name);
						}
					}
				}
			}

			public void CloseItems() 
			{
				undoItemsByName = new Hashtable();
				try 
				{
					// Components added during this item get a full-state entry here, not when they
					// were added, because only now has their final state been set.
					if (addedComponents != null) 
					{
						for(int i = 0; i < addedComponents.Count; i ++) 
						{
							string name = (string)addedComponents[i];
							IComponent component = manager.GetInstance(name) as IComponent;
							if (component != null) 
							{
								AddChangedProperty(component, null);
							}
						}
					}

					// The keys are copied to an array first because the loop removes and re-adds
					// entries, which would break an enumeration of the live key collection.
					IComponent[] array = new IComponent[undoItems.Count];
					undoItems.Keys.CopyTo(array, 0);

					for(int i = 0; i < array.Length; i ++) 
					{
						object key = array[i];
						UndoComponentItem item = (UndoComponentItem)undoItems[key];
						if (item != null) 
						{
							manager.currentComponentItem = item;

							// If the component for this item is being deleted,
							// re-add this item to the hash table keyed off
							// the hash code, not the object.  The object may
							// be disposed in the future and we don't want
							// to invoke equals on it.
							item.Close(manager);
							// The item is re-keyed by the component's hash code instead of the
							// component, so later lookups never call Equals on a component that
							// may be disposed.
							undoItems.Remove(key);
							// Hashtable.Add throws on a duplicate key, so two closed items whose
							// components share a hash code make this step throw, and the catch
							// clears every item.
							undoItems.Add(key.GetHashCode(), item);

							if (item.ComponentName != null) 
							{
								// Index the item by its component name as well
								undoItemsByName[item.ComponentName] = item;
							}
						}
					}
				} 
				catch 
				{
					// On any failure the item is emptied, so ContainsSomething turns false and the
					// item is never pushed to the undo stack.
					undoItems.Clear();
					throw;
				}
				finally 
				{
					manager.currentComponentItem = null;
					// This runs even when closing fails, so the base manager always sees
					// serialization as complete.
					manager.OnSerializationComplete();
				}
			}

			public UndoComponentItem AddChangedProperty(object component, PropertyDescriptor propertyDescriptor) 
			{
				UndoComponentItem item = (UndoComponentItem)undoItems[component];
				if (item == null) 
				{
					item = new UndoComponentItem(component, propertyDescriptor);
					undoItems.Add(component, item);
				}
				else 
				{
					item.AddChangedProperty(propertyDescriptor);
				}
				return item;
			}

			public void AddComponentRenamed(object component, string oldName, string newName) 
			{
				// Renaming a component added within this item only updates the name kept for it;
				// no rename is recorded on an item.
				if (addedComponents != null && addedComponents.Contains(oldName)) 
				{
					addedComponents.Remove(oldName);
					addedComponents.Add(newName);
				}
				else 
				{

					UndoComponentItem item = (UndoComponentItem)undoItems[component];
					if (item == null) 
					{
						item = new UndoComponentItem(component, null);
						undoItems.Add(component, item);
					}
					item.ComponentRenamed(oldName, newName);
				}
			}

			/// <summary>
			/// This must be called inside a ResolveName handler, or
			/// you may get exceptions from when calling DeserializeUndo or DeserializeRedo
			/// </summary>
			/// <param name="component"></param>
			/// <returns></returns>
			public UndoComponentItem GetComponentItem(object component) 
			{
				return (UndoComponentItem)undoItems[component];
			}

			/// <summary>
			/// After CloseItems, items are keyed by hash code, so a name lookup through
			/// undoItemsByName is the only way to find the item for a component during
			/// deserialization.
			/// </summary>
			private void OnResolveName(Object sender, ResolveNameEventArgs args) 
			{
				// we have our list of changed components
				// stored in a hash table by the component object itself.
				// Unfortunately, without the name of the component
				// available at deserialization time, we wouldn't know
				// which component object was deserialized.  Now with
				// resolve name, we have a chance to look into our 
				// table by string and remove it as we attempt to
				// resolve it.  We will keep a secondary index that
				// we will use to chase the resolution back to the
				// table entometrykey.


				if (undoItemsByName != null) 
				{

					// undoItemsByName is null until CloseItems runs, so before that no name is
					// resolved here.
					UndoComponentItem item = (UndoComponentItem)undoItemsByName[args.Name];
					if (item != null) 
					{

						// A name reference met while deserializing one component triggers
						// deserialization of the referenced component, in the same direction as
						// the running undo or redo.
						if (currentRedoType == RedoType.Undo) 
						{
							args.Value = item.DeserializeUndo((IDesignerSerializationManager)sender);
						}
						else 
						{
							args.Value = item.DeserializeRedo((IDesignerSerializationManager)sender);
						}
					}
				}
			}


			public void ApplyState(RedoType redoType) 
			{
				try 
				{
					currentRedoType = redoType;
					// The handler is removed in the inner finally, so it never stays attached
					// after this method, whatever happens.
					manager.ResolveName += new ResolveNameEventHandler(OnResolveName);
					// Setting this lets the resource service and CreateInstance reach this item's
					// cached resources while its state is restored.
					manager.currentStackItem = this;
					try 
					{
						UndoComponentItem item;
						foreach(object o in undoItems.Values) 
						{
							item = o as UndoComponentItem;
							if (item != null ) 
							{
								if (traceSwitch.TraceVerbose) 
								{
									Trace.WriteLine("ApplyingState for component: " + item.ComponentName);
								}
								manager.currentComponentItem = item;

								if (redoType == RedoType.Undo) 
								{
									item.DeserializeUndo(manager);
								}
								else 
								{
									item.DeserializeRedo(manager);
								}
							}
						}

						if (traceSwitch.TraceVerbose) 
						{
							Trace.WriteLine("Removing components, if needed.");
						}

						ArrayList removeList = null;

						// Undo destroys the components this item added and redo destroys the ones
						// it removed; the other direction recreates them by deserializing.
						if (redoType == RedoType.Undo && addedComponents != null)
                        {
                            removeList = addedComponents;
                        } 
						else if ((redoType == RedoType.Redo) && (removedComponents != null)) 
						{
							removeList = removedComponents;
						}

						if (removeList != null) 
						{
							// we will remove them in the reverse order, as they were added.
							// this is significant only for internal designer components, or collections.
							for(int i = removeList.Count - 1; i >= 0; i --) 
							{
								string name = (string)removeList[i];
								if (traceSwitch.TraceVerbose)
                                {
                                    Trace.WriteLine("Finding: " + name);
                                }
                                
                                IDesignerHost host = (IDesignerHost)manager.GetService(typeof(IDesignerHost));

								// The name is looked up again in the container because the object
								// present now may differ from the one seen when the change was
								// recorded.
								IComponent iComponent = host.Container.Components[name];

								if (iComponent != null) 
								{
									if (traceSwitch.TraceVerbose) 
									{
										Trace.WriteLine("Found: " + name + " - destroying it on the host");
									}
									host.DestroyComponent(iComponent);
								}
							}
						}

						// Reset so we don't attempt to re-apply the state (though this would
						// be harmless)
						//
						foreach(object o in undoItems.Values) 
						{
							item = o as UndoComponentItem;
							if (item != null ) 
							{
								item.ResetState();
							}
						}

					} 
					finally 
					{
						manager.ResolveName -= new ResolveNameEventHandler(OnResolveName);
					}
					// Selection is restored by name only if no exception was thrown, since names
					// are looked up again in the container.
					currentSelection.RestoreSelection((IDesignerHost)manager.GetService(typeof(IDesignerHost)));
				}
				
				finally 
				{
					manager.currentStackItem = null;
					manager.currentComponentItem = null;
					manager.OnSerializationComplete();
				}
			}
			
			public bool ContainsSomething 
			{
				get 
				{
					return undoItems.Count > 0;
				}
			}
		}

		private class OriginalPropertyState 
		{
			PropertyDescriptor property;
			object originalValue;
			public OriginalPropertyState(PropertyDescriptor property, object originalValue) 
			{
				this.property = property;
				this.originalValue = originalValue;
			}

			/// <summary>
			/// This will actually set the property on component
			/// to the original value in this item.  If this item has
			/// the default value for the given property this will reset
			/// the property.
			/// </summary>
			/// <param name="component"></param>
			public void ResetOriginalState(IComponent component) 
			{
				// The property is reset first so the set below only runs when the default differs
				// from the saved value.
				if (property.CanResetValue(component)) 
				{
					property.ResetValue(component);
				}

				object value = property.GetValue(component);
				// The value is set only when the reference differs and, for a non-null original,
				// Equals also fails; a null original and a null current value are left alone.
				if (value != originalValue ||
					(originalValue != null && !originalValue.Equals(value))) 
				{
					property.SetValue(component, originalValue);
				}
			}
		}

		private class SavedPropertyState 
		{
			private OriginalPropertyState[] originalState;
			private object serializedData;
			
			public SavedPropertyState(UndoComponentItem undoItem, object serializedData ) 
			{

				this.serializedData = serializedData;
				PropertyDescriptorCollection changedProperties = undoItem.ChangedProperties;
				object component = undoItem.Component;

				if (changedProperties == null) 
				{
					changedProperties = TypeDescriptor.GetProperties(component);
				}

				// Slots for skipped properties stay null, and ResetOriginalState passes over them.
				originalState = new OriginalPropertyState[changedProperties.Count];
				
				for(int i = 0; i < originalState.Length; i ++) 
				{
					try 
					{
						PropertyDescriptor property = changedProperties[i];
						// Hidden or read-only properties, and those whose values
						// ShouldSerializeValue reports as changed, are not kept; the serialized
						// data covers the changed ones.
						if (property.Attributes.Contains(DesignerSerializationVisibilityAttribute.Hidden) ||
							property.IsReadOnly ||
							property.ShouldSerializeValue(component)) 
						{
							continue;
						}
				 
						object value = property.GetValue(component);
						originalState[i] = new OriginalPropertyState(property, value);
					} 
					catch 
					{
					}
				}
			}

			public object SerializedData 
			{
				get 
				{
					return serializedData;
				}
			}

			public  void ResetOriginalState(IComponent component) 
			{
				for(int i = 0; i < originalState.Length; i ++) 
				{
					OriginalPropertyState state = originalState[i];
					if (state != null) 
					{
						state.ResetOriginalState(component);
					}
				}
			}
		}

		private class UndoComponentItem 
		{
			private object component;
			private string compName;
			private bool allPropertiesChanged;
			private bool modified;

			private int hashCode;
			private CodeDomSerializer serializer;

			private ArrayList savedUndoStates;
			private SavedPropertyState redoState;
			private PropertyDescriptorCollection changedProperties;
			private PropertyDescriptorCollection allChangedProperties;
			private CodeDom.CodeExpression referenceExpression;
			private bool deserializing;
			private bool clearCollections;
			// Variables used to automagically replace names of removed components
			// during the undo
			private string oldName;
			private string newName;

			private bool firstSerialize = true;

			public UndoComponentItem(object component, PropertyDescriptor propertyDescriptor) 
			{
				this.component = component;
				// The hash code is taken once at creation so it stays stable after the component
				// reference is cleared by ResetState.
				hashCode = component.GetHashCode();
				savedUndoStates = new ArrayList();

				AddChangedProperty(propertyDescriptor);
			}


			public override int GetHashCode() 
			{
				return hashCode;
			}

			public override bool Equals(object o) 
			{
				UndoComponentItem item = o as UndoComponentItem;
				// Two items are equal when their component names match, including when both names
				// are null.
				return item != null && item.ComponentName == ComponentName;
			}

			public void ComponentRenamed(string oldName, string newName) 
			{
				this.oldName = oldName;
				this.newName = newName;
			}

			public void AddChangedProperty(PropertyDescriptor propertyDescriptor) 
			{

				// Once every property is marked changed, the item serializes the whole component
				// and single property additions are ignored.
				if (allPropertiesChanged) 
				{
					return;
				}

				if (propertyDescriptor != null) 
				{
					if (changedProperties == null) 
					{
						modified = true;
						changedProperties = new PropertyDescriptorCollection(new PropertyDescriptor[] {propertyDescriptor});
						allChangedProperties = new PropertyDescriptorCollection(new PropertyDescriptor[] {propertyDescriptor});
					}
					else if (!changedProperties.Contains(propertyDescriptor)) 
					{
						modified = true;
						// Very important!  Otherwise you get this HashParent error
						// on delet if you change a sub-property.
						changedProperties.Add(propertyDescriptor);
						allChangedProperties.Add(propertyDescriptor);
					}
				}
				else 
				{
					modified = true;
					allPropertiesChanged = true;
					// A null collection means all properties; FilteredProperties then returns null
					// so the whole component is serialized.
					changedProperties = null;
					allChangedProperties = null;
				}
			}

			private void OnResolveName(Object sender, ResolveNameEventArgs args) 
			{
				// Resolve our own name
				if (component is IComponent) 
				{
					IComponent comp = (IComponent)component;
					if (comp.Site != null && comp.Site.Name == args.Name) 
					{
						args.Value = comp;
					}
				}
			}

			public void SerializeUndo(IDesignerSerializationManager manager) 
			{
				if (component != null && modified) 
				{
					// Modified is cleared before serializing, so a failed serialize is not retried
					// until another property change sets it again.
					modified = false;
					object serializedData = SerializeState(manager);
					if (serializedData != null) 
					{
						savedUndoStates.Add(new SavedPropertyState(this, serializedData));
					}
					if (changedProperties != null) 
					{
						// The changed set is emptied after each snapshot, so the next snapshot
						// only holds properties changed since this one.
						changedProperties.Clear();
					}
				}
			}

			/// <summary>
			/// Serialize's this undo entry and produces
			/// the serialized data as a result.
			/// </summary>
			/// <param name="manager"></param>
			/// <returns></returns>
			private object SerializeState(IDesignerSerializationManager manager) 
			{
				manager.ResolveName += new ResolveNameEventHandler(OnResolveName);
				try 
				{
					// The name and reference expression are fixed on the first serialize, so later
					// renames do not change them.
					if (firstSerialize) 
					{
						firstSerialize = false;
						compName = manager.GetName(component);
						if (compName != null) 
						{
							if (referenceExpression == null) 
							{
								IDesignerHost host = (IDesignerHost)manager.GetService(typeof(IDesignerHost));
								if (host != null && component == host.RootComponent) 
								{
									// The root component is referred to as "this" and keeps its
									// collections; any other component is a field of the root and
									// has its collections cleared.
									referenceExpression = new CodeDom.CodeThisReferenceExpression();
									clearCollections = false;
								}
								else 
								{
									referenceExpression = new CodeDom.CodeFieldReferenceExpression(new CodeDom.CodeThisReferenceExpression(), compName);
									clearCollections = true;
								}
							}
						}
					}
					if (serializer == null) 
					{
						serializer = (CodeDomSerializer)manager.GetSerializer(component.GetType(), typeof(CodeDomSerializer));
					}
					if (serializer != null) 
					{
						return serializer.Serialize(manager, component);
					} 
				}
				finally 
				{
					manager.ResolveName -= new ResolveNameEventHandler(OnResolveName);
				}
				return null;
			}

			private bool ShouldDeserialize 
			{
				get 
				{
					// Deserialization only runs once ResetState has cleared the component, and
					// never reentrantly, for example from a ResolveName callback.
					return !deserializing && component == null && serializer != null;
				}
			}

			/// <summary>
			/// Finds the instance under currentName and sets its Name property to restoredName; the
			/// instance is returned even if it has no Name property, or null when either name is
			/// missing.
			/// </summary>
			private object RestoreName(IDesignerSerializationManager manager, string currentName, string restoredName) 
			{
				if (restoredName != null) 
				{

					object instance = manager.GetInstance(currentName);
					if (instance != null) 
					{

						PropertyDescriptor nameProp = TypeDescriptor.GetProperties(instance)["Name"];
						if (nameProp != null) 
						{

							nameProp.SetValue(instance, restoredName);

						}
					}
					return instance;
				}
				return null;
			}

			public object DeserializeUndo(IDesignerSerializationManager manager) 
			{
				object retComp = component;
				if (ShouldDeserialize && savedUndoStates.Count > 0) 
				{
					deserializing = true;
					manager.ResolveName += new ResolveNameEventHandler(OnResolveName);
					try 
					{
						// Undo the rename
						retComp = RestoreName(manager, newName, oldName);


						// The component to reset and push as context is found by its recorded
						// name, because the object stored here was cleared after Close.
						IComponent resolvedComponent = (compName == null ) ? null : manager.GetInstance(compName) as IComponent;
						bool pushRef = referenceExpression != null && resolvedComponent != null;
						if (pushRef) 
						{
							manager.Context.Push(referenceExpression);
						}


						// Because the serializer retains state, it must be deserialized in the
						// opposite ordinal order.
						for (int i = savedUndoStates.Count - 1; i >= 0; i--) 
						{
							
							SavedPropertyState state = (SavedPropertyState)savedUndoStates[i];
							// We reset the original state of the item before we deserialize.
							// Since we are deserializing a full state
							// of every property we want to come up on designer load to the
							// default state.  If we don't then we will get errors about hashkeys
							// changing when people change collection items to the default value.  Ugh!
							//
							if (resolvedComponent != null)
							{
								state.ResetOriginalState(resolvedComponent);
							}

							if (traceSwitch.TraceVerbose) 
							{
								Trace.WriteLine("--------------------------------------------");
								Trace.WriteLine("      Deserializing Undo item " + i.ToString() + ":");
								string codeText = CodeDomTranslater.ToText(state.SerializedData);
								Trace.WriteLine(codeText);
							}
							// Each deserialize replaces the stored component, so the last snapshot
							// applied decides what is returned.
							component = serializer.Deserialize(manager, state.SerializedData);
						}
						if (pushRef)
						{
							manager.Context.Pop();
						}

						retComp = component;
					} 
					finally 
					{
						manager.ResolveName -= new ResolveNameEventHandler(OnResolveName);
						deserializing = false;
					}
				}
				return retComp;
			}

			public object DeserializeRedo(IDesignerSerializationManager manager) 
			{
				object retComp = component;
				if (ShouldDeserialize && redoState != null) 
				{
					deserializing = true;
					manager.ResolveName += new ResolveNameEventHandler(OnResolveName);
					try 
					{

						// Redo the rename
						retComp = RestoreName(manager, oldName, newName);

						// This can happen if oldName has been deleted (i.e removed and the undo has been applied
						// but we need something to work with and return to be able to continue an 
						// Undo or Redo operation.
						if (retComp == null) 
						{
							retComp = component;
						}


						// We must reset the component to the default value before
						// serializing, otherwise we can't tell what was set as
						// a designer property and what was set by the user.  We have
						// to do this first with the original state because reseting
						// a property while it is in a modified state can cause
						// hierarchy changes.  I.e. it will remove the property from
						// the undo stack and put it in the redo stack even though it
						// isn't the case.  This happens a lot in the project pages
						// where all the values are strings.
						IComponent comp = (compName == null) ? null : manager.GetInstance(compName) as IComponent;
						if (comp != null)
						{
							redoState.ResetOriginalState(comp);
						}

						if (referenceExpression != null && comp != null) 
						{
							manager.Context.Push(referenceExpression);
						}

						if (traceSwitch.TraceVerbose) 
						{
							Trace.WriteLine("--------------------------------------------");
							Trace.WriteLine("      Deserializing REDO state:");

							string codeText = CodeDomTranslater.ToText(redoState.SerializedData);
							Trace.WriteLine(codeText);
						}
						component = serializer.Deserialize(manager, redoState.SerializedData);
						if (referenceExpression != null && comp != null) 
						{
							manager.Context.Pop();
						}

						if (retComp == null) 
						{
							retComp = component;
						}
					} 
					finally 
					{
						manager.ResolveName -= new ResolveNameEventHandler(OnResolveName);
						deserializing = false;
					}
				}
				return retComp;
			}

			public void Close(IDesignerSerializationManager manager) 
			{
				// For the property states, we need to cache recreation commands for changed properties only,
				// but for the component state, we rewrite the all component state.
				PropertyDescriptorCollection oldChangedState = changedProperties;
				// The redo snapshot is limited to every property changed over the item's life, not
				// only those changed since the last undo snapshot.
				changedProperties = allChangedProperties;
				object serializedData = SerializeState(manager);
				if (serializedData != null) 
				{
					redoState = new SavedPropertyState(this, serializedData);
				}
				changedProperties = oldChangedState;

				// The saved collection is restored and then cleared at once, so after Close the
				// filter covers all properties.
				changedProperties = null;
				// The component reference is dropped after the redo snapshot, which lets
				// ShouldDeserialize allow the first undo or redo.
				ResetState();
			}

			/// <summary>
			/// Once we deserialize undo and redo states we release
			/// a bunch of references to things like the component.
			/// This will release references to these.  Normally
			/// we would do this in Close, but if the component is
			/// being removed from its designer we likely will have
			/// had some serialization scheduled in an idle loop we
			/// don't control.  Rather than try to control this, it is
			/// much easier to just clamp the state here after we 
			/// complete an undo or redo state restoration.
			/// </summary>
			public void ResetState() 
			{
				component = null;
			}


			public object Component 
			{
				get 
				{
					return component;
				}
			}

			// for the undo stack cleaning
			public string ComponentName 
			{
				get 
				{
					return compName;
				}
			}

			/// <summary>
			/// Some designer tools want to clear any collection
			/// properties of this component before they de-serialize
			/// properties onto it.  This is the flag that indicates the
			/// desire to do this.
			/// </summary>
			public  bool ClearCollections 
			{
				get 
				{
					return clearCollections;
				}
			}
			
			public PropertyDescriptorCollection ChangedProperties 
			{
				get 
				{
					return changedProperties;
				}
			}
		}
		
		private class SelectionSaver 
		{
			ArrayList selectedNames;

			public SelectionSaver(IDesignerHost designerHost) 
			{
				if (designerHost != null) 
				{
					ISelectionService selectionService = (ISelectionService)designerHost.GetService(typeof(ISelectionService));
					if (selectionService != null) 
					{
						ICollection selectedComponents = selectionService.GetSelectedComponents();
						// If there is no selection service, selectedNames stays null and
						// RestoreSelection then fails on it when a selection service exists.
						selectedNames = new ArrayList(selectedComponents.Count);
						foreach(object o in selectedComponents) 
						{
							IComponent component = o as IComponent;
							// Only sited, named components are saved, since selection is restored
							// by looking up names in the container.
							if (component != null && component.Site != null && component.Site.Name != null) 
							{
								selectedNames.Add(component.Site.Name);
							}
						}
					}
				}
			}

			public void RestoreSelection(IDesignerHost designerHost) 
			{
				if (designerHost != null) 
				{
					ISelectionService selectionService = (ISelectionService)designerHost.GetService(typeof(ISelectionService));
					if (selectionService != null) 
					{
						ArrayList selectedComponents = new ArrayList();

						for (int i = 0; i < selectedNames.Count; i++) 
						{
							//iterate through all of the components looking for a component
							//with a name that matches that of the ones we have stored
							//then add it to our selectedComponents collection

							string compName = (string)selectedNames[i];

							IComponent comp = designerHost.Container.Components[compName];
							if (comp != null) 
							{
								selectedComponents.Add(comp);
							}
						}

						// Now select the components
						selectionService.SetSelectedComponents(selectedComponents, SelectionTypes.Replace);
					}
				}
			}
		}

		// Serialization helper class.
		private class CodeDomTranslater 
		{
			public static string ToText(object code) 
			{
				string codeText = null;

				// Couple instance variables that we use for the serialization.

				StringBuilder sb = new StringBuilder();
				TextWriter tw = new StringWriter(sb);
				CSharpCodeProvider provider = new CSharpCodeProvider();
				CodeDomCompiler.CodeGeneratorOptions opts = new CodeDomCompiler.CodeGeneratorOptions();
				opts.BracingStyle = "C";

				if (code is CodeDom.CodeStatementCollection) 
				{
					foreach (CodeDom.CodeStatement statement in (CodeDom.CodeStatementCollection)code) 
					{
						provider.GenerateCodeFromStatement(statement, tw, opts);
					}
				}
				
				tw.Close();
				codeText = sb.ToString();

				return codeText;
			}
		}

		// Manager instance variables
		protected static TraceSwitch traceSwitch = new TraceSwitch("UndoTrace", "Undo/Redo Trace Ability");

		private IDesignerHost designerHost;
		private IDesignerSerializationManager parentManager;

		private Stack undoStack;
		private Stack redoStack;

		private int trannyCount;    // Open transaction count.  We only record changes at the lowest level.

		private bool eventsHooked;
		private IServiceContainer serviceContainer;

		// Since we have event handlers outside of their creation functions
		// they can't pass current undo stack items into the routine.
		// This  is how they find out what undo stack item they should write
		// to.

		private UndoStackItem currentStackItem;
		private UndoComponentItem currentComponentItem;
		
		private enum RedoType : int 
		{
			Undo = 0,
			Redo = 1
		}

		public DesignerUndoRedoManager(IDesignerHost designerHost)
		{
			this.designerHost = designerHost;
			designerHost.LoadComplete += new EventHandler(OnLoadComplete);
			serviceContainer = new ServiceContainer((IServiceProvider)designerHost.GetService(typeof(IServiceProvider)));

			HookEvents(true);
		}


		private void EnsureServiceContainer() 
		{
		}

		/// <summary>
		/// Returns the property descriptors of all the properties
		/// for this object.  This is useful when you need to filter
		/// the set of descriptors.  Casting this to ITypeDescriptorFilterService
		/// allows you to filter the properties for this object.
		/// </summary>
		protected override PropertyDescriptorCollection Properties 
		{
			get 
			{
				return System.ComponentModel.TypeDescriptor.GetProperties(this);
			}
		}

		/// <summary>
		/// Returns a type or null for the given type name.  You may
		/// optionally provide a type handler to load the type.  You
		/// will need this if you have a partially-initialized
		/// type system that's still under construction.
		/// </summary>
		public override Type GetType(string typeName) 
		{

			if (designerHost.RootComponent != null && designerHost.RootComponentClassName != null) 
			{
				// A type name that matches the end of the root class name, or the whole of it,
				// resolves to the root component's runtime type.
				if (typeName == designerHost.RootComponentClassName || designerHost.RootComponentClassName.EndsWith(typeName)) 
				{
					return designerHost.RootComponent.GetType();
				}
			}
			return designerHost.GetType(typeName);
		}

		/// <summary>
		/// This provides an implementation of IResourceService that
		/// can provide the latest cached set of resources.  It can
		/// also slurp the resources off the current undo state.
		/// </summary>
		IResourceReader IResourceService.GetResourceReader(CultureInfo info) 
		{
			if (currentStackItem != null) 
			{
				return currentStackItem.GetResourceReader(info);
			}
			return null;
		}

		/// <summary>
		/// This provides an implementation of IResourceService that
		/// can provide the latest cached set of resources.  It can
		/// also slurp the resources off the current undo state.
		/// </summary>
		IResourceWriter IResourceService.GetResourceWriter(CultureInfo info) 
		{
			if (currentStackItem != null) 
			{
				return currentStackItem.GetResourceWriter(info);
			}
			return null;
		}

		/// <summary>
		/// Some designer tools want to clear any collection
		/// properties of this components before they de-serialize
		/// properties onto it.  This is the flag that indicates the
		/// desire to do this.  It only makes sense to check this
		/// after a call to Deserialize, otherwise it will always
		/// be false.
		/// </summary>
		public bool ClearCollections 
		{
			get 
			{
				return currentComponentItem != null && currentComponentItem.ClearCollections;
			}
		}

		/// <summary>
		/// Returns the filtering interface of this designer serialization
		/// manager.  This filters only the set of properties that have changed
		/// that must be serialized.  If null is returned in you must serialize
		/// all the properties.
		/// </summary>
		public ITypeDescriptorFilterService FilteredProperties 
		{
			get 
			{
				// Returning this makes the serializer see only the changed properties; null means
				// all properties are serialized.
				if (currentComponentItem != null && currentComponentItem.ChangedProperties != null) 
				{
					return this;
				}
				return null;
			}
		}

		/// <summary>
		/// Implementation of ITypeDescriptorFilterService
		/// </summary>
		bool ITypeDescriptorFilterService.FilterAttributes(IComponent component, IDictionary attributes) 
		{
			return true;
		}

		/// <summary>
		/// Implementation of ITypeDescriptorFilterService
		/// </summary>
		bool ITypeDescriptorFilterService.FilterEvents(IComponent component, IDictionary events) 
		{
			return true;
		}

		/// <summary>
		/// Implementation of ITypeDescriptorFilterService
		/// </summary>
		bool ITypeDescriptorFilterService.FilterProperties(IComponent component, IDictionary properties) 
		{
			if (currentComponentItem != null) 
			{
				IComponent currentComponent = currentComponentItem.Component as IComponent;
				PropertyDescriptorCollection descriptors = currentComponentItem.ChangedProperties;
			
				if (currentComponent == component && descriptors != null && !properties.IsReadOnly) 
				{
					// The table is replaced only for the component being serialized; returning
					// false for any component marks the table as final and not to be cached.
					properties.Clear();
					for(int i = 0; i < descriptors.Count; i ++) 
					{
						PropertyDescriptor descriptor = descriptors[i];
						properties.Add(descriptor.Name, descriptor);
					}
				}
				// return false to indicate that whatever content is currently inside the properties hashtable is final
				return false;
			}
			return true;
		}

        /// <summary>
		/// Part of the IDisposable interface: This method will get
		/// called when the designer is being destroyed.  Here we must
		/// unleash all our references to the designer host, all of our
		/// event handlers, and let go of our undo stacks.
		/// </summary>
		public void Dispose() 
		{
			HookEvents(false);
			if (designerHost != null) 
			{
				designerHost.LoadComplete -= new EventHandler(OnLoadComplete);
				designerHost = null;
			}
			parentManager = null;
			undoStack = null;
			redoStack = null;
			serviceContainer = null;
		}

		/// <summary>
		/// Returns the service that has been added for the designer, or
		/// gets the service from its parent's designer.
		/// </summary>
		protected override object GetService(Type serviceType) 
		{

			if (serviceType == typeof(IResourceService)) 
			{
				return this;
			}

			EnsureServiceContainer();

			if (serviceType == typeof(IServiceContainer)) 
			{
				return serviceContainer;
			}
			if (serviceContainer != null) 
			{
				object service = serviceContainer.GetService(serviceType);
				if (service == null && designerHost != null) 
				{
					return designerHost.GetService(serviceType);
				}
				return service;
			}
			return null;
		}

		/// <summary>
		/// This creates an instance of a type.  You should override this to
		/// customize the creation of components from the specified type.  From
		/// within your override you should invoke Activator.CreateInstance only.
		/// </summary>
		protected override object CreateInstance(Type type, ICollection arguments) 
		{
			// While an item is being applied, a resource manager request is answered with the
			// item's in-memory resources.
			if (typeof(ResourceManager).IsAssignableFrom(type) && currentStackItem != null) 
			{
				return currentStackItem.GetResourceReader(null);
			}
			return base.CreateInstance(type, arguments);
		}

		/// <summary>
		/// This creates an instance of a type, optionally assigning it a
		/// name.  If the name parameter is null then a name will be automatically
		/// generated.  You should override this to customize the creation of
		/// components from the specified type.  From within your override you should
		/// either invoke Activator.CreateInstance or CreateInstance.  You can invoke
		/// CreateInstance to get default instance creation but with some customizable
		/// attributes.  Some environments require the ability to supply additional
		/// services to components when creating them, so they typically provide
		/// a new override of CreateInstance to accomplish this.
		/// </summary>
		protected override object CreateInContainer(Type type, string name) 
		{
			// An existing component with the same name is reused, so deserializing state onto it
			// does not create a duplicate.
			if (name != null && designerHost.Container != null) 
			{
				object instance = designerHost.Container.Components[name];
				if (instance != null) 
				{
					return instance;
				}
			}
			if (name == null) 
			{
				return designerHost.CreateComponent(type);
			} 
			else 
			{
				return designerHost.CreateComponent(type, name);
			}
		}

		/// <summary>
		/// Gets the named instance.  If the instance cannot be located then
		/// null will be returned.
		/// </summary>
		protected override object GetInstance(string name) 
		{
			if (name != null) 
			{
				object result = designerHost.Container.Components[name];
				if (result != null) 
				{
					return result;
				}
			}
			return base.GetInstance(name);
		}

		protected override object FindSerializer(Type objectType, Type serializerType) 
		{
			if (parentManager == null) 
			{
				parentManager = (IDesignerSerializationManager)GetService(typeof(IDesignerSerializationManager));
			}
			if (parentManager != null) 
			{
				return parentManager.GetSerializer(objectType, serializerType);
			}
			return null;
		}

		/// <summary>
		/// Hooks or unhooks all the events used for undo/redo
		/// </summary>
		private void HookEvents(bool connect) 
		{
			if (eventsHooked == connect) 
			{
				return;
			}

			// While loading, a connect is skipped and eventsHooked stays false, so the hook made
			// after load completes still runs.
			if (designerHost.Loading) 
			{
				if (connect) 
				{
					// We may get connect called while loading and this whole class
					// will not fully function during loading until loading is complete
					// and we get notified that load is complete.  For now we just return;
					//
					return;
				}
			}

			eventsHooked = connect;

			IComponentChangeService cs = (IComponentChangeService)designerHost.GetService(typeof(IComponentChangeService));

			if (cs != null) 
			{
				if (connect) 
				{
					// A transaction already open when hooking is counted so its close brings the
					// count back to zero.
					if (designerHost.InTransaction) 
					{
						trannyCount ++;
					}
					designerHost.TransactionOpening += new EventHandler(OnTransactionOpening);
					designerHost.TransactionClosed += new DesignerTransactionCloseEventHandler(OnTransactionClosed);
					cs.ComponentAdded += new ComponentEventHandler(OnComponentAdded);
					cs.ComponentRemoved += new ComponentEventHandler(OnComponentRemoved);
					cs.ComponentChanging += new ComponentChangingEventHandler(OnComponentChanging);
					cs.ComponentChanged += new ComponentChangedEventHandler(OnComponentChanged);
					cs.ComponentRename += new ComponentRenameEventHandler(OnComponentRenamed);
				} 
				else 
				{
					trannyCount = 0;
					designerHost.TransactionOpening -= new EventHandler(OnTransactionOpening);
					designerHost.TransactionClosed -= new DesignerTransactionCloseEventHandler(OnTransactionClosed);
					cs.ComponentAdded -= new ComponentEventHandler(OnComponentAdded);
					cs.ComponentRemoved -= new ComponentEventHandler(OnComponentRemoved);
					cs.ComponentChanging -= new ComponentChangingEventHandler(OnComponentChanging);
					cs.ComponentChanged -= new ComponentChangedEventHandler(OnComponentChanged);
					cs.ComponentRename -= new ComponentRenameEventHandler(OnComponentRenamed);
				}
			}
		}

		/// <summary>
		/// Opens a new undo item.  After calling this function, currentStackItem
		/// will point to this new item.  All cached state like hash tables
		/// are initialized here.
		/// </summary>
		private void OpenUndoItem(string description) 
		{
			// A new item starts when none is open, or when the open item was made outside a
			// transaction and a transaction has now begun.
			if (currentStackItem == null || (!currentStackItem.CreatedInTransaction && designerHost.InTransaction)) 
			{
				currentStackItem = new UndoStackItem(description, this, designerHost.InTransaction);
			}
		}

		/// <summary>
		/// Serializes the current open undo item and stores it for use.
		/// </summary>
		private void SerializeUndoItem() 
		{
			if (currentStackItem != null) 
			{
				currentStackItem.SerializeUndoState();
				// Items are only closed and pushed when no transaction is open, so nested
				// transactions become one undo step.
				if (trannyCount == 0) 
				{
					// Once we have no more transactions we need to grab a "reference"
					// save state, which is a capture of the items resource state
					// of the designer as well as the creation commands to re-create
					// the cast of characters.  We want to also, once we capture the
					// reference state and cache that, get rid of all the OrgValueCollections
					// we have been storing in the undo item.
					currentStackItem.CloseItems();

					if (currentStackItem.ContainsSomething) 
					{
						if (undoStack == null) 
						{
							undoStack = new Stack();
						}
						// A new undo step clears the redo stack.
						undoStack.Push(currentStackItem);

						if (redoStack != null) 
						{
							redoStack.Clear();
						}
					}

					currentStackItem = null;
				}
			}
		}

		private void OnTransactionOpening(object sender, EventArgs args) 
		{
			OpenUndoItem(designerHost.TransactionDescription);

			trannyCount ++;
		}

		private void OnTransactionClosed(object sender, DesignerTransactionCloseEventArgs args) 
		{
			trannyCount --;

			// A rolled-back outer transaction drops its whole item, because part of a transaction
			// cannot be rolled back.
			if (trannyCount == 0) 
			{
				if (args.TransactionCommitted) 
				{
					SerializeUndoItem();
				} 
				else 
				{
					// need to abort current transaction - since it is not possible to perform partial transaction rollback
					currentStackItem = null;
				}
			}
			if (trannyCount < 0) 
			{
				Debug.Assert(false, "Transaction count is negative, this should not happen.");
				// The count is clamped at zero, so an extra close event does not break the
				// counting later.
				trannyCount = 0;
			}
		}

		/// <summary>
		/// Called when designer hosting finally completes it's load phase
		/// We can then safely hook events.
		/// </summary>
		private void OnLoadComplete(object s, EventArgs a) 
		{
			parentManager = null;
			HookEvents(true);
		}

		private bool IsNested(IComponent component) 
		{
			return component.Site != null && component.Site.Container is INestedContainer;
		}

		private void OnComponentAdded(object sender, ComponentEventArgs args) 
		{
			// Additions are recorded only inside a transaction, unlike removals, and changes to
			// nested components are never recorded.
			if (!designerHost.Loading && designerHost.InTransaction && !IsNested(args.Component)) 
			{
				OpenUndoItem(GlobalResources.GetString("strAddingComponent"));
				currentStackItem.ComponentAdded(args.Component);
				SerializeUndoItem();
			}
		}

		private void OnComponentRemoved(object sender, ComponentEventArgs args) 
		{
			if (!designerHost.Loading && !IsNested(args.Component)) 
			{
				OpenUndoItem(GlobalResources.GetString("strRemovingComponent"));
				currentStackItem.ComponentRemoved(args.Component);
				SerializeUndoItem();
			}
		}

		private void OnComponentChanging(object sender, ComponentChangingEventArgs args) 
		{
			IComponent comp = args.Component as IComponent;
			if (comp != null) 
			{

				string name;

				if (comp != null && comp.Site != null && comp.Site.Name != null && comp.Site.Name.Length > 0) 
				{
					name = String.Format(GlobalResources.GetString("strModifiedComponent"), comp.Site.Name);
				} 
				else 
				{
					name = GlobalResources.GetString("strComponentModified");
				}
				OpenUndoItem(name);
				currentStackItem.AddChangedProperty(args.Component, args.Member as PropertyDescriptor);

				// Inspector experiences exceptions deserializing changes to the
				// list view.  We save undo state here to capture the state
				// before the property changes - otherwise there is no way
				// to snap the after state because list items don't call
				// the changed event.
				currentStackItem.SerializeUndoState();
			}
		}

		private void OnComponentChanged(object sender, ComponentChangedEventArgs args) 
		{
			SerializeUndoItem();
		}

		private void OnComponentRenamed(object sender, ComponentRenameEventArgs e) 
		{
			// A rename with no open item is not recorded.
			if (currentStackItem != null) 
			{
				currentStackItem.AddComponentRenamed(e.Component, e.OldName, e.NewName);
			}
		}

		private void ApplyState(RedoType redoType) 
		{
			if (traceSwitch.TraceVerbose) 
			{
				Trace.WriteLine("Applying state: " + redoType.ToString());
			}
			if ((redoType == RedoType.Undo && CanUndo) || (redoType == RedoType.Redo && CanRedo)) 
			{
				// Events are unhooked while a state is applied so the adds, removes and property
				// sets made by deserialization are not recorded as new undo items.
				HookEvents(false);
				try 
				{
					// The whole restore runs inside one designer transaction, which is committed
					// in the finally block even if applying the state throws.
					DesignerTransaction tran = designerHost.CreateTransaction();

					try 
					{

						UndoStackItem item;
						if (redoType == RedoType.Undo) 
						{
							// The item moves to the redo stack before its state is applied, so it
							// is already on that stack if applying throws.
							item = (UndoStackItem)undoStack.Pop();
							if (redoStack == null) 
							{
								redoStack = new Stack();
							}
							redoStack.Push(item);
						} 
						else 
						{
							item = (UndoStackItem)redoStack.Pop();
							if (undoStack == null) 
							{
								undoStack = new Stack();
							}
							undoStack.Push(item);
						}

						item.ApplyState(redoType);
					} 
					finally 
					{
						tran.Commit();
					}
				} 
				finally 
				{
					// Hooking again also resets the transaction count to zero first, then counts
					// one if the host is still in a transaction, so the count can differ from
					// before the undo or redo.
					HookEvents(true);
				}
			}
		}

		void IElreviaUndoRedo.Undo() 
		{
			ApplyState(RedoType.Undo);
		}

		void IElreviaUndoRedo.Redo() 
		{
		ApplyState(RedoType.Redo);
		}

		/// <summary>
		/// Retrieves a value indicating whether there is an action that can be undone.
		/// </summary>
		public bool CanUndo 
		{
			get
			{
				return undoStack != null && undoStack.Count > 0;
			}
		}

		/// <summary>
		/// Retrieves a value indicating whether there is an action that can be redone.
		/// </summary>
		public bool CanRedo 
		{
			get
			{
				return redoStack != null && redoStack.Count > 0;
			}
		}
	}
}
