using System;
using Elrevia.Together.OpenAPI3.Notify;
using System.Collections;
using Elrevia.Studio.ToolsAPI;
using System.Runtime.CompilerServices;

namespace Elrevia.Studio.Together {
    /// <summary>
    /// Queue for delayed IDE events.
    /// </summary>
    internal class EventQueue {

        private NotificationController m_objController = null;
        internal delegate void EventQueueEventHandler(TgBaseEvent objEvent);
        private EventQueueEventHandler OnProcessHandler = null;
        private Queue m_objQueue = new Queue();


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="objController">Notification controller.</param>
        public EventQueue(NotificationController objController) {
            m_objController = objController;
            IOTAIdleNotifier idleNotifier =
              (IOTAIdleNotifier)ElreviaIDE.GetService(typeof(IOTAIdleNotifier));
            if (idleNotifier != null) {
                // Without an idle notifier queued events are only handled through
                // DispatchImmediately.
                idleNotifier.Idle += new System.EventHandler(OnTimerEvent);
            }
        }

        /// <summary>
        /// Add event to queue.
        /// </summary>
        /// <param name="objEvent">Event.</param>
        public void AddEvent(TgBaseEvent objEvent) {
            try {
                // Enqueue is not taken under the same lock as the processing loop.
                m_objQueue.Enqueue(objEvent);
            } catch (Exception) {
            }
        }

        /// <summary>
        /// OnIdle() - process events.
        /// </summary>
        private void OnIdleEvent() {
            lock (m_objQueue) {
                // The loop ends when the queue is empty or the controller is busy; remaining
                // events wait for the next call.
                while (m_objQueue.Count > 0) {
                    if (Condition()) {
                        // Marking the controller busy during a handler makes Condition false for
                        // any nested call until the finally block clears it.
                        SetInternalEvent(true);
                        try {
                            TgBaseEvent objEvent = m_objQueue.Dequeue() as TgBaseEvent;
                            if (objEvent != null && OnProcessHandler != null) {
                                // Non-event items are dequeued and dropped; with no handler
                                // registered, events are discarded as well.
                                OnProcessHandler(objEvent);
                            }
                        } finally {
                            SetInternalEvent(false);
                        }
                    } else {
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Dispatch events immediately.
        /// </summary>
        public void DispatchImmediately() {
            OnIdleEvent();
        }

        /// <summary>
        /// Handler for the IDE idle event.
        /// </summary>
        /// <param name="sender">Sender.</param>
        /// <param name="e">Event args.</param>
        private void OnTimerEvent(Object sender, EventArgs e) {
            OnIdleEvent();
        }

        /// <summary>
        /// Check if it is possible to process events.
        /// </summary>
        private bool Condition() {
            return !m_objController.IsBusy();
        }

        /// <summary>
        /// Set/Reset internal event flag.
        /// </summary>
        /// <param name="bFlag">True/False.</param>
        private void SetInternalEvent(bool bFlag) {
            m_objController.SetBusy(bFlag);
        }

        /// <summary>
        /// Register a processor.
        /// </summary>
        public event EventQueueEventHandler OnProcessEvent{
        	// Synchronized add and remove lock on this instance, not on the queue lock used while
        	// dispatching.
        	[MethodImpl(MethodImplOptions.Synchronized)]
        	add{
        		OnProcessHandler+= value;
        	}

        	[MethodImpl(MethodImplOptions.Synchronized)]
        	remove{
        		OnProcessHandler-= value;
        	}
        }

    }
}
