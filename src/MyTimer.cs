/*
 * Measures elapsed real time from a stored start point, using Time.realtimeSinceStartup, which
 * time scale does not affect.
 */
using UnityEngine;

public class MyTimer : MonoBehaviour
{
	float startTime;
	void Start()
	{
	
	}
	void Update()
	{
	
	}
	public static MyTimer CreatTimer()
	{
		MyTimer t = new MyTimer ();
		t.startTime = Time.realtimeSinceStartup;
		return t;
	}

	public void StartTime()
	{
		startTime = Time.realtimeSinceStartup;
	}

	public float GetDeltaTime()
	{
		return Time.realtimeSinceStartup - startTime;
	}
}
