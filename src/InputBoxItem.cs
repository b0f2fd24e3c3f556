/*
 * Activates its object when shown; the text argument is not used.
 */
using UnityEngine;
public class InputBoxItem: MonoBehaviour
{
	void Start(){}
	
	void Update(){}
	
	public void show(string _text)
	{
		gameObject.SetActive(true);
	}
}
