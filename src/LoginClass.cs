/*
 * Runs the login panel drawn with Unity's immediate-mode GUI and the steps that follow a login
 * attempt. ShowWindow is called on each GUI pass to draw the fields, toggles, history dropdown and
 * buttons. ReLogin checks the input, then either connects through SmartFox, with OnConnection
 * logging in afterwards, or logs in at once if already connected. Connection callbacks and server
 * event handlers report failures by setting qipaotishi and starting ShowQipao, and QiPaoType reads
 * both to draw a timed bubble. LobbyLoginSuccess saves the login history and moves to the hall,
 * waiting if login resources are still loading, while Banben_post compares a server version with
 * LocalVersion.
 */
using System;
using System.Collections;
using System.Text;
using UnityEngine;
using System.Net.Sockets;



public class LoginClass
{    
    /// <summary>
    /// Saved to PlayerPrefs when a login starts, and decides in JumpHallSence whether the password
    /// is kept in the history entry.
    /// </summary>
    private bool IsRememberPw;
    /// <summary>
    /// Recent logins, newest first; Init loads it from PlayerPrefs and JumpHallSence writes it back
    /// after each successful login.
    /// </summary>
    public PlayerLoginInfoList HistoryPlayers;

    /// <summary>
    /// Opened and closed by the dropdown button; ShowWindow also closes it on any mouse event
    /// outside both dropdown rects.
    /// </summary>
    private bool showDroplist = false; // 是否显示下拉列表

    
    /// <summary>
    /// Set and cleared by ShowQipao; while true, QiPaoType draws the bubble chosen by qipaotishi.
    /// </summary>
    private bool showqipao=false;
	
	/// <summary>
	/// 提示类型1账号为空，2密码为空 3错误
	/// </summary>	
	private int qipaotishi=0;//气泡提示类型
	
	/// <summary>
	/// True while a login is in progress: it locks both fields, swaps the login button for a label
	/// and shows the loading bar, and every failure path sets it back to false.
	/// </summary>
	private bool isStartLoadIng=false;//是否开始加载

	/// <summary>
	/// Ensures the resource loading coroutine is started only once, even though ShowWindow runs on
	/// every GUI pass.
	/// </summary>
	private bool IsLoadIngResource=false;//是否资源加载
    String username = string.Empty;
    String password = string.Empty;


    /// <summary>
    /// Shared by the dropdown button and the click-outside test in ShowWindow, so moving it must
    /// keep both in step.
    /// </summary>
    Rect rect_btn_xiala = new Rect(242, 82, 16, 16);
    /// <summary>
    /// Sized 100 high, so the 20-high rows drawn by Mywindow fit five entries at y 0 to 80.
    /// </summary>
    Rect rect_btn_xialawindow = new Rect(120, 103, 140, 100);

    private bool isAgree = true;
    private string serverIp1;
    private string serverIp2;
    private Hall parentObject;
    /// <summary>
    /// Set when login succeeds before resources are ready; ShowWindow finishes the jump once
    /// GlobalClass.LoadLoginRes becomes true.
    /// </summary>
    private bool IsJumpHallHelp;

    /// <summary>
    /// Callback for the connect started in ReLogin; on success it logs in with the name and
    /// password the user entered, and on failure it shows the connection bubble for 10 seconds and
    /// unlocks the form.
    /// </summary>
    public void OnConnection(bool success, string error)
    {
        if (success)
        {
            SmartFox.LoginIn(Config.GetInstance().GetNodeValue("Config/Hall/ZoneName"), username, password);
        }
        else
        {
            qipaotishi = (int)QIPAO.ConncetServerFaile;
            isStartLoadIng = false;
            parentObject.StartCoroutine(ShowQipao(10));
        }
    }

    /// <summary>
    /// Only failure is handled here; success is handled when the server event reaches
    /// LobbyLoginSuccess. The bubble stays for 20 seconds.
    /// </summary>
    public void OnLogin(bool success, String name, String error)
    {
        if (!success)
        {
            qipaotishi = (int)QIPAO.ConncetServerFaile;
            isStartLoadIng = false;
            parentObject.StartCoroutine(ShowQipao(20));
        }
    }

    public LoginClass(Hall hall)
    {
        parentObject = hall;
        Init();
    }

    /// <summary>
    /// Prefills the fields from the first history entry, which JumpHallSence keeps as the most
    /// recent login. When the password was not remembered, that entry holds an empty password.
    /// </summary>
    void Init()
    {
        if (PlayerPrefs.HasKey("playerlogininfolist"))
        {
            HistoryPlayers = new PlayerLoginInfoList(PlayerPrefs.GetString("playerlogininfolist"));
            if (HistoryPlayers.Count > 0)
            {
                username = HistoryPlayers[0].Name;
                password = HistoryPlayers[0].Pwd;
            }
        }
        else
        {
            HistoryPlayers = new PlayerLoginInfoList();
        }

        if (PlayerPrefs.HasKey("issaveplayerlogininfo"))
        {
            // Only a stored value of 1 counts as remembered; if the key is missing the field keeps
            // its default of false.
            IsRememberPw = PlayerPrefs.GetInt("issaveplayerlogininfo") == 1;
        }
        GlobalClass.HallInfo.port = int.Parse(Config.GetInstance().GetNodeValue("Config/Hall/ServerPort"));
        serverIp1 = Config.GetInstance().GetNodeValue("Config/Hall/ServerIp");
        
        serverIp2 = Config.GetInstance().GetNodeValue("Config/Hall/SecondServerIp");
        qipaotishi = (int)QIPAO.None;
		// Arms the one-time removal of the window minimize box in ReLogin.
		bFlag=true;
        VersionTip = GameObject.Find("VersionTip");
        // The version tip stays hidden until Banben_post finds a version mismatch.
        NGUITools.SetActive(VersionTip, false);
    }


    public void ShowWindow()
    {
        GUI.skin = parentObject.LoginSkin;

        GUI.skin.settings.cursorColor = Color.black;
        GUI.skin.settings.selectionColor = new Color(0, 0.5f, 1);
        // Any click outside the dropdown button and its list closes the list.
        if (Event.current.isMouse && !rect_btn_xiala.Contains(Event.current.mousePosition) &&
            !rect_btn_xialawindow.Contains(Event.current.mousePosition))
        {
            showDroplist = false;
        }

        GUI.DrawTexture(new Rect(0, 0, 384, 260), parentObject.Loginbg);
        if (isStartLoadIng)
        {
            // The loading bar moves 13 pixels per unit of TheTime; for example, a TheTime of 4
            // places it at x 102.
            GUI.Label(new Rect(50 + parentObject.TheTime * 13, 181, 292, 19), parentObject.LoadSingleImg);
        }

        // While logging in, both fields are drawn but their return values are dropped, so edits
        // are ignored.
        if (isStartLoadIng)
        {
            GUI.SetNextControlName("user");
            GUI.TextField(new Rect(122, 82, 120, 20), username, 12);

            GUI.SetNextControlName("pass");
            GUI.PasswordField(new Rect(125, 123, 140, 20), password, '*', 20);

        }
        else
        {
            GUI.SetNextControlName("user");
            username = GUI.TextField(new Rect(122, 82, 120, 20), username, 12);
            // Editing the name clears the password, so a password loaded from history does not
            // stay paired with a different account.
            if (GUI.changed)
            {
                password = string.Empty;
            }
            GUI.SetNextControlName("pass");
            password = GUI.PasswordField(new Rect(125, 123, 140, 20), password, '*', 20);
        }

        GUI.contentColor = Color.black;
        IsRememberPw = GUI.Toggle(new Rect(119, 161, 13, 13), IsRememberPw, string.Empty, "bt_gx");
        isAgree = GUI.Toggle(new Rect(196, 161, 13, 13), isAgree, string.Empty, "bt_gx");
        if (GUI.Button(rect_btn_xiala, string.Empty, "bt_xialatiao"))
        {
            showDroplist = !showDroplist;
        }
        if (showDroplist)
        {
            // Window id 0 is brought to the front so the list draws above the other controls.
            GUI.Window(0, rect_btn_xialawindow, Mywindow, string.Empty, "xiala_bg");
            GUI.BringWindowToFront(0);
	
        }
        ShowUrl();
        ReLogin();
        QiPaoType();
        // Starts the login resource load once; GlobalClass.LoadLoginRes is read here and before
        // the hall jump.
        if (!GlobalClass.LoadLoginRes&&!IsLoadIngResource)
        {
            IsLoadIngResource = true;
            parentObject.StartCoroutine(new AssetsLoader.LoadingRes().Load()); 
        }
        // Completes a hall jump that JumpHallSence deferred because resources were still loading.
        if (IsJumpHallHelp && GlobalClass.LoadLoginRes)
        {
            IsJumpHallHelp = false;
            JumpHallSenceHelp();
        }
    }

    void ShowUrl()
    {
        if (GUI.Button(new Rect(267, 84, 53, 14), string.Empty, "bt_zczh"))
        {
            Application.OpenURL(UrlConfig.Instance.GetNode("URlConfig/RegUrl"));
         
        }
        if (GUI.Button(new Rect(267, 126, 53, 14), string.Empty, "bt_qhmm"))
        {
            Application.OpenURL(UrlConfig.Instance.GetNode("URlConfig/IndexUrl")+Config.GetInstance().GetNodeValue("Config/Hall/GetPasswordUrl"));
        }
        if (GUI.Button(new Rect(214, 161, 49, 12), string.Empty, "bt_agree"))
        {
            Application.OpenURL(UrlConfig.Instance.GetNode("URlConfig/IndexUrl")+Config.GetInstance().GetNodeValue("Config/Hall/UserRegulationsUrl"));
            // The agreement link also flips the agreement toggle.
            isAgree = !isAgree;
        }
        if (GUI.Button(new Rect(136, 162, 49, 12), string.Empty, "remember cade"))
        {
            IsRememberPw = !IsRememberPw;
        }
    }

	
    private bool bFlag;
	public bool flg;
	public Texture2D fox;
	public bool flag;
    /// <summary>
    /// Handles the login button or the Return key. The steps run in a fixed order: memory check,
    /// one-time window style change, host lookup, then checks for name, password and agreement.
    /// Every early return sets a bubble and clears isStartLoadIng so the user can try again.
    /// </summary>
    void ReLogin()
    {
        if (!isStartLoadIng)
        {
            if (
                GUI.Button(new Rect(133, 205, 118, 36), " ", "bt_login1")
                || ((Event.current.isKey) && (Event.current.keyCode == KeyCode.Return))
                )
            {
				if(!Common.CheckHard())
                {
                    qipaotishi = (int)QIPAO.MemoryLimti;
                    parentObject.StartCoroutine(ShowQipao(2.5f));
                    isStartLoadIng = false;
                    return;
                }
				//隐藏游戏界面的最小化按钮				
				IntPtr hwnd = Common.GetActiveWindow();
				// Runs once, because bFlag is cleared, and never in the editor; it removes the
				// minimize box from the active window's style and redraws the frame.
				if(hwnd!=IntPtr.Zero&&bFlag&& !Application.isEditor)
				{
				long Style = Common.GetWindowLong(hwnd, GWL_STYLE);
				Common.SetWindowLong(hwnd, GWL_STYLE, Style & (~WS_MINIMIZEBOX));
				Common.RedrawWindow(hwnd, IntPtr.Zero, IntPtr.Zero, RDW_FRAME | RDW_INVALIDATE | RDW_ERASE);
				bFlag=false;
				}
				
                isStartLoadIng = true;
                // The host is resolved before the input checks, so it is looked up even when a
                // check then fails.
                GlobalClass.HallInfo.lobbyIpAddr = Common.GetHostByUrl(serverIp1);
              
                if (string.IsNullOrEmpty(username))
                {
                    qipaotishi = (int)QIPAO.Namempty;
                    parentObject.StartCoroutine(ShowQipao(2.5f));
                    isStartLoadIng = false;
                    return;
                }

                if (string.IsNullOrEmpty(password))
                {
                    qipaotishi = (int)QIPAO.Pwempty;
                    parentObject.StartCoroutine(ShowQipao(2.5f));
                    isStartLoadIng = false;
                    return;
                }

                if (!isAgree)
                {
                    qipaotishi = (int)QIPAO.Agree;
                    parentObject.StartCoroutine(ShowQipao(2.5f));
                    isStartLoadIng = false;
                    return;
                }


                PlayerPrefs.SetInt("issaveplayerlogininfo", IsRememberPw ? 1 : 0);
                GlobalClass.CurrentPlayer.Account = username;
                GlobalClass.CurrentPlayer.Pwd = password;

                showqipao = false;


                // When a connection is already open it logs in at once; otherwise OnConnection
                // performs the login after the connect finishes.
                if (!SmartFox.IsConnected)
                {
                    SmartFox.ConnectServer(GlobalClass.HallInfo.lobbyIpAddr, GlobalClass.HallInfo.port);
                }
                else
                {
                    SmartFox.LoginIn(Config.GetInstance().GetNodeValue("Config/Hall/ZoneName"), username, password);
                }
                parentObject.deletelog();


            }

        }
        else //进入游戏按钮显示 进入游戏中
        {

            GUI.Label(new Rect(133, 205, 118, 36), " ", "bt_login4");

        }

    }

    /// <summary>
    /// Row i is drawn at y = i*20; clicking a row fills both fields from that entry and closes the
    /// list.
    /// </summary>
    void Mywindow(int windowID)
    {

        GUI.contentColor = Color.white;
        for (int i = 0; i < HistoryPlayers.Count; i++)
        {
            var pInfo = HistoryPlayers[i];
            if (GUI.Button(new Rect(2, i * 20, 136, 20), pInfo.Name, "Dropdownlbg"))
            {
                username = pInfo.Name;
                password = pInfo.Pwd;
                showDroplist = false;
            }
        }
    }

    /// <summary>
    /// 显示气泡
    /// </summary>
    IEnumerator ShowQipao(float time)
    {
        showqipao = true;
        yield return new WaitForSeconds(time);
        showqipao = false;
    }
    /// <summary>
    /// 提示气泡
    /// </summary>
    void QiPaoType()
    {
        if (showqipao)
        {
            if (qipaotishi == (int)QIPAO.Namempty)
            {
                GUI.Label(new Rect(125, 50, 106, 40), "账号不能为空！", "baopao");
            }
            else if (qipaotishi == (int)QIPAO.Pwempty)
            {
                GUI.Label(new Rect(125, 92, 106, 40), "密码不能为空！", "baopao");
            }
            else if (qipaotishi == (int)QIPAO.Error)
            {
                GUI.Label(new Rect(117, 50, 150, 40), "您的账号或密码错误！", "baopao");
            }
            else if (qipaotishi == (int)QIPAO.Agree)
            {
                GUI.Label(new Rect(125, 118, 150, 40), "您是否同意条款？", "baopao");
            }
            else if (qipaotishi == (int)QIPAO.havelogined)
            {
                GUI.Label(new Rect(125, 118, 160, 40), "你的账号已登陆游戏！", "baopao");
            }
            else if (qipaotishi == (int)QIPAO.ConncetServerFaile)
            {
                GUI.Label(new Rect(100, 40, 165, 40), "连接服务器失败,稍后再试！", "baopao");
            }
            else if (qipaotishi == (int)QIPAO.MemoryLimti)
            {
                GUI.Label(new Rect(100, 40, 165, 40), "内存不足1G,请升级内存！", "baopao");
            }
            else if(qipaotishi==(int)QIPAO.InGame)
            {
                GUI.Label(new Rect(100, 40, 165, 40), "账号在游戏中，请稍后再试", "baopao");
            }
            else if(qipaotishi==(int)QIPAO.NetError)
            {
                // The network bubble alone looks up the style object and turns the content color
                // red before drawing.
                GUISkin tempStyle = parentObject.LoginSkin;
                GUIStyle baopaoStyle = tempStyle.GetStyle("baopao");
				GUI.contentColor=Color.red;
                GUI.Label(new Rect(100, 40, 165, 40),"您的网络较差，请稍后重试", baopaoStyle);
            }
        }

    }

    /// <summary>   
    /// 跳转到大厅界面
    /// </summary>
    void JumpHallSence()
    {

        // Entries that keep the password are trimmed to 5, and name-only entries to 10. For
        // example, 5 remembered entries plus a new login gives 6, and the loop drops the last one.
        // Removing an equal entry before inserting at index 0 puts this account at the top.
        if (IsRememberPw)
        {
            PlayerLoginInfo LOGininfo = new PlayerLoginInfo(username, password, false);

            HistoryPlayers.Remove(LOGininfo);

            HistoryPlayers.Insert(0, LOGininfo);

            while (HistoryPlayers.Count > 5)
            {
                HistoryPlayers.RemoveAt(HistoryPlayers.Count - 1);
            }
        }
        else
        {
            PlayerLoginInfo LOGininfo = new PlayerLoginInfo(username, string.Empty, false);

            HistoryPlayers.Remove(LOGininfo);

            HistoryPlayers.Insert(0, LOGininfo);

            while (HistoryPlayers.Count > 10)
            {
                HistoryPlayers.RemoveAt(HistoryPlayers.Count - 1);
            }
        }

        PlayerPrefs.SetString("playerlogininfolist", HistoryPlayers.ToString());
        // The server is told about the successful login before the hall is shown.
        SmartFox.SendData((int)CMDRequest.SM,(int) CMDSM.LoginSuccess);
        if (GlobalClass.LoadLoginRes)
        {
            JumpHallSenceHelp();
        }
        else
        {
            IsJumpHallHelp = true;
            Common.Log("资源不能没有加载。。。。。。。。。。。。。");
        }
     
    }

    /// <summary>
    /// Starts the hall: the parent loads its data, hall data is flagged as requested, and the
    /// window is set to 1024 by 768, not fullscreen.
    /// </summary>
    void JumpHallSenceHelp()
    {
        parentObject.InitData();
        GlobalClass.IsRequestHallData = true;
        //处理分辨率
        
        Screen.SetResolution(1024, 768, false);
    }

    enum QIPAO
    {
        None = 0,//无
        Namempty = 1,//账号为空
        Pwempty = 2,//密码为空
        Error = 3,//账号或密码错误
        Agree = 4,//未同意条款
        havelogined = 5,//已有相同账号登陆
        ConncetServerFaile = 6,//连接服务器失败
        MemoryLimti = 7,//内存不足
        InGame = 8,//账号正在游戏中
        NetError = 9,//网络较差
    }

    /// <summary>
    /// Window style index and flag values passed to the Common window calls in ReLogin.
    /// </summary>
    private const int GWL_STYLE = -16;
    private const long WS_MINIMIZEBOX =0x00020000L;
    private const int RDW_FRAME =0x0400;
    private const int RDW_INVALIDATE =0x0001;
    private const int RDW_ERASE =0x0004;

    #region 服务器返回事件

    public void LoginFail(object message)
    {
        qipaotishi = (int)QIPAO.Error;
        isStartLoadIng = false;
        parentObject.StartCoroutine(ShowQipao(2.5f));
    }
    public void AccountNotExist(object message)
    {
        // This handler shows the account-in-game bubble.
        qipaotishi = (int)QIPAO.InGame;
        Common.Log("__________________________________________________");
        isStartLoadIng = false;
        parentObject.StartCoroutine(ShowQipao(2.5f));
    }

    public void PasswordWrong(object message)
    {
        Debug.Log("~~Fail");
        qipaotishi = (int)QIPAO.Error;
        isStartLoadIng = false;
        parentObject.StartCoroutine(ShowQipao(2.5f));
    }

    public void RepeatLogin(object message)
    {
        qipaotishi = (int)QIPAO.havelogined;
        isStartLoadIng = false;
        parentObject.StartCoroutine(ShowQipao(2.5f));
    }
    public void LobbyLoginSuccess(object message)
    {
        JumpHallSence();
    }

    #endregion
	private string HttpVer="http://app.game-portal.example/HsAndVer.aspx";
	private string LocalVersion="0.1";
    /// <summary>
    /// Cleared as soon as the request is built, so it shows that the version post has started.
    /// </summary>
    public bool isbanbenpost=true;
    /// <summary>
    /// Posts to the version URL and splits the reply on dots into major and minor numbers, then
    /// compares them with LocalVersion. If the major numbers differ, only the update button is
    /// shown and moved into place. If only the minor numbers differ, both buttons are shown and
    /// ignore hides the tip. For example, a reply of 0.2 against 0.1 is a minor difference.
    /// </summary>
    public IEnumerator Banben_post()
	{
        Debug.Log("==Banben_post==111===");
       WWWForm form = new WWWForm();
       form.AddField("Ver","1");
	   isbanbenpost=false;	   
       WWW getdata =new WWW (HttpVer,form);
       yield return getdata;
       if (getdata.error != null)
       {
          Debug.Log("===Banben_post======error====="+getdata.error);
       }
       else
       {
         Debug.Log("===Banben_post==========="+getdata.text);
         string  newveryions=getdata.text;
         if (newveryions!=null)
		 {
           string[] split_newveryions=newveryions.Split('.');
           int firstnum1=int.Parse(split_newveryions[0]);
           int secondnum1=int.Parse(split_newveryions[1]);
           string[] aa=LocalVersion.Split('.');					
           int firstnum2=int.Parse(aa[0]);
           int secondnum2=int.Parse(aa[1]);

          Debug.Log("==firstnum1=="+firstnum1+"=firstnum2="+firstnum2+"=secondnum1="+secondnum1+"=secondnum2="+secondnum2);
		   if(firstnum1!=firstnum2)
            {
             NGUITools.SetActive(VersionTip,true);
             Common.FindChild(VersionTip,"hulue").SetActive(false);     
             Common.FindChild(VersionTip,"gengxin").transform.localPosition=new Vector3(-15.5f,-128f,0f);
              UIEventListener.Get(Common.FindChild(VersionTip,"gengxin")).onClick=delegate(GameObject go)
             {
                Application.OpenURL("http://i.game-portal.example/games/gamedownload.aspx");
                Debug.Log("==Banben_post==OpenURL==1111=");
             };
            }
			else if(secondnum1!=secondnum2)
			{
			 NGUITools.SetActive(VersionTip,true);
              UIEventListener.Get(Common.FindChild(VersionTip,"hulue")).onClick=delegate(GameObject go)
             {
				NGUITools.SetActive(VersionTip,false);
                Debug.Log("==Banben_post==hulue===");
                          
             };
             UIEventListener.Get(Common.FindChild(VersionTip,"gengxin")).onClick=delegate(GameObject go)
             {
                Application.OpenURL("http://i.game-portal.example/games/gamedownload.aspx");
                Debug.Log("==Banben_post==OpenURL=222==");
				NGUITools.SetActive(VersionTip,false);
               
             };
			
			}
          }
        }
     }  

   /// <summary>
   /// Found by name in Init and used by Banben_post; it must exist in the scene before Init runs.
   /// </summary>
   protected GameObject VersionTip;
}
