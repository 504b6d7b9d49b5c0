/*
 * Handler signature for collection-changed notifications, taking the sender and the change
 * details.
 */
namespace Newtonsoft.Json.ObservableSupport
{
	public delegate void NotifyCollectionChangedEventHandler(object sender, NotifyCollectionChangedEventArgs e);
}
