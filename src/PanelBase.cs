/*
 * Base for NGUI panels shown by a PanelManager. Show and Hide toggle the GameObject, record
 * Time.time and set the displaying flag, with an optional grow-from-small tween on show. The depth
 * property moves every NGUI depth under the panel onto a new base. Subclasses can cache
 * sub-objects by path, and a close callback fires on each Hide.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PanelBase : MonoBehaviour {
    

    public delegate void CloseCallBack();

    public bool scaleTween { set { mScaleTween = value; } get { return mScaleTween; } }

    public bool isDisplaying { get { return mShow; } }

    public CloseCallBack closeCallBack { get { return mCloseCallBack; } set { mCloseCallBack = value; } }

    public float delayTime { get { return mDelayTime; } set { mDelayTime = value; } }

    public int depth {
        get { return mDepth; }
        set
        {
            // Shifts all NGUI depths under this object by the gap between the new value and the
            // UIPanel depth (0 without one); for example, a panel at depth 3 set to 10 is adjusted
            // by 7.
            mDepth = value;
            var depth = 0;
            var panel = GetComponent<UIPanel>();
            if (panel != null)
            {
                depth = panel.depth;
            }
            NGUITools.AdjustDepth(this.gameObject, mDepth - depth);
        }
    }

    public PanelManager Manager { get { return mManager; } set{ mManager = value;} }

    public string panelPath { get { return mPanelpPath; } set { mPanelpPath = value; } }

    // Use this for initialization
    public void Start () {
        var panel = GetComponent<UIPanel>();
        if (panel != null)
        { mDepth = panel.depth; }
 	}

	public virtual void Init()
    {

    }

    public virtual  string getPanelName()
    {
        return  "no name ";
    }
    
    public float mLastDisplayTime { get { return mLastShowTime; } set { mLastShowTime = value; } }


    public virtual void Show(bool b)
    {

        // Show(false) only updates this time; it hides nothing.
        mLastShowTime = Time.time;

        if (b == true)
        {
            if (mScaleTween)
            {
                // Shrinks the panel to new_one, (0.2, 0.2, 1), before activation so it appears
                // small. The coroutine starts after SetActive because Unity cannot start
                // coroutines on an inactive object.
                transform.localScale = new_one;
            }

            gameObject.SetActive(true);

            mShow = true;

            if (mScaleTween)
            {
                StartCoroutine(TweenShow());
            }
        }
    }



    public virtual void Hide(bool b)
    {
        mLastShowTime = Time.time;

        // Runs on every Hide, including Hide(false), before the displaying flag is cleared.
        if (mCloseCallBack != null)
            mCloseCallBack();

        mShow = false;

        if (b)
        {
            try
            {
                gameObject.SetActive(false);
            }catch(Exception e)
            {
                LogMgr.LogError(e.ToString());
            }
        }
    }

    public virtual  void OnReturnPrePanel(bool isLogout = true)
    {
        LogMgr.LogError("Error! 没有实现OnReturnPrePanel");
    }
    /// <summary>
    /// 添加SubObject
    /// </summary>
    /// <typeparam name="T"></typeparam>
    protected void AddSubObject<T>(string path) where T : Component
    {
        // The path is relative to this transform; Dictionary.Add throws if the same path is added
        // twice.
        Transform subObj = transform.FindChild(path);
        if (null != subObj)
            mSubObjs.Add(path, subObj.gameObject);
    }

    /// <summary>
    /// 查找SubObject
    /// </summary>
    protected  T FindSubObject<T>(string path) where T : Component
    {
        if (mSubObjs.ContainsKey(path))
        {
            GameObject obj = mSubObjs[path];

            // Also null when the cached object has no T component.
            T t = obj.GetComponent<T>();

            return t;
        }
        return null;
    }

    IEnumerator TweenShow()
    {
        while (true)
        {
            // Starting from 0.2, steps of 0.02 every 0.008 s reach 1 after 40 steps, about a third
            // of a second or longer because waits end on frames. new_one is then reset so the next
            // Show starts small again.
            if (new_one == Vector3.one)
            {
                new_one = new Vector3(0.2f, 0.2f, 1f);
                transform.localScale = Vector3.one;
                break;
            }

            yield return new WaitForSeconds(mScaleDelayTime);

            new_one.x += mScaleStep;
            new_one.y += mScaleStep;

            transform.localScale = new_one;

        }
    }

    protected Dictionary<string, GameObject> mSubObjs = new Dictionary<string, GameObject>();

    private bool mScaleTween = false;

    private bool mShow = false;

    protected PanelManager mManager;

    protected int mDepth;

    protected float mLastShowTime;

    protected float mDelayTime;

    private CloseCallBack mCloseCallBack;

    private string mPanelpPath;

    private float mScaleDelayTime = 0.008f;

    private float mScaleStep = 0.02f;

    private Vector3 new_one = new Vector3(0.2f, 0.2f, 1f);
}
