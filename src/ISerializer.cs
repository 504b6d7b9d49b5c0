/// <summary>
/// Serializer interface
/// The ISerializer allows mapping to serialization libraries
/// that implement thier own serialization implementatin that is not
/// dependent on .Net serialization (ugh).
/// For example: for use in a Webplayer where the absence of serialization is encoutered frequently
/// </summary>
public interface ISerializer<T> where T:class  {
	/// <summary>
	/// T is restricted to reference types.
	/// </summary>
	T DeserializeFromString(string objectData);
	string SerializeToString(T objectToSerialize);
	T DeepCopy(T objectToCopy);
	string Ext{ get; }
}
