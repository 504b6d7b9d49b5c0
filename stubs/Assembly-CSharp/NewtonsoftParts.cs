// Stands in for three types of the old Json.NET source that the fragments in src/Newtonsoft/ name and
// the Newtonsoft.Json package does not give. Plain stand-ins with no members.
using System;

namespace Newtonsoft.Json.Converters
{
	internal interface IXmlNode
	{
	}
}

namespace Newtonsoft.Json.ObservableSupport
{
	public class NotifyCollectionChangedEventArgs : EventArgs
	{
	}

	public class AddingNewEventArgs : EventArgs
	{
	}
}
