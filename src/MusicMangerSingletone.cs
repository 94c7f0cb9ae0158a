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
        // A copy made by a later scene load is destroyed; the first manager becomes the instance
        // and is kept across scene loads.
        if (instance != null && instance != gameObject)
        {
            Destroy(gameObject);
        }
        else
        {
            instance = gameObject;
            DontDestroyOnLoad(transform.gameObject);
        }
	}
}
