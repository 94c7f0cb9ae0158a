using UnityEngine;

public class RateUsCaller : MonoBehaviour {

    /// <summary>
    /// Finished matches, counted by GoalEvent.
    /// </summary>
    public static int count = 0;
}
