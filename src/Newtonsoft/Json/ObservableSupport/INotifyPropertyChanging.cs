namespace Newtonsoft.Json.ObservableSupport
{
    /// <summary>
    /// Notifies listeners an object's property is changing
    /// </summary>
    public interface INotifyPropertyChanging
    {
		/// <summary>
		/// notifies listeners an object's property is changing
		/// </summary>
        event PropertyChangingEventHandler PropertyChanging;
    }
}
