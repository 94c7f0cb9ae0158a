using UnityEngine;

public class MusicMangerSingletone : MonoBehaviour {

    static GameObject instance = null;

    public static GameObject Instance
    {
        get
        {
            return instance;
        }
    }

    // Use this for initialization
    void Awake () {
        // The shared instance is found by the object name "MusicManager", not by this component.
        GameObject obj = GameObject.Find("MusicManager");
        // If the found object is already the stored instance, this copy is destroyed; otherwise it
        // is kept across scene loads.
        if (instance != null && instance == obj)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = obj;
            DontDestroyOnLoad(transform.gameObject);
        }
	}
}
