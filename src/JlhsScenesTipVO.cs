/*
 * Shows and hides two result banners, surrender and tie, each made of five scene objects looked up
 * by name. InitSurrender and InitTie must run before the play and hide methods do anything,
 * because those methods return early while the main object is still null. Each Init also hides its
 * banner at once.
 */
using UnityEngine;
using System;

public class JlhsScenesTipVO : IDisposable {
	private JlhsResource GameResource = null;
	private GameObject surrender = null; // 投降
	private GameObject surrender_left = null;
	private GameObject surrender_right = null;
	private GameObject surrender_light = null;
	private GameObject surrender_tex = null;
	private GameObject tie = null; // 结束的平局
	private GameObject tie_left = null;
	private GameObject tie_right = null;
	private GameObject tie_light = null;
	private GameObject tie_tex = null;
	private bool isDisposed = false;

	public JlhsScenesTipVO(JlhsResource GameResource) {
		this.isDisposed = false;
		this.GameResource = GameResource;
	}

	public void InitSurrender() {
		surrender = GameResource.ResourceInScenes.resTimeCountGroup["Surrender"];
		surrender_left = GameResource.ResourceInScenes.resTimeCountGroup["surrender_left"];
		surrender_right = GameResource.ResourceInScenes.resTimeCountGroup["surrender_right"];
		surrender_light = GameResource.ResourceInScenes.resTimeCountGroup["surrender_light"];
		surrender_tex = GameResource.ResourceInScenes.resTimeCountGroup["surrender_tex"];
		HideSurrenderPrefabs();
	}
	
	public void InitTie() {
		tie = GameResource.ResourceInScenes.resTimeCountGroup["tie"];
		tie_left = GameResource.ResourceInScenes.resTimeCountGroup["tie_left"];
		tie_right = GameResource.ResourceInScenes.resTimeCountGroup["tie_right"];
		tie_light = GameResource.ResourceInScenes.resTimeCountGroup["tie_light"];
		tie_tex = GameResource.ResourceInScenes.resTimeCountGroup["tie_tex"];
		HideTiePrefabs();
	}
	
	public void playSurrenderPrefabs() {
		// Only the main object is checked; the four parts are assumed to have been found along
		// with it.
		if (surrender == null) {
			return;
		}
		surrender.active = true;
		surrender_left.active = true;
		surrender_right.active = true;
		surrender_light.active = true;
		surrender_tex.active = true;
		// Surrender plays a named clip on its root object, while the tie banner plays the default
		// clip of its text object.
		surrender.GetComponent<Animation>().Play("surrender_animation");
	}
	
	public void HideSurrenderPrefabs() {
		if (surrender == null) {
			return;
		}
		surrender.active = false;
		surrender_left.active = false;
		surrender_right.active = false;
		surrender_light.active = false;
		surrender_tex.active = false;
	}
	
	public void playTiePrefabs() {
		if (tie == null) {
			return;
		}
		tie.active = true;
		tie_left.active = true;
		tie_right.active = true;
		tie_light.active = true;
		tie_tex.active = true;
		tie_tex.GetComponent<Animation>().Play();
	}
	
	public void HideTiePrefabs() {
		if (tie == null) {
			return;
		}
		tie.active = false;
		tie_left.active = false;
		tie_right.active = false;
		tie_light.active = false;
		tie_tex.active = false;
	}

	public bool IsDisposed {
		get { return this.isDisposed;}
	}
	public void Dispose() {
		Dispose(true);
		GC.SuppressFinalize(this);
	}
	/// <summary>
	/// Only references are dropped; the scene objects stay as they are, so a banner left showing
	/// remains visible.
	/// </summary>
	protected void Dispose(bool Diposing) {
		if (!isDisposed) {
			if (Diposing) {
				
			}
			{// 清除数据代码块
				surrender = null; // 投降
				surrender_left = null;
				surrender_right = null;
				surrender_light = null;
				surrender_tex = null;
				tie = null; // 结束的平局
				tie_left = null;
				tie_right = null;
				tie_light = null;
				tie_tex = null;
				GameResource = null;
			}
		}
		this.isDisposed = true;
	}
	~JlhsScenesTipVO() {
		Dispose(false);
	}
}
