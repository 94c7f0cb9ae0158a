/*
 * Exposes a single method that quits the application when called.
 */
using UnityEngine;

public class qiut : MonoBehaviour {
    public void qiutGame()
    {
        Application.Quit();
    }
}
