using UnityEngine;

//class Used for creating Singletons for the Game, Works with MonoBehaviours
public class SingeltonBase<T> : MonoBehaviour where T : Component
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            //checks if there is an instance
            if (_instance == null)
            {
                // A scene instance is searched for only while the cached reference is null.
                _instance = FindObjectOfType(typeof(T)) as T;
                //if it is still null it will attach to a gameobject and add the MonoBehaviour we wish it to be singleton for.
                if (_instance == null)
                {
                    // The fallback object is hidden, not saved with the scene, and kept across
                    // scene loads.
                    _instance = new GameObject { hideFlags = HideFlags.HideAndDontSave }.AddComponent(typeof(T)) as T;
                }
            }
            return _instance;
        }
    }

    public virtual void Awake()
    {
        // This runs before the duplicate check, so a duplicate is marked persistent and then
        // destroyed.
        DontDestroyOnLoad(gameObject);
        //checks to see if there is a previous Instanceto destory
        if (_instance == null)
        {
            //if there is no instance then the new instance is added.
            _instance = this as T;
        }
        else
        {
            //if there is an instance then all new instances will be destroyed.
            Destroy(gameObject);
        }
    }
}
