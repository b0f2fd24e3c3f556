using UnityEngine;

/// <summary>
/// Unity still calls the empty Update every frame while the component is enabled.
/// </summary>
public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
