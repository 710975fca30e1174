using UnityEngine;

//class Used for creating Singletons for the Game, Works with MonoBehaviours and non MonoBehaviours
public class SingletonForScripts<T> : MonoBehaviour where T : Component
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            //checks if there is an instance
            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(T)) as T;
                //if it is still null it will attach to a gameobject and add the MonoBehaviour we wish it to be singleton for.
                if (_instance == null)
                {
                    _instance = new GameObject { hideFlags = HideFlags.HideAndDontSave }.AddComponent(typeof(T)) as T;
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// Later copies are neither destroyed nor marked persistent; the first one registered stays the
    /// Instance.
    /// </summary>
    public virtual void Awake()
    {
        //checks to see if there is a previous Instance
        if (_instance == null)
        {
            //if there is no instance then the new instance is added.
            _instance = this as T;
        }
    }
}
