/*
 * Shows the splash scene for half a second, then loads the Menu scene asynchronously.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashScreen : MonoBehaviour {

    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.5f);
        yield return SceneManager.LoadSceneAsync("Menu");
    }
}
