namespace Rensato.Jaltetia.Common.Lib.Threading
{
	/// <summary>
	/// Callback used to process a single queue item
	/// </summary>
	/// <param name="QueueItem">Queue Item that needs to be processed</param>
	public delegate void ProcessGenericQueueItemDelegate<T>( T QueueItem );
}
