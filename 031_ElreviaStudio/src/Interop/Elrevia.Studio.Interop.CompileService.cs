/*
 * Passes the host's assembly-unloaded notification on to subscribers of AssemblyUnloaded, keeping
 * the subscriber list in one delegate field. Add and remove replace that field with
 * Interlocked.CompareExchange and retry until no other thread has changed it between the read and
 * the write. Delivery calls each subscriber in turn and ignores their exceptions, so one failing
 * handler does not stop the rest.
 */
using System;
using Elrevia.Studio.ToolsAPI;


namespace Elrevia.Studio.Interop
{
	public class CompileService : IOTAAssemblyUnloadedService
	{
		AssemblyUnloadedEventHandler handlers;

		public event AssemblyUnloadedEventHandler AssemblyUnloaded
		{
			add
			{
				AssemblyUnloadedEventHandler current = handlers;
				AssemblyUnloadedEventHandler previous;
				do
				{
					previous = current;
					AssemblyUnloadedEventHandler combined = (AssemblyUnloadedEventHandler) Delegate.Combine(previous, value);
					// If another thread replaced handlers after it was read, CompareExchange
					// returns that newer value. The loop then combines again against it.
					current = System.Threading.Interlocked.CompareExchange(ref this.handlers, combined, previous);
				} while (current != previous);
			}
			remove
			{
				AssemblyUnloadedEventHandler current = handlers;
				AssemblyUnloadedEventHandler previous;
				do
				{
					previous = current;
					AssemblyUnloadedEventHandler reduced = (AssemblyUnloadedEventHandler) Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref this.handlers, reduced, previous);
				} while (current != previous);
			}
		}

		void IOTAAssemblyUnloadedService.OnAssemblyUnloaded(object sender, AssemblyUnloadedEventArgs args) 
		{
			if (handlers != null) 
			{
				// Delivery works on an array of the current subscribers, so handlers added or
				// removed during delivery do not change this pass.
				Delegate[] invocationList = handlers.GetInvocationList();
				for (int i = 0; i < invocationList.Length; i++) 
				{
					try 
					{
						// DynamicInvoke wraps a handler's exception in TargetInvocationException,
						// which the empty catch discards.
						invocationList[i].DynamicInvoke(new object[]{sender, args} );
					}
					catch 
					{
						// it's up to the handler to deal with its own errors
					}
				}
			}
		}
	}
}
