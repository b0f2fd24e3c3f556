/*
 * Cross-fades between two PanelManager panels behind a black full-screen NGUI texture. create
 * builds an NGUI panel under the scene's UIRoot and adds a hidden black UITexture and a FadeUtil
 * to it. FadePanel runs DoFade as a coroutine on that component: it darkens the texture, swaps the
 * panels while the screen is black, and then fades back out.
 */
using UnityEngine;
using System.Collections;

public class FadeUtil: MonoBehaviour{

	/// <summary>
	///  fade 专用纹理
	///  </summary> 
	UITexture fadeTexture;

	UIPanel fadePanel;

	public UITexture FadeTexture {
		get { return fadeTexture; }
		set { fadeTexture = value; }
	}

	public UIPanel FadeUIPanel {
		get { return fadePanel; }
		set { fadePanel = value; }
	}
	
	// Use this for initialization
	void Start () {
	
	}

	void OnDestroy(){
		Debug.Log ("FadeUtil  OnDestroy ");
	}
	


	public static FadeUtil create(){
		return createBlackTexture ().GetComponent<FadeUtil> ();
	}


	
	public void FadePanel(PanelManager pm,string closePanel, string openPanel,float time){
		StartCoroutine (DoFade (pm,closePanel,openPanel,time));
	}

	public IEnumerator DoFade(PanelManager pm,string closePanel, string openPanel,float time){
	

		// The alpha goes back to 1 because the previous run tweened this object's alpha down to 0.
		fadePanel.depth = 1000;
		fadePanel.alpha = 1;

		fadeTexture.alpha = 0;

		fadeTexture.gameObject.SetActive (true);
		
		// The split is 30/70. For time 1, the screen darkens for 0.3s and is revealed over 0.7s.
		float hideTime = time * 0.3f;
		float showTime = time * 0.7f;

		TweenAlpha talpha = TweenAlpha.Begin (fadeTexture.gameObject, hideTime, 1);
		talpha.from = 0;
		
		yield return new WaitForSeconds(hideTime);

		// The panel swap happens only after the screen is fully black. Both names must resolve in
		// pm.
		pm.GetPanel(closePanel).Hide(true);
		pm.GetPanel(openPanel).Show(true);
	

		// This tweens the alpha of this component's own object, not the texture, from 1 to 0.
		TweenAlpha ta = TweenAlpha.Begin (gameObject, showTime, 0);
		ta.from = 1;
		
		yield return new WaitForSeconds(showTime);

		fadeTexture.gameObject.SetActive (false);
	}


	public static GameObject createBlackTexture()
	{
		Color color = Color.black;
		
		color.a = 255;
		
		Texture2D texture = new Texture2D(2, 2, TextureFormat.ARGB32, false);
		
		for (int i = 0; i < 2; i ++) {
			for (int j = 0; j < 2; j ++) {
				texture.SetPixel(j, i, Color.black);
			}
		}
		
		texture.Apply();
		
		texture.SetPixel(0, 0, color);
		
		texture.Apply();

		//之后不会被destroy
		Object.DontDestroyOnLoad (texture);
		// A UIRoot must exist in the scene, or the next line throws a NullReferenceException.
		UIRoot root = GameObject.FindObjectOfType<UIRoot>();

		GameObject rootObj = root.gameObject;
		UIPanel  p	= NGUITools.AddChild<UIPanel> (rootObj);

		GameObject pObj = 	p.gameObject;



		// The new object takes the root's layer so the same UI camera renders it.
		pObj.layer = rootObj.layer;

		FadeUtil fade = pObj.AddComponent<FadeUtil> ();

		UITexture tt 		= NGUITools.AddWidget <UITexture>(fade.gameObject);

		fade.fadeTexture  = tt;

		fade.fadePanel = p;

		tt.name 		= "fade Texture";
		tt.mainTexture = texture;
		tt.width 	= 2048;
		tt.height 	=  1024;
		tt.depth 		= 1000;
		tt.alpha 		= 1.0f;
		
		tt.MarkAsChanged();

		// The texture stays inactive until DoFade switches it on.
		tt.gameObject.SetActive(false);

		NGUITools.BringForward (fade.gameObject);
		NGUITools.BringForward (tt.gameObject);
		
		return pObj;
	}

}
