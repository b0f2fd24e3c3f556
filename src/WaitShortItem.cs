/*
 * Short wait item whose show only activates its game object.
 */
using UnityEngine;

public class WaitShortItem : MonoBehaviour 
{
    void Start () 
    {
	}

    void Update()
    {
    }

    public void show(string content)
    {
        this.gameObject.SetActive(true);
    }
}
