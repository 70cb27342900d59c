using System;

namespace Rensato.Jaltetia.Common.Lib.Threading
{
	/// <summary>
	/// This class processes an item added in a queue for processing
	/// The callback function, provided in the constructor call, is 
	/// used for processing queue items.						
	/// </summary>
	public class GenericQueueProcessorThread<T> : GenericThread
	{
		# region Private Member Variables

		/// <summary>
		///  Function to call for processing each queue item
		/// </summary>
		private ProcessGenericQueueItemDelegate<T> _callbackFunction;

		/// <summary>
		/// Container for queue items to be processed
		/// </summary>
		private GenericThreadSafeQueue<T> _queueOfItems;

		//*****************************************************
		//Keep this member the last one
		/// <summary>
		/// Name of the class
		/// </summary>
		private string _className = "GenericQueueProcessorThread";
		//*****************************************************
		# endregion

		# region Constructor and Destructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="cbFunction">The callback function to call for processing a queue item</param>
		public GenericQueueProcessorThread(ProcessGenericQueueItemDelegate<T> cbFunction, string strThreadName)
		{
			_className = "GenericQueueProcessorThread";
			_threadName			= strThreadName;
			_callbackFunction	= cbFunction;
			_queueOfItems		= new GenericThreadSafeQueue<T>();
			// Both events start unsignalled, so the thread started by StartThread blocks until an
			// item arrives or a stop is requested.
			_stopProcessingThreadEvent		= new System.Threading.ManualResetEvent(false);
			_resumeProcessingThreadEvent	= new System.Threading.ManualResetEvent(false);
		}

		/// <summary>
		/// Destructor
		/// </summary>
		~GenericQueueProcessorThread()
		{
			InternalDispose( false );
		}						
		# endregion

		# region Implementation of GenericThread Members
		/// <summary>
		/// Only a Dispose call tears down the thread and queue; the finalizer path just marks the
		/// object disposed.
		/// </summary>
		protected override void InternalDispose( bool bdisposing )
		{
			if( !_isDisposed )
			{
				if ( bdisposing )
				{
					// Stop the thread
					base.InternalDispose( bdisposing );

					// The base call has already stopped or aborted the thread, so the queue is no
					// longer being drained when it is cleared here.
					if ( null != _queueOfItems )
					{
						_queueOfItems.Clear();
						_queueOfItems.Dispose();
						_queueOfItems = null;
					}
				}

				_isDisposed = true;
			}
		}
		# endregion

		# region Implementation of GenericQueueProcessorThread Members
		/// <summary>
		/// This method is called by external application's code. The 
		/// queue item to be processed is passed to this queue. Also resumes
		/// the thread which may be in sleeping mode.
		/// </summary>
		/// <param name="QueueItem">Queue Item that needs to be processed</param>
		public void AddToQueueForProcessing( T QueueItem )
		{
			// The item goes into the queue before the resume event is set, so a woken thread
			// always finds it waiting.
			_queueOfItems.Enqueue( QueueItem );

			
			try
			{
				// Locked on the same event the worker locks while resetting it, so a Set cannot be
				// lost between the worker's Reset and its drain.
				lock(_resumeProcessingThreadEvent)
				{
					_resumeProcessingThreadEvent.Set();
				}
			}
			catch(Exception)
			{
			}
		}

		protected override void ProcessFunction()
		{
			try
			{
				// Drains everything queued so far in one wake-up, because the resume event stays
				// set only once however many items were added.
				while(0 < _queueOfItems.GetCount())
				{
					T QueueItem = default (T);

					// The count was checked first, so this normally returns a real item;
					// default(T) only comes back if the queue empties in between.
					QueueItem = _queueOfItems.Dequeue();

					try
					{
						// Check if the Callback function was specified, if not, don't call it.
						if( null != _callbackFunction )
						{
							// Call the Callback function passed in the constructor
							_callbackFunction( QueueItem );
						}
					}
					catch(Exception)
					{
					}

					// Check if we need to exit processing

					if(	null != _stopProcessingThreadEvent &&
						_stopProcessingThreadEvent.WaitOne(0))
					{
						// Checked after each item so a stop request ends the drain early, leaving
						// any remaining items unprocessed.
						_processingThreadStopped = true;
						break;
					}					
				}
			}
			catch(Exception)
			{
			}
		}
		# endregion
	}
}
