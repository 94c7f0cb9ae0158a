/*
 * Holds a list of game objects assigned in the Inspector for other scripts.
 */
using UnityEngine;

public class MyObjects : MonoBehaviour {

    public GameObject[] objects;

}
