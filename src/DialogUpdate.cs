/*
 * Shows a dialog that downloads an install package over HTTP, checks its MD5 and hands it to the
 * platform installer. Show opens the dialog and init stores the package name, hash and callback.
 * onBtnOk then starts a worker thread running ThreadProc, which resumes from any bytes already on
 * disk and writes m_progressf and m_progress. The _threadProgress coroutine reads these twice a
 * second on the main thread. A progress of 1.1 marks the end of a download and leads to
 * OnDownloadComplete. DownloadFile and FPointDown are coroutine alternatives that report through a
 * DownLoadProgreCB.
 */
using System.Collections;
using System.IO;
using System.Collections.Generic;
using RENNOTIA;
using System.Net;
using UnityEngine;

public class DialogUpdate : PanelBase {
	
	public UISlider m_slider;
	public UIButton m_btnUpdate;
	public UIButton m_btnDelete;
	public UIButton m_btnCancel;
	
	public UILabel labelMsg;
	public UILabel labelProgress;

	string m_package;
	string m_describe;
	int m_apkSize;
	string m_md5;

	public MessageBoxCallback m_callback;
    
    
	void Start () {

	}

	
    void OnEnable()
    {
        // The reset runs a tenth of a second later, every time the dialog reappears, even if a
        // download thread is still running.
        Invoke("delayInit", 0.1f);
	}

    void delayInit()
    {
        m_slider.gameObject.SetActive(false);
        m_btnUpdate.SetState(UIButtonColor.State.Normal, false);
		m_btnCancel.SetState(UIButtonColor.State.Normal, false);
		m_btnUpdate.collider.enabled = true;
        m_btnDelete.gameObject.SetActive(false);
        m_progress = string.Empty;
    }

	void OnDisable () {
		
	}
	
	/// <summary>
	/// m_package is appended both to the server URL and to the local install folder in onBtnOk, and
	/// m_md5 is what OnDownloadComplete compares the file hash against.
	/// </summary>
	void init(string _package, string _describe, int _apkSize, string _md5, MessageBoxCallback _callback = null)
	{
		labelMsg.text = _describe;
		
		m_package = _package;
		m_describe =_describe;
		m_apkSize = _apkSize;
		
		m_md5 = _md5;
		
		m_callback = _callback;
	}

	public static void Show(string _package, string _describe, int _apkSize, string _md5, MessageBoxCallback _callback = null)
	{
		DialogUpdate dlg = (DialogUpdate)MainPanelMgr.Instance.ShowDialog("DialogUpdate");
		
		dlg.init(_package, _describe, _apkSize, _md5,  _callback);
    }
	

	
	public void onClose()
	{
		MainPanelMgr.Instance.HideDialog("DialogUpdate");
	}

    public void onBtnDelete()
    {
        // A progress strictly between 0 and 1.1 with a live thread means a download is under way,
        // so the file is kept.
        if (m_progressf > 0 && m_progressf < 1.1f && thread.IsAlive)
        {
            return;
        }

        deleteDownlodFile();

    }

    void deleteDownlodFile()
    {
        // filePath is set only by ThreadDownload, so before any download nothing is removed;
        // clearing progress makes the next download start from zero bytes.
        if (File.Exists(filePath))
        {

            File.Delete(filePath);
            m_slider.value = 0f;
            labelProgress.text = string.Empty;
            m_progressf = 0;
            m_progress = string.Empty;
            m_btnDelete.gameObject.SetActive(false); 
        }
    }
	
	public void onBtnOk()
	{
        // While a download is running, another press never starts a second one; if delayInit hid
        // the slider after the dialog reopened, only a new progress coroutine is attached to the
        // existing thread.
        if (m_progressf > 0 && m_progressf < 1.1f && thread.IsAlive)
        {
            if (!m_slider.gameObject.activeSelf)
            {
                StartCoroutine(_threadProgress(thread));
            }
            return;
        }

	    LogMgr.LogOutput("-------onBtnOk");
		
		string src = ConfigMgr.Instance.GetUrlPath() + m_package;
        string dirPath = life.GameStart.getWritePath() + "/installPack/";
	    if (!Directory.Exists(dirPath))
	    {
            Directory.CreateDirectory(dirPath);
	    }
		// This local hides the filePath field; ThreadDownload copies it into the field that
		// ThreadProc, OnDownloadComplete and deleteDownlodFile read.
		string filePath = dirPath+  m_package;

        m_btnUpdate.SetState(UIButtonColor.State.Disabled, false);
        m_btnUpdate.collider.enabled = false;
		m_slider.gameObject.SetActive(true);
	    m_slider.value = 0;


        ThreadDownload(src, filePath);
		
		// CONFIRM is reported as soon as the download starts, not when it ends.
		if (m_callback != null)
		{
			m_callback((int)DIALOGMSG_RESULT.CONFIRM);
		}

	}
	
	
	public void onBtnCancel()
	{
		if (m_callback != null)
		{
			m_callback((int)DIALOGMSG_RESULT.CANCEL);
		}
		LogMgr.LogOutput("------- onBtnCancel");
		MainPanelMgr.Instance.HideDialog("DialogUpdate");
	}
    
    /// <summary>
    /// Runs on the main thread: the slider is tweened over 0.3 s from its current value to the new
    /// one, and the label shows the text the worker last wrote.
    /// </summary>
    void downloadCB(string name, float progress)
    {
        TweenAttr2.SetAttr _setAttr = m_slider.setValue;
        TweenAttr2.Begin(m_slider.gameObject, _setAttr, 0.3f, m_slider.value, progress);
        labelProgress.text = m_progress;
        if (progress > 1)
        {
            OnDownloadComplete();
        }
            
    }

    void OnDownloadComplete()
    {
        LogMgr.LogOutput(" 下载完成  !");
        m_btnDelete.gameObject.SetActive(true);
        m_btnUpdate.collider.enabled = true;

        // On a match the path goes to the platform installApk call; otherwise the file is deleted,
        // so the next download starts from zero rather than resuming from damaged bytes.
        string md5_new = Md5Util.GetFileHash(filePath);
        if (md5_new == m_md5)
        {
            CallSystem.CallFunction("installApk", new object[] { filePath });
        }
        else
        {
            deleteDownlodFile();
            Tips.show("下载文件损坏, 请重新下载!", "OnDownloadComplete", 3f);
        }
        
    }

    #region 多线程下载

    /// <summary>
    /// Written by ThreadProc on the worker thread and read by the coroutine and button handlers on
    /// the main thread.
    /// </summary>
    System.Threading.Thread thread;
    string m_src;
    string filePath;

    float m_progressf = 0;
    string m_progress;
    /// <summary>
    /// Any running worker is aborted before the fields are overwritten, so one thread writes
    /// progress at a time.
    /// </summary>
    void ThreadDownload(string src, string des)
    {
        if (thread != null && thread.IsAlive)
        {
            thread.Abort();
        }
        m_src = src;
        filePath = des;
        m_progressf = 0f;
        System.Threading.ThreadStart threadStart = new System.Threading.ThreadStart(ThreadProc);
       
        thread = new System.Threading.Thread(threadStart);
        thread.Start();
        StartCoroutine(_threadProgress(thread));
    }

    IEnumerator _threadProgress(System.Threading.Thread th)
    {
        // Polls every 0.5 s for at most 36000 rounds, about 5 hours, stopping once downloadCB has
        // seen the 1.1 end mark.
        for (int i = 0; i < 36000; i++)
        {
            yield return new UnityEngine.WaitForSeconds(0.5f);
            downloadCB(m_src, m_progressf);
            if (m_progressf >= 1.09f) break;
        }
    }

    void ThreadProc()
    {
        //获取文件下载目录
        string fileDes = filePath;
        string fileSrc = m_src;
        
        // lengthReq is used only to read ContentLength as the full size; fileReq fetches the data,
        // with a Range header when part of the file exists.
        HttpWebRequest fileReq = (HttpWebRequest)WebRequest.Create(fileSrc);
        HttpWebRequest lengthReq = (HttpWebRequest)WebRequest.Create(fileSrc);
        System.IO.FileStream fs = null;
        System.IO.Stream myStream = null;
        try
        {
            //读取文件长度
            long Size = lengthReq.GetResponse().ContentLength;

            //读取文件现在下载长度
            long Now = 0;
            if (File.Exists(fileDes))
            {
                // OpenWrite starts at position 0, so seeking by the current length appends new
                // bytes at the end; a file already at least the server size counts as finished.
                fs = File.OpenWrite(fileDes);
                Now = fs.Length;
                if (Size - Now <= 0)
                {
                    fs.Close();
                    fileReq.Abort();
                    lengthReq.Abort();
                    m_progressf = 1.1f;

                    return;
                }
                fs.Seek(Now, SeekOrigin.Current);
            }
            else
            {
            
                fs = new FileStream(fileDes, FileMode.Create);
            
            }

            if (Now > 0)
            {
                fileReq.AddRange((int)Now);
                print(Now);
            }
            myStream = fileReq.GetResponse().GetResponseStream();
            int bufferSize = 8192;
            byte[] bytes = new byte[bufferSize];
            int GetSize = 0;
            GetSize = myStream.Read(bytes, 0, bufferSize);
            // The count includes bytes on disk and runs one chunk ahead of what is written.
            // Example: Size 2048, 1024 on disk, reads of 512 then 256 give 1792/2048 = 0.875,
            // shown as 1.75KB/2KB.
            float hasDownly = fs.Length;
            hasDownly += GetSize;
            while (GetSize > 0)
            {
                fs.Write(bytes, 0, GetSize);
                GetSize = myStream.Read(bytes, 0, bufferSize);
                hasDownly += GetSize;
                m_progressf = hasDownly / Size;
                m_progress = string.Format("{0:#.##}KB/{1:#.##}KB", hasDownly / 1024, Size / 1024);
            }

        
            myStream.Close();
            fs.Close();
            fileReq.Abort();
            lengthReq.Abort();
            m_progressf = 1.1f;
        }
        catch (System.Exception e)
        {
            // A network or file error ends this download and releases the file; the next update
            // resumes from the bytes kept.
            LogMgr.LogError(e.ToString());
            if (myStream != null) myStream.Close();
            if (fs != null) fs.Close();
            fileReq.Abort();
            lengthReq.Abort();
        }
    }

    //方式2 download
    public delegate void DownLoadProgreCB(string _filepath, float progress);
    /// <summary>
    /// Fetches the whole file with WWW, then writes it to persistentDataPath/installPack in one
    /// piece, replacing any old file. Progress is scaled by 0.9 and capped at 0.99, so 0.5 reports
    /// 0.45; 1.1 follows the write, and an error gets no final callback.
    /// </summary>
    public IEnumerator DownloadFile(string localFilePath, DownLoadProgreCB downLoadProgreCB = null)
    {
        m_slider.gameObject.SetActive(true);
        m_slider.value = 0;

        string src = ConfigMgr.Instance.GetUrlPath() + localFilePath;
        string dirPath = Application.persistentDataPath + "/installPack/";
        if (!Directory.Exists(dirPath))
        {
            Directory.CreateDirectory(dirPath);
        }
        string filePath = dirPath + localFilePath;
        LogMgr.LogOutput("des:" + filePath);
        Debug.Log("src:" + src);

        WWW www = new WWW(src);

        float oldProgress;
        float progress;
        oldProgress = 0f;
        while (!www.isDone)
        {
            if (www.progress == oldProgress)
            {
                yield return null;
                continue;
            }
            oldProgress = www.progress;
            progress = Mathf.Min(www.progress * 0.9f, 0.99f);
            if (downLoadProgreCB != null)
            {
                downLoadProgreCB(localFilePath, progress);
            }
            yield return new WaitForEndOfFrame();
        }

        if(!string.IsNullOrEmpty(www.error))
        {
            Debug.LogError(www.error);
        }
        else
        {
            while (!www.isDone)
                yield return null;

            if (File.Exists(filePath))
                File.Delete(filePath);

            FileStream fileStream = File.Create(filePath);
            BinaryWriter writer = new BinaryWriter(fileStream);


            writer.Write(www.bytes);
            writer.Flush();
            writer.Close();
            fileStream.Close();
            if (downLoadProgreCB != null)
                downLoadProgreCB(localFilePath, 1.1f);
        }


        yield return true;
    }

    /// 下载文件  断点下载 
    /// 参数是 要下载的文件路径  要存储的文件，回调方法
    public IEnumerator  FPointDown( string srcFile ,string localFilePath  ,DownLoadProgreCB downLoadProgreCB )
    {
        // Same resume steps as ThreadProc, but yields after each 8 KB chunk; progress is file
        // length over size, e.g. 6144/8192 gives 0.75. An already complete file returns with no
        // callback.
        HttpWebRequest fileReq = (HttpWebRequest)WebRequest.Create(srcFile);
        HttpWebRequest lengthReq = (HttpWebRequest)WebRequest.Create(srcFile);
        //读取文件长度
        long Size = lengthReq.GetResponse().ContentLength;

        //读取文件现在下载长度
        long Now = 0;
        FileStream fs;
        if (File.Exists(localFilePath))
        {
            fs = File.OpenWrite(localFilePath);
            Now = fs.Length;
            if (Size - Now <= 0)
            {
                fs.Close();

                yield break;
            }
            fs.Seek(Now, SeekOrigin.Current);
        }
        else
        {

            fs = new FileStream(localFilePath, FileMode.Create);

        }
        Stream myStream = null;
        try
        {
            if (Now > 0)
            {
                fileReq.AddRange((int)Now);
                print(Now);
            }
            myStream = fileReq.GetResponse().GetResponseStream();
            int bufferSize = 8192;
            byte[] bytes = new byte[bufferSize];
            int GetSize = 0;
            GetSize = myStream.Read(bytes, 0, bufferSize);

            while (GetSize > 0)
            {
                fs.Write(bytes, 0, GetSize);
                GetSize = myStream.Read(bytes, 0, bufferSize);
                // No null check here, so callers must pass a callback.
                downLoadProgreCB(srcFile, (float)fs.Length / (float)Size);

                yield return false;
            }

        }
        finally
        {
            // Also run on a network error or a stopped download, so the file is not left open.
            if (myStream != null) myStream.Close();
            fs.Close();
        }
        downLoadProgreCB(srcFile, 1.1f); 

    }

    #endregion
}
