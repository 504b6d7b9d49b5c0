/*
 * Abstract component: subclasses implement a fire hook and a result hook that carries a failure
 * flag.
 */
using UnityEngine;

public abstract class AMenuControlListener : MonoBehaviour 
{
    public abstract void FireListener();

    public abstract void ResultListener(object result, bool failed);
}
