/*
 * Builds an ease-out AnimationCurve that climbs from 0 to 1 over a given length, samples one such
 * curve at a few times and logs another curve's key tangents once a second.
 */
using UnityEngine;
using System.Collections;

public class TestCurve : MonoBehaviour
{

	public AnimationCurve m_curve;
	public static AnimationCurve CreateMoveCuve(float a)//a 为自身帧数 ；
	{
		Keyframe[] ks = new Keyframe[3];
		float b = a / 10;  //a/10
		// Keys sit at 0, 80% and 100% of a; for a = 10 they are (0,0), (8,0.95), (10,1) with
		// tangents 0.1, 0.0395 and 0.0295, so slopes flatten as a grows.
		ks[0] = new Keyframe(0, 0, 1 / a, 1 / a);
		ks[1] = new Keyframe(8 * b, 0.95f, 0.395f / a, 0.395f / a);
        ks[2] = new Keyframe (10 * b, 1, 0.295f / a, 0.295f / a);
		return new AnimationCurve(ks);
	}

	void Start ()
	{
		float v = 1 * Mathf.PI;
		Debug.Log (string.Format ("{0:00.000}    {1:00.000}    ", 180, 1 * Mathf.PI));
		Debug.Log (string.Format ("{0:00.000}    {1:00.000}    ", 45, (180 / 4) * Mathf.PI / 180));
		m_curve = CreateMoveCuve (50);
		AnimationCurve test = CreateMoveCuve (10);
		// Times 0.5 to 5 all fall between the first two keys of the length-10 curve.
		float time = test.Evaluate (0.5f);
		float time1 = test.Evaluate (3);
		float time2 = test.Evaluate (4);
		float time3 = test.Evaluate (5);
		Debug.Log(time);
		Debug.Log(time1);
		Debug.Log(time2);
		Debug.Log(time3);

		StartCoroutine (test1 ());
	}

	IEnumerator test1 ()
	{
		for (int i = 0; i < 100; i++) {
			
			float a = Time.deltaTime;
			float b = Time.time;
			Debug.Log (string.Format ("{0:0.000 } {1:0.000 } {2:0.000 } {3:0.000 }  {4:0.000 } {5:0.000 }    ", m_curve.keys [0].inTangent,
                                        m_curve.keys [0].outTangent,
                                        m_curve.keys [1].inTangent,
                                        m_curve.keys [1].outTangent,
                                        m_curve.keys [2].inTangent,
                                        m_curve.keys [2].outTangent));
			// One log line per second of scaled time, for 100 iterations.
			yield return new WaitForSeconds (1);
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
