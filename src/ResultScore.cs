/*
 * Each time it is enabled, shows the last recorded result as "top - bot" in this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultScore : MonoBehaviour {

	void OnEnable () {
        GetComponent<Text>().text = Score.lastTopScore.ToString() + " - " + Score.lastBotScore;
    }
}
