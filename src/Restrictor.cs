/*
 * Base activation condition whose CouldActivate permits activation unless a subclass overrides it.
 */
using UnityEngine;

public abstract class Restrictor : MonoBehaviour
{
    public string Message;

    public virtual bool CouldActivate()
    {
        return true;
    }

    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
