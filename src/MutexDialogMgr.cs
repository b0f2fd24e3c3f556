/*
 * Keeps registered dialogs in groups so that showing one hides every dialog in its group. Dialogs
 * registered with can_hide have their active state saved when a registered dialog opens. That
 * state is restored when any dialog is closed through showDialog(obj, false).
 */
using System.Collections.Generic;
using UnityEngine;

public class MutexDialogMgr : MonoBehaviour {

    class DialogData
    {
        public bool canHide;
        public GameObject obj;
        /// <summary>
        /// -1 means no saved state; 1 and 0 record active and inactive.
        /// </summary>
        public int showState=-1;
        public int group;
        public DialogData(GameObject go,bool can_hide, int g) {
            obj = go;
            group = g;
            canHide = can_hide;
        }
    }

    Dictionary<GameObject, DialogData> mRegDialogs = new Dictionary<GameObject, DialogData>();

	// Use this for initialization
	void Start () {
        
    }

    public void regDialog(GameObject go, bool can_hide = false, int group = 99)
    {
        DialogData d = new DialogData(go, can_hide, group);
        // Dictionary.Add throws if the same GameObject is registered twice.
        mRegDialogs.Add(go, d);
    }

    public void unregDialog(GameObject go, bool can_hide = false, int group = 99)
    {
        DialogData obj = null;
        if(mRegDialogs.TryGetValue(go, out obj))
        {
            mRegDialogs.Remove(go);
        }
    }

    public void showDialog(GameObject obj, bool show = true)
    {
        if(!show)
        {
            // Closing restores each hideable dialog to its saved state and clears the record, then
            // hides obj itself, registered or not.
            foreach (DialogData od in mRegDialogs.Values)
            {
                if(od.canHide)
                {
                    if(od.showState == 1)
                    {
                        od.obj.SetActive(true);
                    }
                    else if (od.showState == 0)
                    {
                        od.obj.SetActive(false);
                    }
                    od.showState = -1;
                }                
            }

            obj.SetActive(false);
            return;
        }


        if(mRegDialogs.ContainsKey(obj))
        {
            DialogData od = mRegDialogs[obj];
            foreach (DialogData tod in mRegDialogs.Values)
            {
                // The snapshot is taken before the group hide in the same pass, and only while no
                // state is saved, so repeated opens keep the first state until a close.
                if (tod.canHide && tod.showState == -1)
                { tod.showState = tod.obj.activeSelf ? 1 : 0; }
                if (od.group == tod.group)
                {
                    tod.obj.SetActive(false);
                }
            }
        }
        // A registered obj is in its own group, so it is hidden above and reactivated here; an
        // unregistered obj is simply activated.
        obj.SetActive(true);
    }
}
