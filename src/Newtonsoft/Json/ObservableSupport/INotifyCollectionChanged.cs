namespace Newtonsoft.Json.ObservableSupport
{
	/// <summary>
	/// Raised when collection changes
	/// </summary>
	public interface INotifyCollectionChanged
  	{
		/// <summary>
		/// notifies observers that the collection has changed
		/// </summary>
    	event NotifyCollectionChangedEventHandler CollectionChanged;
	}
}
