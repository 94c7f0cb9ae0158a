/*
 * Manages a stack of pop-up windows where only the top one is active and a shared background shows
 * while any is open. Opening hides the current top and pushes the new one; closing pops it, hides
 * or destroys it and reshows the one below, raising each pop-up's events along the way. The static
 * manager is set in Awake. Escape either closes the top pop-up or, with none open, raises onEscape
 * for the scene to handle.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PopapManager : MonoBehaviour {

    public static PopapManager manager;

    public PopapsEvent onEscape;
    public PopapsEvent onPopapsClosed;
    public PopapsEvent onPopapsOpened;

    public GameObject background;

    Stack<PopapObject> popaps = new Stack<PopapObject>();


	public void OpenPopap (GameObject go) {
        PopapObject popap = go.GetComponent<PopapObject>();
        if (popap.fromRes)
        {
            
        }
        else
        {
            // Shown first, so that a pop-up opened for the first time has woken and hooked its
            // onFirstOpened before AddPopapObject raises it.
            go.SetActive(true);
            AddPopapObject(popap);
        }
    }

    public void AddPopapObject(PopapObject popap)
    {
        if (popaps.Count == 0)
        {
            background.SetActive(true);
            if (onPopapsOpened != null)
                onPopapsOpened();
        }
        else
        {
            // Pop then Push reads the top without removing it.
            PopapObject lastPopap = popaps.Pop();
            popaps.Push(lastPopap);
            lastPopap.gameObject.SetActive(false);
        }
            
        popaps.Push(popap);

        if (popap.closeBtn != null)
        {
            // Removed again in ClosePopap, so reopening adds CloseOne only once.
            popap.closeBtn.onClick.AddListener(CloseOne);
        }
        if (popap.onFirstOpened != null)
            popap.onFirstOpened();
    }

    void CloseOneEscape()
    {
        PopapObject popap = popaps.Pop();

        if (popap.closeBtn != null)
        {
            // Pushed back first because the button's listeners include CloseOne, which pops it
            // again.
            popaps.Push(popap);
            popap.closeBtn.onClick.Invoke();
        }
        else
        {
            ClosePopap(popap);
        }
    }

    public void CloseOne()
    {
        // Stack.Pop throws on an empty stack, so this needs an open pop-up.
        PopapObject popap = popaps.Pop();
        ClosePopap(popap);
    }

    void ClosePopap(PopapObject popap)
    {
        Debug.Log(popap.name);
        if (popap.fromRes)
        {
            Destroy(popap.gameObject);
            Resources.UnloadUnusedAssets();
        }
        else
        {
            popap.gameObject.SetActive(false);
            // RemoveAllListeners drops only listeners added at runtime, not ones set in the
            // Inspector.
            if (popap.closeBtn != null)
                popap.closeBtn.onClick.RemoveAllListeners();
        }
        if (popap.onClosed != null)
            popap.onClosed();

        // The closed pop-up is already off the stack, so a count of zero means it was the last
        // one.
        if (popaps.Count == 0)
        {
            background.SetActive(false);
            if (onPopapsClosed != null)
                onPopapsClosed();
        }
        else
        {
            PopapObject lastPopap = popaps.Pop();
            popaps.Push(lastPopap);
            lastPopap.gameObject.SetActive(true);
            if (lastPopap.onOpened != null)
                lastPopap.onOpened();
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (popaps.Count > 0)
            {
                CloseOneEscape();
            }
            else
            {
                if (onEscape != null)
                    onEscape();
            }
        }
	}


    void HideTopBanner()
    {
        Debug.Log("Close TOP");
        // Makes the same call PopapObject uses for a bottom banner, after the last pop-up closes.
        AdSDK.SetBannerVisible(true, false, 320, 50);
    }

    void Awake()
    {
        manager = this;
        Resources.UnloadUnusedAssets();

        onPopapsClosed += HideTopBanner;
    }

    public delegate void PopapsEvent();
}
