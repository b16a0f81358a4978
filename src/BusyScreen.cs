/*
 * Keeps one overlay component reachable through a static Instance. Show and Hide toggle the screen
 * object assigned in the inspector.
 */
using System;
using UnityEngine;

public class BusyScreen : MonoBehaviour
{
    public static BusyScreen Instance
    {
        get
        {
            return BusyScreen._instance;
        }
    }

    private void Awake()
    {
        // The first instance to wake claims the slot, and any later copy destroys its whole
        // GameObject.
        if (BusyScreen._instance == null)
        {
            BusyScreen._instance = this;
            return;
        }
        if (BusyScreen._instance != this)
        {
            UnityEngine.Object.Destroy(base.gameObject);
        }
    }

    public void Show()
    {
        this.screen.SetActive(true);
    }

    public void Hide()
    {
        this.screen.SetActive(false);
    }

    [SerializeField]
    private GameObject screen;

    private static BusyScreen _instance;
}
