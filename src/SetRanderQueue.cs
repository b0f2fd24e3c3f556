/*
 * Sets the render queue on the shared material of this object and all its descendants. Changing
 * sharedMaterial affects every renderer that uses that material.
 */
using UnityEngine;


public class SetRanderQueue : MonoBehaviour
{
	public bool runOnlyOnce = false;
	public int renderQueue = 3000;

	void Start()
	{
		Update();
	}

   /// <summary>
   /// Walks depth first through the children; objects without a renderer or material are skipped,
   /// but their children are still visited.
   /// </summary>
   public static void ChangeAllChild(int renderQ, Transform t){
        if (t.renderer != null && t.renderer.sharedMaterial != null)
        {
            t.renderer.sharedMaterial.renderQueue = renderQ;
        }
        for (int i = 0; i < t.childCount; i++)
        {
            Transform ch = t.GetChild(i);
            ChangeAllChild(renderQ, ch);
        }
    }
    void Update()
    {
        ChangeAllChild(renderQueue, transform);
	
		// While playing, it stops after the first pass unless running in the Windows editor with
		// runOnlyOnce off, where it reapplies every frame.
		if (Application.platform != RuntimePlatform.WindowsEditor || runOnlyOnce)
        {
            if (Application.isPlaying) enabled = false;
        }
    }
}
