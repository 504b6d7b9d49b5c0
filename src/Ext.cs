using UnityEngine;

public static class Ext
{
    	// remove clone in name
	public static void RemoveCloneExtension (Object instantiatedObject)
	{
		// Replace removes every "(Clone)" occurrence, so copies of copies lose all stacked
		// suffixes.
		instantiatedObject.name = instantiatedObject.name.Replace ("(Clone)", string.Empty);
	}
	
	// instantitate and remove clone within name
    public static T Instantiate<T>(T prefab) where T : Object
    {
        // Passing the copy back keeps the engine's name handling in one place.
        T instance = Object.Instantiate(prefab) as T;
        RemoveCloneExtension(instance);
        return instance;
    }

    // true for a null or empty string
    public static bool IsNullOrEmpty(this string s)
    {
        return string.IsNullOrEmpty(s);
    }
}
