/*
 * Checks a server for game updates and, once the player agrees, downloads each listed archive in
 * turn, unpacks it over the game folder, writes the new version to a local file and then opens the
 * hall's room list. CheckUpdate reads the local version and sends it to the server. It either
 * starts the game at once or queues a question dialog whose OK handler calls Downloader and then
 * StartDownLoad. The WebClient completion event only stores its arguments under a lock. Update
 * then runs OnDownloadFileCompleted on the main thread, which installs the file and starts the
 * next one. OnGUI draws the progress panel from counters that the progress callback fills in.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml;
using System.IO;
using System.Net;
using System.Text;
using System;

public class GameUpdateEX : MonoBehaviour
{
    public Texture2D image_backGround;
    public Texture2D image_progress;
    public Texture2D image_left;
    public Texture2D image_right;
    public GUISkin gSkin;
    /// <summary>
    /// Frame time added up since the last speed sample; once it reaches one second, Update turns
    /// the change in downloaded megabytes into a speed.
    /// </summary>
    private float speedAddTime = 0;
    /// <summary>
    /// Downloaded megabytes at the last speed sample.
    /// </summary>
    private float lastSecondDownLoad = 0;

    /// <summary>
    /// Set by the progress callback when bytes start arriving and cleared after each file installs;
    /// it switches on the size and speed labels and the speed sampling.
    /// </summary>
    private bool isCheckUpdateComplete = false;
    private bool isInstallComplete = false;

    /// <summary>
    /// Queue of update entries from the server XML: each element's inner text is the download URL
    /// and its Ver attribute the version. Index 0 is the file being downloaded, and it is removed
    /// only after it has been copied into the update folder.
    /// </summary>
    private List<XmlElement> DownloadFileList = new List<XmlElement>();

    /// <summary>
    /// Version stored by SaveUpdateVer when a file completes; UpdateVer writes it to the version
    /// file after the archive has been unpacked.
    /// </summary>
    private int updateVer = -1;
    private bool IsClickCancleButton = false;
    /// <summary>
    /// One-based number of the current file for the status text; set to 1 when the update starts
    /// and raised by UpdateVer after each install.
    /// </summary>
    private int DownLoadFileCounts = 0;

    private string CurFileName = string.Empty;

    /// <summary>
    /// Version file path last read by GetGameVer; UpdateVer overwrites this same file.
    /// </summary>
    private string currentUpdateGameVerFileName = string.Empty;
    private Rect MessageDialogRect = new Rect(164, -190, 335, 189);
    /// <summary>
    /// Filled from AppUpdate.config by ReadUpdataInfo; used by the two-argument CheckUpdate.
    /// </summary>
    private string updateServerUrl = string.Empty;
    private string localAppPath = string.Empty;
    private string appFileName = string.Empty;
    private System.Net.WebClient loader;
    /// <summary>
    /// Parent folder of Application.dataPath, set in OnEnable; the temp and update folders live
    /// under it.
    /// </summary>
    public static string application_dataPath;
    private string gui_MessageLabel = string.Empty;

    private int AllFiles = 0;
    private int CurVer = 0;

    /// <summary>
    /// 检测游戏更新
    /// </summary>
    public void CheckUpdate(string upDataVerFileName, string gameName)
    {
        // Uses the URL read from the config in OnEnable. If the config was missing, the URL is
        // empty, the request in the overload fails, and its catch starts the game.
        CheckUpdate(upDataVerFileName, updateServerUrl, gameName);
    }

    public void CheckUpdate(string upDataVerFileName, string UPDATE_URL, string gameName)
    {
        Gamename = gameName;
        // -1 means the version file is missing or unreadable, and it is sent as 0. For example,
        // game "hs" with a file containing 12 requests URL?hs=12.
        int gameVer = GetGameVer(upDataVerFileName);
        Debug.Log(UPDATE_URL + "?" + gameName + "=" + gameVer);
        if (gameVer == -1) gameVer = 0;


        string xmlContent = string.Empty;
        try
        {
            Debug.Log("gameVer" + gameVer);
            // The request is synchronous and blocks the caller until the whole response body has
            // been read.
            HttpWebRequest request = (HttpWebRequest)HttpWebRequest.Create(UPDATE_URL + "?" + gameName + "=" + gameVer.ToString());
            using (HttpWebResponse response = (HttpWebResponse)request.GetResponse())
            using (StreamReader reader = new StreamReader(response.GetResponseStream(), Encoding.UTF8))
            {
                xmlContent = reader.ReadToEnd();
                Debug.Log(xmlContent);
            }
        }
        catch
        {
            // Any failure to create, send or read the request skips updating and starts the game.
            Debug.Log("无法连接到服务器，请检查配置文件");
            gui_MessageLabel = "无法连接到服务器，请检查配置文件";
			StartGame();
            return;
        }
        // An empty body or "0" means no update. The game starts, and for "hs" the asset bundle is
        // loaded if its file exists.
        if (string.IsNullOrEmpty(xmlContent) || xmlContent == "0")
        {
            gui_MessageLabel = "启动游戏";
            StartGame();
            if (Gamename == "hs")
            {
                if (HSexitfile())
                {
                    StartCoroutine(loadHSlevel());
                }
            }
            return;
        }

        // Any other body is treated as the update XML. Nothing downloads until the player confirms
        // the queued dialog.
        MessageBufferStruct mbs = new MessageBufferStruct();
        mbs.MsgType = MsgDialogType.Question;
        mbs.Msg = "检测到游戏更新，必须更新完才能进入游戏，是否更新？";
        mbs.MsgOKCallback = (MessageDialog.QuestionMsgConfirmDelegate)delegate
        {

            IsStratUpdateGame = true;
            gui_MessageLabel = "检测到更新，开始下载...";
            DownLoadFileCounts = 1;
            // The callbacks do the following: progress sets the text and megabyte counters;
            // completion of all files starts the game; each file start updates the text; each file
            // completion stores the version for UpdateVer; an error shows a message and cancels.
            Downloader(xmlContent,
                (int ver, string fn, int progress, long curBytes, long allBytes, int counts) =>
                {
                    gui_MessageLabel = "正在下载第" + DownLoadFileCounts + "个更新文件，总共" + counts + "个。请稍候...";
                    // Clearing isInstallComplete hides the bar's right cap until a file finishes.
                    isCheckUpdateComplete = true;
                    isInstallComplete = false;
                    try
                    {

                    }
                    catch (Exception e)
                    {
                        gui_MessageLabel = "出错了。。" + (progress * 100) + "\\n" + e.Message;
                    }

                    // Bytes become megabytes, e.g. 5,242,880 bytes gives 5.0.
                    // OnDownloadFileCompleted compares these two counters to decide whether the
                    // file arrived whole.
                    gui_currentPro = (float)curBytes / 1024 / 1024;
                    gui_allPro = (float)allBytes / 1024 / 1024;

                },
                () =>
                {
                    StartGame();
                },
                        (fileName, counts) =>
                        {
                            gui_MessageLabel = "正在下载第" + DownLoadFileCounts + "个更新文件，总共" + counts + "个。请稍候...";
                        },
                        (fn, ver) =>
                        {
                            gui_MessageLabel = "正在安装第" + DownLoadFileCounts + "个更新，请稍候...";
                            SaveUpdateVer(ver);
                        },
                        (fn, msg) =>
                        {
                            gui_MessageLabel = "文件" + fn + "下载时发生错误，无法更新游戏。请到网站上手动下载更新包进行安装。";
                            CancelDownLoad();
                        }
                        );
            // Must follow Downloader, which creates the loader and fills the queue that
            // StartDownLoad reads.
            StartDownLoad();
        };
        // Pressing Esc only notifies Hall; no download has started at this point.
        mbs.MsgEscCallBack = (MessageDialog.QuestionMsgCancelDelegate)delegate
        {
            ((Hall)GetComponent<Hall>()).CancelDownLoad();
        };
        GlobalClass.MsgBox.AddToBuffer(mbs);
    }
    #region 更新接口
    /// <summary>
    /// 异步下载
    /// </summary>
    /// <param name="xml">要进行检测更新的XML文件</param>
    /// <param name="callBack">下载时的回调函数</param>
    public void Downloader(string xml, StateChangeCallBack callBack, UpdateCompleted ucb, StartSingleDownload ssd, SingleDownloadCompleted sdc, OnSingleDownloadError osde)
    {

        // A new WebClient is created on each call. Its completion is only stored under
        // completedLock so that Update can handle it on the main thread, where Unity calls are
        // allowed.
        loader = new System.Net.WebClient();
        loader.DownloadProgressChanged += new DownloadProgressChangedEventHandler(OnDownloadProgressChanged);
        loader.DownloadFileCompleted += (s, e) => { lock (completedLock) { pendingCompleted = e; } };


        // A null argument keeps whatever callback an earlier call registered.
        if (callBack != null) CallBack = callBack;
        if (ucb != null) uc_CallBack = ucb;
        if (ssd != null) ssd_CallBack = ssd;
        if (sdc != null) sdc_CallBack = sdc;
        if (osde != null) osde_CallBack = osde;

        XmlDocument doc = new XmlDocument();
        if (!string.IsNullOrEmpty(xml))
        {
            try
            {
                doc.LoadXml(xml);
            }
            catch
            {
            }
        }

        // An empty or unparsable string leaves the document without children. Progress is then
        // reported with the no-file values and nothing is queued.
        if (doc.ChildNodes.Count <= 0)
        {
            if (CallBack != null)
                CallBack(0, string.Empty, 1, 0, 0, 0);
            return;
        }

        // Each child element of the root becomes one queue entry; AllFiles keeps the starting
        // total for the status text.
        foreach (XmlElement element in doc.DocumentElement)
        {
            DownloadFileList.Add(element);
        }
        AllFiles = DownloadFileList.Count;
    }

    public void StartDownLoad()
    {
        // With an empty queue and both callbacks set, it reports progress and finishes at once
        // through the completion callback.
        if (DownloadFileList == null || DownloadFileList.Count <= 0)
        {
            if (uc_CallBack != null && CallBack != null)
            {
                CallBack(0, string.Empty, 1, 0, 0, 0);
                uc_CallBack();
                return;
            }
        }
        // The file name is the text after the last '/', so ".../patch/v3.zip" gives "v3.zip",
        // which downloads to temp as "v3.zip.tmp". int.Parse throws if the Ver attribute is absent
        // or not a number.
        CurFileName = ((XmlNode)DownloadFileList[0]).InnerText.Substring(((XmlNode)DownloadFileList[0]).InnerText.LastIndexOf('/') + 1);
        CurVer = int.Parse(DownloadFileList[0].GetAttribute("Ver"));
        loader.DownloadFileAsync(new Uri(((XmlNode)DownloadFileList[0]).InnerText), application_dataPath + "\\temp\\" + CurFileName + ".tmp");
        if (ssd_CallBack != null)
        {
            ssd_CallBack(CurFileName, AllFiles);
        }
    }

    /// <summary>
    /// Acts only while a loader exists, so a repeated call does nothing. CancelAsync still raises a
    /// cancelled completion; Update passes it to OnDownloadFileCompleted, whose else branch deletes
    /// the temp file and calls here again with no effect.
    /// </summary>
    public void CancelDownLoad()
    {
        if (loader != null)
        {
            DownloadFileList.Clear();
            loader.CancelAsync();
            loader.Dispose();
            loader = null;
            IsStratUpdateGame = false;
            IsClickCancleButton = false;
            ((Hall)GetComponent("Hall")).CancelDownLoad();
        }
    }

    #endregion
    /// <summary>
    /// Hides the update panel; the next Update sees isStartGame and opens Hall's room list.
    /// </summary>
    public void StartGame()
    {
        gui_MessageLabel = "开始游戏";
        IsStratUpdateGame = false;
        isStartGame = true;
    }










    #region C#文件管理

    /// <summary>
    /// 获得游戏版本
    /// </summary>
    /// <param name="gameVerFileName"></param>
    /// <returns></returns>
    private int GetGameVer(string gameVerFileName)
    {
        // Remembered so that UpdateVer writes back to the same file.
        currentUpdateGameVerFileName = gameVerFileName;
        int ver = -1;

        string line = string.Empty;
        FileInfo verFile = new FileInfo(gameVerFileName);
        if (!verFile.Exists) return -1;
        using (StreamReader _stream1 = new StreamReader(gameVerFileName, Encoding.UTF8))
        {
            line = _stream1.ReadLine();
        }
        // Only the first line is read and it must be an integer: "12" gives 12, while "v12" or an
        // empty line gives -1.
        if (string.IsNullOrEmpty(line) || !int.TryParse(line, out ver)) return -1;
        
        
        return ver;
    }

    /// <summary>
    /// Overwrites the version file with updateVer. It relies on the single-file callback having
    /// called SaveUpdateVer earlier in the same completion.
    /// </summary>
    private void UpdateVer()
    {
        Debug.Log("UpdateVer" + updateVer);
        DownLoadFileCounts++;
        using (StreamWriter verFile = new StreamWriter(currentUpdateGameVerFileName, false, Encoding.UTF8))
        {
            verFile.WriteLine(updateVer.ToString());
        }
    }
    #endregion
    #region 保存升级信息
    /// <summary>
    /// 保存所更新到的版本,每次安装完成后需要保存
    /// </summary>
    /// <param name="ver"></param>
    private void SaveUpdateVer(int ver)
    {
        Debug.Log("SaverVer" + ver);
        updateVer = ver;
    }
    #endregion
    #region 事件处理
    /// <summary>
    /// 获得当前文件信息，包括文件名版本及地址.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnDownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
    {
        // Each progress event reports the head entry's version, the byte counts and the starting
        // file total.
        CallBack(int.Parse(DownloadFileList[0].GetAttribute("Ver")), CurFileName,
                    e.ProgressPercentage, e.BytesReceived, e.TotalBytesToReceive, AllFiles);
    }

    //文件下载完成后进行安装
    private void OnDownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
    {
        // Installs only when the download was not cancelled and the megabyte counters show the
        // whole file (current ≥ total); otherwise the temp file is deleted and the update
        // cancelled.
        if (!e.Cancelled && gui_currentPro >= gui_allPro)
        {
            isInstallComplete = true;
            if (e.Error != null)
            {
                // The error callback given by CheckUpdate cancels the update. The return leaves
                // the queue and the version file unchanged.
                osde_CallBack(CurFileName, e.Error.Message);
                return;
            }
            // Called before unpacking so that the version is stored by the time UpdateVer writes
            // it.
            sdc_CallBack(CurFileName, CurVer);

            // The temp file replaces any earlier copy in the update folder and is then removed,
            // and the entry leaves the queue.
            FileInfo _fileInfo = new FileInfo(application_dataPath + "\\temp\\" + CurFileName + ".tmp");
            _fileInfo.CopyTo(application_dataPath + "\\update\\" + CurFileName, true);
            _fileInfo.Delete();
            DownloadFileList.RemoveAt(0);

            // Same update folder as application_dataPath, written with forward slashes. The
            // destination is the game root, so the archive unpacks over the installed files.
            string srcPath= Directory.GetParent(Application.dataPath)+"/update/" + CurFileName;
            string desPath = Directory.GetParent(Application.dataPath) + "/";
			
			Debug.Log("===srcPath====="+srcPath+"===="+"====desPath======"+desPath);
			
			// Three unzip routines are tried in order. jieyanum records the last one attempted,
			// and 3 is set before the third call. If all fail, a dialog appears and the method
			// returns: the archive stays in the update folder, the version is not written and no
			// further file starts.
			try
			{
				ZipCommon.SharpZip.DeCompress(srcPath, desPath);
				jieyanum = 1;
			Debug.Log("==== ZipCommon.SharpZip.DeCompress======");
			}
			catch (Exception ex1) 
			{
			
				Debug.Log("解压文件失败1："+ex1.Message);
			
				try
				{
					Ionic.Zip.IonicZip.DeCompress(srcPath, desPath);
					jieyanum = 2;
				Debug.Log("==== Ionic.Zip.IonicZip.DeCompress======");
				}
				catch (Exception ex2) 
				{
					Debug.Log("解压文件失败2："+ex2.Message);
				
					try
					{
				Debug.Log("==== Common.UnzipItem======");
					jieyanum = 3;
					Common.UnzipItem(srcPath, desPath);
					}
					catch (Exception ex) 
					{
						Debug.Log("解压文件失败3："+ex.Message);
						
							MessageBufferStruct mbs = new MessageBufferStruct()
							{
								MsgType = MsgDialogType.Infomation,
								Msg = "解压文件失败，请到官网手动下载完整客户端进行安装",
								MsgOKCallback = (MessageDialog.QuestionMsgConfirmDelegate)delegate
								{
									Application.OpenURL("http://www.game-portal.example/");
								}
							};

							GlobalClass.MsgBox.AddToBuffer(mbs);
							return;
					}
				}
			}
			


            // After a successful unpack, the archive is deleted and, for "hs", the bundle is
            // reloaded before the version is saved.
            File.Delete(application_dataPath + "\\update\\" + CurFileName);
            if (Gamename == "hs")
            {
                if (HSexitfile())
                {
                    StartCoroutine(loadHSlevel());
                }
            }
            //将版本号写入文件中
            UpdateVer();
            // Resets the per-file counters so the bar and speed start from zero for the next file.
            isCheckUpdateComplete = false;
            speedAddTime = 0;
            gui_currentPro = 0;
            gui_allPro = 0;
            gui_deltaDownload = 0;
            // Starts the next entry the same way StartDownLoad does, on the same loader. With the
            // queue empty, the completion callback starts the game.
            if (DownloadFileList.Count > 0)
            {
                CurFileName = ((XmlNode)DownloadFileList[0]).InnerText.Substring(((XmlNode)DownloadFileList[0]).InnerText.LastIndexOf('/') + 1);
                CurVer = int.Parse(DownloadFileList[0].GetAttribute("Ver"));
                loader.DownloadFileAsync(new Uri(((XmlNode)DownloadFileList[0]).InnerText), application_dataPath + "\\temp\\" + CurFileName + ".tmp");
                ssd_CallBack(CurFileName, AllFiles);
            }
            else if (uc_CallBack != null)
            {
                uc_CallBack();
            }

        }
        else
        {
            File.Delete(application_dataPath + "\\temp\\" + CurFileName + ".tmp");
            CancelDownLoad();
        }
    }

    #endregion
    #region 回调接口
    /// <summary>
    /// Progress callback: version of the current entry, file name, percent, bytes received, total
    /// bytes and number of files.
    /// </summary>
    public delegate void StateChangeCallBack(int ver, string fileName, int progress, long curBytes, long allBytes, int fileCounts);
    public delegate void UpdateCompleted();

    /// <summary>
    /// 开始下载某个新的文件时的回调函数
    /// </summary>
    /// <param name="fileName">下载的文件名</param>
    /// <param name="fileCounts">待下载的文件总数</param>
    public delegate void StartSingleDownload(string fileName, int fileCounts);


    /// <summary>
    /// 每一个文件下载完成后的回调函数
    /// </summary>
    /// <param name="fn">下载完成的文件名</param>
    /// <param name="ver">下载完成的文件版本</param>
    public delegate void SingleDownloadCompleted(string fn, int ver);

    /// <summary>
    /// 当某个文件下载时发生错误时的回调函数。 
    /// </summary>
    /// <param name="fileName">发生错误的文件名</param>
    /// <param name="err_msg">发生的错误</param>
    public delegate void OnSingleDownloadError(string fileName, string err_msg);
    #endregion


    /// <summary>
    /// Registered by Downloader and kept for every later file.
    /// </summary>
    StateChangeCallBack CallBack;
    UpdateCompleted uc_CallBack;
    StartSingleDownload ssd_CallBack;
    SingleDownloadCompleted sdc_CallBack;
    OnSingleDownloadError osde_CallBack;

    void Awake()
    {

    }
    void OnEnable()
    {
        // Runs each time the component is enabled. It works out the root folder, creates the temp
        // and update folders, loads the dialog skin and reads the update config.
        isStartGame = false;

        ////初始化当前目录,更新时会用到下载内存
        DirectoryInfo _Parent = new DirectoryInfo(Application.dataPath);//获得上一级目录的路径
        application_dataPath = _Parent.Parent.FullName;
        string tmpPath = application_dataPath + "\\temp\\";
        if (!Directory.Exists(tmpPath))
        {
            Directory.CreateDirectory(tmpPath);
        }

        tmpPath = application_dataPath + "\\update\\";
        if (!Directory.Exists(tmpPath))
        {
            Directory.CreateDirectory(tmpPath);
        }

        // Skin and font are looked up by name in the loaded resource tables.
        tipskin = AssetsLoader.LoadingRes.GUIskin["MsgBoxSkin"] as GUISkin;
        tipskin.font = AssetsLoader.LoadingRes.Fonts["msyh"] as Font;
        ReadUpdataInfo();
    }

    /// <summary>
    /// For each line holding a key, it removes "key=" and every space and stores the rest, e.g.
    /// "appFileName=game.exe" gives "game.exe". Any exception, such as a missing file, is logged
    /// and starts the game.
    /// </summary>
    private void ReadUpdataInfo()
    {
        try
        {
            DirectoryInfo _dir = new DirectoryInfo(Application.dataPath);
            string fileName = _dir.Parent.FullName + "\\AppUpdate.config";
            Debug.Log("文件名：" + fileName);
            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            StreamReader sr = new StreamReader(fs);
            string line;
            while ((line = sr.ReadLine()) != null)
            {
                if (line.Contains("updateServerUrl"))
                {
                    line = line.Replace("updateServerUrl=", string.Empty);
                    line = line.Replace(" ", string.Empty);
                    updateServerUrl = line;
                }

                if (line.Contains("localAppPath="))
                {
                    line = line.Replace("localAppPath=", string.Empty);
                    line = line.Replace(" ", string.Empty);
                    localAppPath = line;
                }

                if (line.Contains("appFileName="))
                {
                    line = line.Replace("appFileName=", string.Empty);
                    line = line.Replace(" ", string.Empty);
                    appFileName = line;
                }
            }
            sr.Close();
        }
        catch (Exception ee)
        {
            Debug.Log(ee.ToString());
            StartGame();
        }
    }

    /// <summary>
    /// 获得改变信息
    /// </summary>
    void Update()
    {
        AsyncCompletedEventArgs completed = null;
        // Takes and clears the stored completion under the lock, so each completion is handled
        // once, on the main thread.
        lock (completedLock) { completed = pendingCompleted; pendingCompleted = null; }
        if (completed != null) OnDownloadFileCompleted(loader, completed);

        if (isCheckUpdateComplete)
        {
            // Every second, the change in megabytes times 1024 gives KB per second; 2.0 MB rising
            // to 2.5 MB gives 512.
            speedAddTime += Time.deltaTime;
            if (speedAddTime >= 1)
            {
                gui_deltaDownload = (gui_currentPro - lastSecondDownLoad) * 1024;
                lastSecondDownLoad = gui_currentPro;
                speedAddTime = 0;
            }
        }
        else
        {
            gui_deltaDownload = 0;
            speedAddTime = 0;
        }

        // One-shot flag set by StartGame.
        if (isStartGame)
        {
            isStartGame = false;
            ((Hall)GetComponent<Hall>()).ShowRoomListEX();
        }
    }

    void OnGUI()
    {
        GUI.skin = gSkin;
        if (IsStratUpdateGame)
        {
            // The panel draws over other GUI at depth -2, and every rectangle below is shifted by
            // (100, 350).
            GUI.depth = -2;
            GUI.matrix = Matrix4x4.TRS(new Vector3(100f, 350f, 0), Quaternion.identity, Vector3.one);

            GUI.DrawTexture(new Rect(0, 0, image_backGround.width, image_backGround.height), image_backGround);
            GUI.Label(new Rect(100, 10, 400, 20), gui_MessageLabel);

            int _x = 34;
            int _y = 66;

            // This button cancels at once, without asking for confirmation.
            if (GUI.Button(new Rect(_x + 342 + image_right.width, _y - 7, 68, 27), string.Empty))
            {
                CancelDownLoad();
            }

            if (isCheckUpdateComplete)
            {
                GUI.Label(new Rect(50, 37, 200, 20), "文件大小：" + gui_currentPro.ToString("F2") + "/" + gui_allPro.ToString("F2") + "MB");
                GUI.Label(new Rect(350, 37, 200, 20), "速度：" + (gui_deltaDownload > 0 ? gui_deltaDownload.ToString("F2") : "0.00") + "KB/秒");
                GUI.DrawTexture(new Rect(_x, _y, image_left.width, image_left.height), image_left);
                if (isInstallComplete)
                {
                    GUI.DrawTexture(new Rect(_x + image_left.width + image_progress.width, _y, image_right.width, image_right.height), image_right);
                }
                // The bar's width follows current / total megabytes; for a 300 px image at 2 of 5
                // MB it is 120 px.
                GUI.DrawTexture(new Rect(_x + 6, _y, (int)(image_progress.width * (gui_currentPro / gui_allPro)), image_progress.height), image_progress);
            }
        }
    }

    /// <summary>
    /// Window contents of the cancel confirmation. Close and "cancel" only clear
    /// IsClickCancleButton, while "confirm" also cancels the download.
    /// </summary>
    private void CancelUpdateTip(int windowID)
    {

        if (GUI.Button(new Rect(307, 12, 16, 16), string.Empty, tipskin.GetStyle("bt_close")))
        {
            IsClickCancleButton = false;
            return;
        }
        int _offset = 0;
        GUI.Label(new Rect(25, 67, 32, 32), string.Empty, tipskin.GetStyle("icon_1"));
        GUI.contentColor = Color.blue;
        GUI.Label(new Rect(64, 65 + _offset, 250, 60), "当前正在更新游戏，确定取消？");
        if (GUI.Button(new Rect(90, 147, 74, 27), string.Empty, tipskin.GetStyle("bt_confirm")))
        {
            CancelDownLoad();
            IsClickCancleButton = false;
        }
        if (GUI.Button(new Rect(170, 147, 74, 27), string.Empty, tipskin.GetStyle("bt_cancel")))
        {
            IsClickCancleButton = false;
        }
    }


    #region 变量
    private GUISkin tipskin;
    /// <summary>
    /// True from the OK click until StartGame or CancelDownLoad; OnGUI draws the panel only while
    /// it is set.
    /// </summary>
    private bool IsStratUpdateGame = false;
    int jieyanum = 0;
    /// <summary>
    /// 游戏代号
    /// </summary>
    private string Gamename = string.Empty;
    private float gui_currentPro = 0;
    private float gui_allPro = 0;
    private float gui_deltaDownload = 0;
    private bool isStartGame = false;
    /// <summary>
    /// Last completion raised by the loader, waiting for Update; guarded by completedLock.
    /// </summary>
    private AsyncCompletedEventArgs pendingCompleted = null;
    private readonly object completedLock = new object();

	#region 显示升级对话框
	#region 问题对话确定回调
	static MessageDialog.QuestionMsgConfirmDelegate lr;
	#endregion
	#endregion

    #endregion


/// <summary>
/// Loads the "TELNENEX" bundle from the AssetsBundle folder beside the data folder, yielding each
/// frame until it finishes. It unloads the previous NewBundle with its loaded objects before
/// storing the new one.
/// </summary>
IEnumerator loadHSlevel()
    {
            WWW data2 = new WWW("file://" + Application.dataPath + "/../AssetsBundle/" + "TELNENEX" + "/TELNENEX.unity3d");
            while (!data2.isDone)
            {
                yield return data2.progress;
            }
            if (GlobalClass.NewBundle != null)
            {
                GlobalClass.NewBundle.Unload(true);
            }
            GlobalClass.NewBundle = data2.assetBundle;
            print("======loadHSlevel====222==");
            GlobalClass.isGBzLoad = false;
    }
    /// <summary>
    /// Callers check this so that loadHSlevel only runs when the bundle file is present.
    /// </summary>
    bool HSexitfile()
    {
        FileInfo _f = new FileInfo(Application.dataPath + "/../AssetsBundle/TELNENEX/TELNENEX.unity3d");
        if (_f.Exists)
        {
            return true;
        }
        else
            return false;
    }
}
