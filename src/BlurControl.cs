/*
 * Lets the player raise or lower a material's "_blurSizeXY" value by holding the "Up" or "Down"
 * buttons, kept within 0 to 20, and prints the current value on screen.
 */
using UnityEngine;

public class BlurControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
        value = 0;

        GetComponent<Renderer>().material.SetFloat("_blurSizeXY", value);
    }

    private float value;
	
	// Update is called once per frame
	void Update () {
	    if(Input.GetButton("Up"))
        {
            // Grows by one unit per second held, so reaching the cap of 20 from 0 takes twenty
            // seconds.
            value += Time.deltaTime;

            if(value > 20)
            {
                value = 20;
            }

            GetComponent<Renderer>().material.SetFloat("_blurSizeXY", value);
        }
        else if(Input.GetButton("Down"))
        {
            value = (value - Time.deltaTime) % 20;

            if (value < 0)
            {
                value = 0;
            }

            GetComponent<Renderer>().material.SetFloat("_blurSizeXY", value);
        }
	}

    private void OnGUI()
    {
        GUI.TextArea(new Rect(10, 10, 200, 50), "Press the 'Up' and 'Down' arrows \nto interact with the blur plane\nCurrent value: " + value);
    }
}
