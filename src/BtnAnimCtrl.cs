/*
 * Slides a bottom bar and a left bar in and out with half-second position tweens while rotating a
 * button between 45 and 0 degrees, toggled by OnBtnRotation. Isshow records the current state, and
 * show also updates it when called directly.
 */
using UnityEngine;

public class BtnAnimCtrl : MonoBehaviour {

	public UIWidget m_bottomBar;

	public UIWidget m_leftBar;

	public GameObject m_rotationButton;

	bool Isshow = true;  

	// Use this for initialization
	void Start () {
		// These are the same offsets show(false) uses, so the bars start hidden.
		m_bottomBar.gameObject.transform.localPosition = new Vector3(- m_bottomBar.width,0 , 0);

		m_leftBar.gameObject.transform.localPosition = new Vector3(0, -m_leftBar.height, 0);

		m_rotationButton.transform.localRotation = Quaternion.Euler(new Vector3(0,0,45));

		// Isshow starts true, so this call flips it to false: the bars stay hidden and the button
		// turns from 45 to 0 degrees.
		OnBtnRotation();
	}
	
	public  void  OnBtnRotation(){

		Isshow = !Isshow;

		show(Isshow);

	}

	public void  show(bool a){

		if (a) {
			TweenPosition.Begin (m_bottomBar.gameObject, 0.5f, new Vector3 (0, 0, 0));
			TweenPosition.Begin (m_leftBar.gameObject, 0.5f, new Vector3 (0, 0, 0));
			TweenRotation.Begin (m_rotationButton, 0.5f, Quaternion.Euler (new Vector3 (0, 0, 45)));
		} else {
			
			TweenPosition.Begin(m_bottomBar.gameObject,0.5f,new Vector3( -m_bottomBar.width,0,0));
			
			TweenPosition.Begin(m_leftBar.gameObject, 0.5f,new Vector3(0, -m_leftBar.height, 0));

			TweenRotation.Begin(m_rotationButton,0.5f,Quaternion.Euler(new Vector3(0,0,0)));
		}
		// Keeps the flag in sync when show is called directly.
		Isshow = a;
	}


}
