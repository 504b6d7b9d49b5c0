namespace RenleRa.Json.Examples {
	/// <summary>
	/// JNObject type boolean value to differentiate between base and subclass.
	/// </summary>
	public enum JNObjectType {
		/// <summary>
		/// BaseClass is 0, the default for unset fields.
		/// </summary>
		BaseClass,
		SubClass
	}
}
