using System;
using System.Threading;

namespace Rensato.Jaltetia.Common.Lib.Threading
{
	/// <summary>
	/// Base class to create a Thread instance and provide a staging Thread to monitor and interrupt for termination of 
	/// the actual processing within a thread.
	/// </summary>
	public abstract class GenericThread : IDisposable
	{
		# region Private Member Variables
		/// <summary>
		/// Name of this class. This is required for debugging and logging
		/// </summary>
		private string _className = "GenericThread";		
		# endregion

		# region Protected Members Variables
		/// <summary>
		/// Thread instance that actually performs the work
		/// </summary>
		protected Thread _processingThread;

		/// <summary>
		/// Signal that the Processing thread is stopping now
		/// </summary>
		protected ManualResetEvent _stopProcessingThreadEvent;

		/// <summary>
		/// This event indicates, that there is some data/item that needs to processed
		/// </summary>
		protected ManualResetEvent _resumeProcessingThreadEvent;

		/// <summary>
		/// Indicates if the Processing has been stopped
		/// </summary>
		protected bool _processingThreadStopped;

		/// <summary>
		/// Indictaes if the object has been disposed off
		/// </summary>
		protected bool _isDisposed = false;

		/// <summary>
		/// Name of the Thread used for debugging
		/// </summary>
		protected string _threadName;
		# endregion

		# region Constructor and Destructor
		/// <summary>
		/// Default Constructor
		/// </summary>
		protected GenericThread()
		{}
		# endregion

		# region Implementation of IDisposable

		/// <summary>
		/// Dispose of the class and release any allocated resources
		/// </summary>
		public void Dispose()
		{
			// Runs the full tear down: signal stop, wait for the thread, then close both events.
			InternalDispose( true );
			GC.SuppressFinalize( this );
		}
		# endregion

		# region Virtual methods
		/// <summary>
		/// Dispose function, where objects are disposed off and resources are released.
		/// </summary>
		/// <param name="bdisposing">if disposing, do the complete tear down</param>
		protected virtual void InternalDispose( bool bdisposing )
		{
			if( !_isDisposed )
			{
				if ( bdisposing )
				{
					// Stop the thread
					StopThread();

					// Wait for the thread
					int iWaitCount	= 20;
					// Twenty waits of 100 ms give the thread about two seconds to reach a stopped
					// state before it is aborted anyway.
					int iWaitPeriod	= 100;

					for( int iwait = 0; iwait < iWaitCount; iwait++ )
					{
						if( true == _processingThreadStopped )
						{					
							// Even a thread that has flagged itself stopped is aborted and joined,
							// so the field is cleared and the wait loop ends.
							_processingThread.Abort();
							_processingThread.Join();
							_processingThread = null;
							break;
						}
						Thread.Sleep(iWaitPeriod);
					}

					// Just to obey the rules, forcibly terminate thread
					if( null != _processingThread )
					{
						// Reached when the thread did not stop within the wait period, or when no
						// thread was ever started and this field is still null.
						_processingThread.Abort();
						_processingThread.Join();
						_processingThread = null;
					}

					// The events are closed only after the thread is gone, so it never waits on a
					// closed handle.
					if( null != _stopProcessingThreadEvent )
					{				
						_stopProcessingThreadEvent.Close();
						_stopProcessingThreadEvent = null;
					}

					if(	null !=  _resumeProcessingThreadEvent )
					{
						_resumeProcessingThreadEvent.Close();
						_resumeProcessingThreadEvent = null;						
					}
				}

				// Set on both paths so a later Dispose or the finalizer does nothing a second
				// time.
				_isDisposed = true;
				
			}
		}
		# endregion

		# region NonVirtual methods
		/// <summary>
		/// Start the main Thread thread function.
		/// </summary>
		public void StartThread()
		{
			// Each call creates a new thread; the field only tracks the most recent one.
			_processingThread = new	Thread(new ThreadStart( ThreadFunction ));
			_processingThread.Start();
		}

		/// <summary>
		/// Signal the current thread to complete its processing and end
		/// </summary>
		protected void StopThread()
		{
			if(null != _stopProcessingThreadEvent)
			{
				_stopProcessingThreadEvent.Set();
			}
		}

		/// <summary>
		/// The Thread function. Waits for the stop or resume signal and calls ProcessFunction when resumed.
		/// </summary>
		protected void ThreadFunction()
		{
			ManualResetEvent[] reset = new ManualResetEvent[2];
			// Stop is placed first, so when both events are signalled WaitAny reports index 0 and
			// stopping wins over resuming.
			reset[0]		= _stopProcessingThreadEvent;
			reset[1]		= _resumeProcessingThreadEvent;
			
			_processingThreadStopped		= false;

			while(true)
			{
				try
				{
					int iEvent = WaitHandle.WaitAny(reset);

					// Subtracting 128 maps an abandoned-mutex result back to its handle index,
					// e.g. 129 becomes 1.
					if( iEvent >= 128 )
					{
						iEvent = iEvent - 128;
					}
					switch(iEvent)
					{
						case 0:
							_processingThreadStopped = true;
							break;

						case 1:
							try
							{
								// Reset happens before draining, so an item added during
								// ProcessFunction sets the event again and causes another pass.
								lock(_resumeProcessingThreadEvent)
								{
									_resumeProcessingThreadEvent.Reset();
								}
							}
							catch(Exception)
							{
							}

							ProcessFunction();

							break;

						default:
							break;
					}
					
					// Set either by a stop signal here or by ProcessFunction noticing the stop
					// event between items.
					if( true == _processingThreadStopped )
					{
						break;
					}

					// A 1 ms pause between wake-ups keeps the loop from spinning if an event stays
					// signalled.
					Thread.Sleep(1);
				}
				catch(Exception ex)
				{
					// Written like the library's other errors; the same pause keeps a failing wait from spinning.
					System.Console.WriteLine(ex.Message);
					Thread.Sleep(1);
				}
			}
		}
		# endregion

		# region Abstract methods
		/// <summary>
		/// Process function, to be defined by the derived class
		/// </summary>
		protected abstract void ProcessFunction();                
		# endregion
	}
}
