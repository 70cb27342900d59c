using System;
using System.Collections.Generic;

namespace Rensato.Jaltetia.Common.Lib.Threading
{
	/// <summary>
	/// A thread safe Queue class that contains "synchronized" methods 
	/// to Enqueue and Dequeue items. This uses System.Collections.Generic.Queue.
	/// </summary>
	public class GenericThreadSafeQueue<T> : IDisposable
	{
		# region Private Members
		/// <summary>
		/// .NET System.Collections.Generic.Queue instance that is made thread safe with
		/// the addition of Enqueue and Dequeue methods.
		/// </summary>
		private Queue<T> _threadSafeQueue;

		/// <summary>
		/// Flag to indicate if the object has been disposed off
		/// </summary>
		private bool _isDisposed = false;

		//*****************************************************
		//Keep this member the last one
		/// <summary>
		/// Name of the class
		/// </summary>
		private string _className = "GenericThreadSafeQueue";
		//*****************************************************
		# endregion

		# region Constructor and Destructor
		/// <summary>
		/// Constructor
		/// </summary>
		public GenericThreadSafeQueue()
		{
			_className = "GenericThreadSafeQueue";
			_threadSafeQueue = new Queue<T>();
		}

		~GenericThreadSafeQueue()
		{
			InternalDispose( false );
		}				
		# endregion

		# region Implementation of IDisposable
		/// <summary>
		/// Dispose off function
		/// </summary>
		public void Dispose()
		{
			InternalDispose( true );
			GC.SuppressFinalize( this );
		}
		# endregion

		# region Implementation

		/// <summary>
		/// Only an explicit Dispose empties and releases the inner queue; the finalizer path only
		/// marks the object disposed.
		/// </summary>
		protected virtual void InternalDispose( bool bdisposing )
		{		
			if( !_isDisposed )
			{
				if ( bdisposing )
				{
					// dispose all allocated resources here
					if ( null != _threadSafeQueue )
					{
						_threadSafeQueue.Clear();
						// Once this is null, every later lock throws and is swallowed, so Enqueue
						// drops items, Dequeue returns default(T) and GetCount returns 0.
						_threadSafeQueue = null;
					}
				}
				
		
				_isDisposed = true;
			}
		}
		# endregion

		# region Usual Queue methods
		/// <summary>
		/// Enqueue a QueueItem in the Queue. The queue contents are
		/// locked so the thread safety is maintained
		/// </summary>
		/// <param name="QueueItem">Any DataType object</param>
		public void Enqueue( T QueueItem )
		{
			try
			{
				// Lock the queue, so thread safety is maintained
				lock(_threadSafeQueue )
				{
					// Push this item in the queue
					_threadSafeQueue.Enqueue( QueueItem );
				}
			}
			catch(Exception)
			{
			}
		}


		/// <summary>
		/// Dequeue a QueueItem from the Queue. The queue contents are
		/// locked so the thread safety is maintained.
		/// </summary>
		/// <returns>The item at the head of the queue, or the default value if the queue is empty</returns>
		public T Dequeue()
		{
			// Stays default(T) when the queue is empty or the call fails, so a default value
			// cannot be told apart from a stored one.
			T	QueueItem = default (T);
		
			try
			{
				// Lock the queue so thread safety is maintained
				lock( _threadSafeQueue )
				{
					// if there are any items in the queue, get it
					if( _threadSafeQueue.Count > 0 )
					{
						// Get the item at the head of the queue
						QueueItem = _threadSafeQueue.Dequeue();
					}
				}
			}
			catch(Exception)
			{
			}

			return QueueItem;
		}


		/// <summary>
		/// Find out how many items are in the queue. The queue contents are
		/// locked so the thread safety is maintained.
		/// </summary>
		/// <returns>Number indicationg the number of items in the queue</returns>
		public int GetCount()
		{
			// Reports 0 whenever the lock or read fails, which the processor treats the same as an
			// empty queue.
			int iCount = 0;
			
			try
			{
				// Lock the queue so thread safety is maintained
				lock( _threadSafeQueue )
				{
					// Set the count of the Queue
					iCount = _threadSafeQueue.Count;
				}
			}
			catch(Exception)
			{
			}

			// The count can change as soon as the lock is released, so callers treat it only as a
			// hint.
			return iCount;
		}


		/// <summary>
		/// Delete all the items in the queue, so it is empty! The queue contents are
		/// locked so the thread safety is maintained.
		/// </summary>
		public void Clear()
		{
			try
			{
				// Lock the queue so thread safety is maintained
				lock( _threadSafeQueue )
				{
					// Clearing under the same lock keeps it atomic with concurrent Enqueue and
					// Dequeue calls.
					_threadSafeQueue.Clear();
				}
			}
			catch(Exception)
			{
			}
		}
		# endregion
	}
}
