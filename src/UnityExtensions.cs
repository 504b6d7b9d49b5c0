using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

// ----------------------------------------------------------------------
//  Util class for static UnityExtension methods.
// ----------------------------------------------------------------------
public static class UnityExtensions {
	
	/// <summary>
	/// Method for checking if an object has an interface
	/// </summary>
	/// <returns>The interface.</returns>
	/// <param name="inObj">In object.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public static T GetInterface<T>(this Component inObj) where T : class {
		// T must be an interface type; otherwise an error is logged and null is returned.
		if(!typeof(T).IsInterface) {
			Debug.LogError(typeof(T).ToString() + ": is not an actual interface!");
			return null;
		}
       
		// Returns the first matching component on this GameObject, or null if none implements T.
		return inObj.GetComponents<Component>().OfType<T>().FirstOrDefault();
    }
	
	/// <summary>
	/// Get an enumerable list of the objects interfaces
	/// </summary>
	/// <returns>An enumerable list of interfaces for the object.</returns>
	/// <param name="inObj">In object.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public static IEnumerable<T> GetInterfaces<T>(this Component inObj) where T : class {
        // A non-interface T logs an error and yields an empty sequence.
        if(!typeof(T).IsInterface) {
			Debug.LogError(typeof(T).ToString() + ": is not an actual interface!");
			return Enumerable.Empty<T>();
		}
       
		// The components are fetched now; the type filter runs only when the result is enumerated.
		return inObj.GetComponents<Component>().OfType<T>();
    }
	
}
