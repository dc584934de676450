/*
 * Handles UI events for the game's pop-up windows and the host window. Each toggle flips a flag in
 * GlobalEngin and then enables or disables the matching NGUI panel together with its button
 * sprites and colliders. The invite and broadcast windows close each other, and opening the exit
 * window closes both of them. Other handlers minimize the window through user32, toggle
 * fullscreen, save a screenshot to the desktop, set audio volume, cycle the desk texture and send
 * a broadcast message through SmartFox.
 */
using System;
using System.Runtime.InteropServices;
using System.IO;
using UnityEngine;

namespace EvvaNor
{
	public class MessageControl : MonoBehaviour
	{
		/// <summary>
		/// These Win32 imports come from user32, so the minimize path works only where that library
		/// exists, such as a Windows build.
		/// </summary>
		[DllImport("user32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		private static extern int GetWindowThreadProcessId(HandleRef handle, out int processId);
		
		[DllImport("user32.dll", CharSet=CharSet.Auto, SetLastError=true)]
		private static extern bool EnumWindows(MessageControl.EnumWindowsProc callback, IntPtr extraData);
		
		[DllImport("user32.dll")]
		public static extern int ShowWindow(IntPtr hwnd, int nCmdShow);
		
		private bool				bUnityHandleSet;
		private HandleRef			unityWindowHandle;
		
		private delegate bool EnumWindowsProc(IntPtr hWnd, IntPtr lParam);

		/// <summary>
		/// EnumWindows calls this once for each top-level window. When the window's owning process
		/// id equals this process's id, the handle is stored and returning false stops the
		/// enumeration; returning true moves on to the next window.
		/// </summary>
		public bool EnumWindowsCallBack(IntPtr hWnd, IntPtr lParam)
		{
			int id;
			int windowThreadProcessId = MessageControl.GetWindowThreadProcessId(new HandleRef(this, hWnd), out id);
			int ID = System.Diagnostics.Process.GetCurrentProcess().Id;
			HandleRef currRef = new HandleRef(this, System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle);
			Debug.Log("ID : " + ID.ToString() + "HandleRef" + id.ToString());
			
			if (id == ID)
			{
				unityWindowHandle	=	new HandleRef(this, hWnd);
				bUnityHandleSet		=	true;
				return false;
			}
			return true;
		}
		
		void 		Start () 
		{
		}
		
		void 		Update () 
		{
		}
		
		/// <summary>
		/// The panel is checked before the flag flips, so the broadcast and invite windows are
		/// closed only when the exit window is about to open.
		/// </summary>
		public void ShowHideExitGameWindow()
		{
			if(!GameObject.Find("UIExitWindowPanel").GetComponent<UIPanel>().enabled)
			{
				this.ShowHideBroadCastWindow1(false);
				this.ShowHideInviteWindow1(false);
			}
			GlobalEngin.exitWindowShow	=	!GlobalEngin.exitWindowShow;
			this.ShowHideExitGameWindow1(GlobalEngin.exitWindowShow);
		}
		
		/// <summary>
		/// Each button's sprite and collider are switched along with the panel, because NGUI routes
		/// clicks through colliders and a hidden button with an enabled collider could still
		/// receive them.
		/// </summary>
		public void ShowHideExitGameWindow1(bool isActive)
		{
			GameObject.Find("UIExitWindowPanel").GetComponent<UIPanel>().enabled						=	isActive;
			
			GameObject.Find("UIExitWindowPanel/Btn_Cancel").GetComponent<UISprite>().enabled			=	isActive;
			GameObject.Find("UIExitWindowPanel/Btn_Cancel").GetComponent<Collider>().enabled			=	isActive;
			
			GameObject.Find("UIExitWindowPanel/Btn_Cancel1").GetComponent<UISprite>().enabled			=	isActive;
			GameObject.Find("UIExitWindowPanel/Btn_Cancel1").GetComponent<Collider>().enabled			=	isActive;
			
			GameObject.Find("UIExitWindowPanel/Btn_Ok").GetComponent<UISprite>().enabled				=	isActive;
			GameObject.Find("UIExitWindowPanel/Btn_Ok").GetComponent<Collider>().enabled				=	isActive;
		}
		
		public void ShowHideSettingWindow()
		{
			
			GlobalEngin.settingWindowShow	=	!GlobalEngin.settingWindowShow;
			this.ShowHideSettingWindow1(GlobalEngin.settingWindowShow);
		}
		
		public void ShowHideSettingWindow1(bool isActive)
		{
			GameObject.Find("UISettingWindowPanel").GetComponent<UIPanel>().enabled							=	isActive;
			GameObject.Find("UISettingWindowPanel/Btn_Ok").GetComponent<UISprite>().enabled					=	isActive;
			GameObject.Find("UISettingWindowPanel/Btn_Ok").GetComponent<Collider>().enabled					=	isActive;
			
			GameObject.Find("UISettingWindowPanel/Btn_Cancel1").GetComponent<UISprite>().enabled			=	isActive;
			GameObject.Find("UISettingWindowPanel/Btn_Cancel1").GetComponent<Collider>().enabled			=	isActive;
			
			GameObject.Find("UISettingWindowPanel/Btn_Cancel").GetComponent<UISprite>().enabled				=	isActive;
			GameObject.Find("UISettingWindowPanel/Btn_Cancel").GetComponent<Collider>().enabled				=	isActive;
		}
		
		public void WindowRestore()
		{
			Screen.fullScreen						=	!Screen.fullScreen;
		}
		
		public void WindowMinize()
		{
			// The enumeration runs first so that unityWindowHandle refers to a window of this
			// process; 6 is the Win32 SW_MINIMIZE command.
			MessageControl.EnumWindows(new MessageControl.EnumWindowsProc(this.EnumWindowsCallBack), IntPtr.Zero);
			MessageControl.ShowWindow(this.unityWindowHandle.Handle, 6);
		}
		
		public void CaptureScreen()
		{
			Application.CaptureScreenshot(this.DesktopFile);
		}
		
		/// <summary>
		/// Builds a path on the user's desktop named after the local time down to the second, so
		/// two captures within the same second get the same name.
		/// </summary>
		private string 	DesktopFile
		{
			get
			{
				string text1				=	System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".png";
				string text2				=	System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop);
				return text2 + Path.DirectorySeparatorChar + text1;
			}
		}
		
		/// <summary>
		/// Reads UIProgressBar.current, which NGUI sets only while a bar reports a change, so this
		/// must be wired as that bar's callback. The music and effect sources both get the same
		/// value.
		/// </summary>
		public void ChangeVolume()
		{
			GameObject.Find("Music/BG_Music").GetComponent<AudioSource>().volume								=	UIProgressBar.current.value;
			GameObject.Find("Music/Effect_Music").GetComponent<AudioSource>().volume							=	UIProgressBar.current.value;
		}
		
		public void ChangeDeskColor()
		{
			// Cycles the index through 0 to 4: from 4 it becomes 5 and wraps to 0, so deskTex must
			// hold at least five textures.
			GlobalGameStateScript.currentdeskcolorIdx++;
			if(GlobalGameStateScript.currentdeskcolorIdx == 5)
			{
				GlobalGameStateScript.currentdeskcolorIdx					=	0;
			}
			GameObject.Find("BG-Texture").GetComponent<UITexture>().mainTexture									=	GlobalGameStateScript.deskTex[GlobalGameStateScript.currentdeskcolorIdx];
		}
		
		public void ShowHideInviteWindow()
		{
			// Closing the broadcast window first keeps it and the invite window from being open
			// together, and that call also resets its flag.
			this.ShowHideBroadCastWindow1(false);
			GlobalEngin.broadCastInviteShow		=	!GlobalEngin.broadCastInviteShow;
			this.ShowHideInviteWindow1(GlobalEngin.broadCastInviteShow);
		}
		
		private void ShowHideInviteWindow1(bool isActive)
		{
			if(isActive)
			{
			
			}
			else
			{
				GlobalEngin.broadCastInviteShow		=	false;
				// GetComponentsInChildren includes the Grid's own Transform, hence the name check;
				// every other row under it is destroyed on close.
				Transform[] children				=	GameObject.Find("UIInviteWindowPanel/PlayersInfoPanel/Grid").GetComponentsInChildren<Transform>();
				foreach(Transform item in children)
				{
					if(item.gameObject.name != "Grid")
					{
						GameObject.Destroy(item.gameObject);
					}
				}
			} 
			
			GameObject.Find("UIInviteWindowPanel").GetComponent<UIPanel>().enabled							=	isActive;
			GameObject.Find("UIInviteWindowPanel/Btn_OK").GetComponent<UISprite>().enabled					=	isActive;
			GameObject.Find("UIInviteWindowPanel/Btn_OK").GetComponent<Collider>().enabled					=	isActive;
			GameObject.Find("UIInviteWindowPanel/Btn_Cancel").GetComponent<UISprite>().enabled				=	isActive;
			GameObject.Find("UIInviteWindowPanel/Btn_Cancel").GetComponent<Collider>().enabled				=	isActive;
		}
		
		private void HideInviteWindow()
		{
			
		}
		
		public void SendInviteMessage()
		{
			
		}
		
		public void ShowHideBroadCastWindow()
		{
			GlobalEngin.broadCastMessageShow		=	!GlobalEngin.broadCastMessageShow;
			this.ShowHideBroadCastWindow1(GlobalEngin.broadCastMessageShow);
		}
		
		private void ShowHideBroadCastWindow1(bool isActive)
		{
			if(isActive)
			{
				this.ShowHideInviteWindow1(false);
				// The [00ff00] prefix is NGUI color markup that shows the count in green, and the
				// remaining label is set to a fixed 90.
				GameObject.Find("UIBroadCastWindowPanel/Lbl_BroadcastCounts").GetComponent<UILabel>().text		=	"[00ff00]" + GlobalClass.LabaCount.ToString();
				GameObject.Find("UIBroadCastWindowPanel/Lbl_RemainStr").GetComponent<UILabel>().text			=	"[00ff00]90";
			}
			else
			{
				// Closing clears the input and its label and forces the flag to false, so callers
				// that close the window directly keep the toggle in step.
				GameObject.Find("UIBroadCastWindowPanel/Container").GetComponent<UIInput>().value				=	string.Empty;
				GameObject.Find("UIBroadCastWindowPanel/Container/Label").GetComponent<UILabel>().text			=	string.Empty;
				GlobalEngin.broadCastMessageShow		=	false;
			}
			GameObject.Find("UIBroadCastWindowPanel").GetComponent<UIPanel>().enabled						=	isActive;
			GameObject.Find("UIBroadCastWindowPanel/Btn_Cancel").GetComponent<UISprite>().enabled			=	isActive;
			GameObject.Find("UIBroadCastWindowPanel/Btn_Cancel").GetComponent<Collider>().enabled			=	isActive;
			GameObject.Find("UIBroadCastWindowPanel/Btn_Cancel1").GetComponent<UISprite>().enabled			=	isActive;
			GameObject.Find("UIBroadCastWindowPanel/Btn_Cancel1").GetComponent<Collider>().enabled			=	isActive;
			GameObject.Find("UIBroadCastWindowPanel/Btn_OK").GetComponent<UISprite>().enabled				=	isActive;
			GameObject.Find("UIBroadCastWindowPanel/Btn_OK").GetComponent<Collider>().enabled				=	isActive;
		}
		
		/// <summary>
		/// Returns without sending when no broadcast count is left or the message is null, empty or
		/// only whitespace. Otherwise it sends the untrimmed text with the current account through
		/// a new SmartFox instance, subtracts one from the local count and closes the window.
		/// </summary>
		public void SendBroadCastMessage(string broadmessage)
		{
			if(GlobalClass.LabaCount <= 0)
			{
				return;
			}
			if(string.IsNullOrEmpty(broadmessage))
			{
				return;
			}
			if(broadmessage.Trim().Length == 0)
			{
				return;
			}
			SmartFox temp				=	new SmartFox();
			temp.SendRoomSpeakerMsg(broadmessage, GlobalClass.CurrentPlayer.Account);
			GlobalClass.LabaCount--;
			
			this.ShowHideBroadCastWindow1(false);
		}
	}
}
