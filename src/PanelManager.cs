/*
 * RegPanel maps a name to a Resources path. GetPanel loads that prefab on first use, parents the
 * instance under this object, leaves it inactive and caches it, so later calls return the same
 * instance. ShowPanel keeps one current panel and hides the one before it. ShowDialog also goes
 * through GetPanel, registers the dialog with the shared MutexDialogMgr once (group 99 unless
 * given) and has that manager show it. Release undoes all of this: it unregisters the dialogs,
 * destroys every cached instance and forgets the registrations and the current panel.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Loads panels and dialogs from their registered views on first use and keeps them under this
/// object. One panel is shown at a time; dialogs show over it through MainPanelMgr's
/// MutexDialogMgr.
/// </summary>
public class PanelManager : MonoBehaviour
{
    private Dictionary<string, string> mPanelPaths = new Dictionary<string, string>();

    private Dictionary<string, PanelBase> mPanels = new Dictionary<string, PanelBase>();

    private List<GameObject> mRegDialogs = new List<GameObject>();

    private PanelBase mCurPanel;

    public virtual void Init()
    {
    }

    public void RegPanel(string path, string name)
    {
        // Registering a name again replaces its path, but an instance that is already cached is
        // still what GetPanel returns.
        mPanelPaths[name] = path;
    }

    public PanelBase GetPanel(string name)
    {
        PanelBase panel;
        if (mPanels.TryGetValue(name, out panel))
        {
            return panel;
        }
        string path;
        if (!mPanelPaths.TryGetValue(name, out path))
        {
            LogMgr.LogError("panel not registered: " + name);
            return null;
        }
        GameObject prefab = Resources.Load(path) as GameObject;
        if (prefab == null)
        {
            LogMgr.LogError("panel not found: " + path);
            return null;
        }
        GameObject go = (GameObject)Instantiate(prefab);
        go.name = name;
        NGUITools.SetChild(gameObject, go);
        // The instance starts inactive, so loading it does not make it visible.
        go.SetActive(false);
        // The prefab must carry a PanelBase component; without one, panel is null and the next
        // line throws.
        panel = go.GetComponent<PanelBase>();
        panel.Manager = this;
        panel.panelPath = path;
        // Manager and panelPath are set before Init so Init can use them, and the panel is cached
        // only after Init returns.
        panel.Init();
        mPanels.Add(name, panel);
        return panel;
    }

    /// <summary>
    /// The panel replaces the one shown.
    /// </summary>
    public void ShowPanel(string name, bool b)
    {
        PanelBase panel = GetPanel(name);
        if (panel == null)
        {
            return;
        }
        // Showing the current panel again does not hide it first; it only calls Show again.
        if (mCurPanel != null && mCurPanel != panel)
        {
            mCurPanel.Hide(true);
        }
        mCurPanel = panel;
        panel.Show(b);
    }

    /// <summary>
    /// Shows the dialog over the shown panel; dialogs of the same group hide each other.
    /// </summary>
    public PanelBase ShowDialog(string name, bool b = true, int group = 99)
    {
        PanelBase dialog = GetPanel(name);
        if (dialog == null)
        {
            return null;
        }
        MutexDialogMgr mutex = MainPanelMgr.Instance.mutex_dialog_mgr;
        // The list keeps a dialog from being registered twice, so a group passed on later calls is
        // ignored.
        if (!mRegDialogs.Contains(dialog.gameObject))
        {
            mutex.regDialog(dialog.gameObject, false, group);
            mRegDialogs.Add(dialog.gameObject);
        }
        mutex.showDialog(dialog.gameObject, true);
        dialog.Show(b);
        return dialog;
    }

    public void HideDialog(string name, bool b = true)
    {
        PanelBase dialog;
        if (!mPanels.TryGetValue(name, out dialog))
        {
            return;
        }
        dialog.Hide(b);
        // Only when b is true is the mutex manager's showDialog called with false; with b false
        // only the panel's own Hide runs.
        if (b)
        {
            MainPanelMgr.Instance.mutex_dialog_mgr.showDialog(dialog.gameObject, false);
        }
    }

    public void Release()
    {
        MutexDialogMgr mutex = MainPanelMgr.Instance.mutex_dialog_mgr;
        foreach (GameObject go in mRegDialogs)
        {
            if (mutex != null)
            {
                mutex.unregDialog(go);
            }
        }
        mRegDialogs.Clear();
        foreach (PanelBase panel in mPanels.Values)
        {
            // Unity's == makes an already destroyed object compare equal to null, so such panels
            // are skipped.
            if (panel != null)
            {
                Destroy(panel.gameObject);
            }
        }
        mPanels.Clear();
        mPanelPaths.Clear();
        mCurPanel = null;
    }
}
