using System.ComponentModel;

namespace Newtonsoft.Json.ObservableSupport
{
  	/// <summary>
	/// Provides delegate definition for handling the notification of an object's property changing
	/// </summary>
    public delegate void PropertyChangingEventHandler(object sender, PropertyChangingEventArgs e);
}
