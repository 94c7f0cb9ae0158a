/*
 * Each time it is enabled, writes the live score as "top - bot" into this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CurrentScore : MonoBehaviour {

	void OnEnable () {
        GetComponent<Text>().text = Score.top.ToString() + " - " + Score.bot;
	}
}
