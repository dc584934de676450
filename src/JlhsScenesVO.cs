/*
 * Holds the scene's shared display parts: timer, settlement panel, banners, background and a sound
 * object. InitScenesVO creates them all from one resource holder. It initializes only the timer;
 * the panel and banners still need their own Init calls. The role selection frame is never created
 * here and must be given through its property.
 */
using UnityEngine;
using System;

public class JlhsScenesVO : IDisposable {
	private JlhsResource GameResource = null;
	private JlhsRolesSelectFrame scenesRolesSelectFrame = null;
	private JlhsTimerVO scenesTimer = null;
	private JlhsCheckOutFrame checkOutFrame = null;
	private JlhsScenesTipVO scenesTips = null;
	private GameObject backGround = null;
	private GameObject otherSound;
	private bool isDisposed = false;
	
	public JlhsScenesVO(JlhsResource GameResource) {
		this.isDisposed = false;
		this.GameResource = GameResource;
	}
	
	public void InitScenesVO() {
		// 初始化计时器
		this.scenesTimer = new JlhsTimerVO(GameResource);
		this.scenesTimer.InitTimer();
		// 初始化结算面板
		this.checkOutFrame = new JlhsCheckOutFrame(GameResource);
		// 初始化场景提示部分
		this.scenesTips = new JlhsScenesTipVO(GameResource);
		backGround = GameResource.ResourceInScenes.resTimeCountGroup["Telnenex_Backgroud"];
		otherSound = GameResource.ResourceInScenes.resSounds["OtherSound"];
	}
	
	//　计时器
	public JlhsTimerVO ScenesTimer {
		get { return this.scenesTimer;}
		set { this.scenesTimer = value;}
	}
	// 结算框
	public JlhsCheckOutFrame CheckOutFrame {
		get { return this.checkOutFrame;}
		set { this.checkOutFrame = value;}
	}
	// 角色选择
	public JlhsRolesSelectFrame ScenesRolesSelectFrame {
		get { return this.scenesRolesSelectFrame;}
		set { this.scenesRolesSelectFrame = value;}
	}
	// 提示信息
	public JlhsScenesTipVO ScenesTips {
		get { return this.scenesTips;}
		set { this.scenesTips = value;}
	}
	public GameObject BackGround {
		get { return this.backGround; }
		set { this.backGround = value;}
	}
	public GameObject OtherSound {
		get { return this.otherSound; }
	}
	
	public bool IsDisposed {
		get { return this.isDisposed;}
	}
	public void Dispose() {
		Dispose(true);
		GC.SuppressFinalize(this);
	}
	/// <summary>
	/// The children are disposed outside the Diposing check, on the finalizer path too. If the role
	/// selection frame was never set, or InitScenesVO never ran, the first call throws a
	/// NullReferenceException.
	/// </summary>
	protected void Dispose(bool Diposing) {
		if (!isDisposed) {
			if (Diposing) {
				
			}
			{// 清除数据代码块
				scenesRolesSelectFrame.Dispose();
				scenesTimer.Dispose();
				checkOutFrame.Dispose();
				scenesTips.Dispose();
				GameResource = null;
			}
		}
		this.isDisposed = true;
	}
	~JlhsScenesVO() {
		Dispose(false);
	}
}
