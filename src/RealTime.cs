/*
 * Gives a per-frame time that ignores Time.timeScale, including while the game is paused.
 */
using UnityEngine;

public class RealTime : MonoBehaviour {

	static RealTime _instance;

	public static RealTime Instance
	{
		get
		{
			return _instance;
		}
	}

	private float prevRealTime;
	private float thisRealTime;

	void Awake ()
	{
		if (_instance == null) 
		{
			_instance = this;
		}
		if (_instance != this) 
		{
			Destroy (gameObject);
		}
	}

	private void Update()
	{
		prevRealTime = thisRealTime;
		thisRealTime = Time.realtimeSinceStartup;
	}

	public static float deltaTime
	{
		get
		{
			// With a positive scale, dividing undoes the scale: 0.01 at timeScale 0.5 gives 0.02.
			// At zero it measures real time between the last two Update clock readings.
			if (Time.timeScale > 0f)
				return Time.deltaTime/Time.timeScale;
			else
				return RealTime.Instance.thisRealTime - RealTime.Instance.prevRealTime;
		}
	}

}
