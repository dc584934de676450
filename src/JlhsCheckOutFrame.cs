/*
 * Shows the end-of-game settlement panel for four seats. InitCheckOutFrameVO must run first: it
 * looks the panel parts up by name and fills five per-seat lists, hidden, in seat order. Then
 * InitCheckOutFrameValue writes each player's exp, level icon, money, name and sex icon, and picks
 * the background from the number of winners. winnerCount builds up over calls until InitGameData
 * resets it. Display and Hide only toggle visibility.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class JlhsCheckOutFrame : IDisposable {
	private JlhsResource GameResource = null;
	
	private GameObject checkOutFrameVO = null;
	private GameObject backGrandVO = null;
	private List<GameObject> expVOList = null;
	private List<GameObject> levelVOList = null;
	private List<GameObject> moneyVOList = null;
	private List<GameObject> playerNameVOList = null;
	private List<GameObject> sexVOList = null;
	private int winnerCount = 0; // 赢了的数量
	private int myGameResult = 0; // 当前玩家的游戏积分
	
	private GameObject tiePrefabs = null;
	
	private bool isDisposed = false;
	
	public JlhsCheckOutFrame(JlhsResource GameResource) {
		this.winnerCount = 0;
		this.GameResource = GameResource;
		this.isDisposed = false;
		this.checkOutFrameVO = null;
		this.backGrandVO = null;
		this.expVOList = new List<GameObject>();
		this.levelVOList = new List<GameObject>();
		this.moneyVOList = new List<GameObject>();
		this.playerNameVOList = new List<GameObject>();
		this.sexVOList = new List<GameObject>();
		this.tiePrefabs = null;
	}
	
	public int MyGameResult {
		get { return this.myGameResult;}
		set { this.myGameResult = value;}
	}
	
	public void InitCheckOutFrameVO() {
		checkOutFrameVO = GameResource.ResourceInScenes.resCheckOutFrame["UI_Gameclearingbox"];
		checkOutFrameVO.active = false;
		backGrandVO = GameResource.ResourceInScenes.resCheckOutFrame["Gameclearingbox_bg"];
		backGrandVO.active = false;
		
		tiePrefabs = GameResource.ResourceInScenes.resTimeCountGroup["tie"];
		tiePrefabs.SetActiveRecursively(false);
		
		GameObject csResource;
		// Index i is the same seat in all five lists. A second call appends another four to each
		// list, while the other methods read only the first four.
		for (int i = 0; i < 4; i++) {
			csResource = GameResource.ResourceInScenes.resCheckOutFrame[string.Format("exp_{0}", i)];
			csResource.active = false;
			expVOList.Add(csResource);
			csResource = GameResource.ResourceInScenes.resCheckOutFrame[string.Format("level_{0}", i)];
			csResource.active = false;
			levelVOList.Add(csResource);
			csResource = GameResource.ResourceInScenes.resCheckOutFrame[string.Format("money_{0}", i)];
			csResource.active = false;
			moneyVOList.Add(csResource);
			csResource = GameResource.ResourceInScenes.resCheckOutFrame[string.Format("playername_{0}", i)];
			csResource.active = false;
			playerNameVOList.Add(csResource);
			csResource = GameResource.ResourceInScenes.resCheckOutFrame[string.Format("sex_{0}", i)];
			csResource.active = false;
			sexVOList.Add(csResource);
		}
		csResource = null;
	}
	
	/// <summary>
	/// checkOutDataList needs at least four entries or the indexer throws. Money 0 counts as
	/// non-negative and gets the blue colour. winnerCount is not reset here: two "W" results give
	/// "gameclearingbox_02", and a second call without InitGameData would reach 4.
	/// </summary>
	public void InitCheckOutFrameValue(List<JlhsCheckOutData> checkOutDataList) {
		for (int i = 0; i < 4; i++) {
			expVOList[i].GetComponent<TextMesh>().text = checkOutDataList[i].Exp.ToString();
			levelVOList[i].GetComponent<MeshRenderer>().material.mainTexture = AssetsLoader.CoomonRes.images[string.Format("level{0}", checkOutDataList[i].Level)] as Texture;
			moneyVOList[i].GetComponent<TextMesh>().text = checkOutDataList[i].Money.ToString();
			if (0 <= checkOutDataList[i].Money) {
				moneyVOList[i].GetComponent<Renderer>().material.color = new Color(7.0f/255.0f, 75.0f/255.0f, 186.0f/255.0f);
			}else {
				moneyVOList[i].GetComponent<Renderer>().material.color = new Color(175.0f/255.0f, 9.0f/255.0f, 9.0f/255.0f);
			}
			playerNameVOList[i].GetComponent<TextMesh>().text = checkOutDataList[i].PlayerName;
			// 获取当前玩家的游戏积分
			if (checkOutDataList[i].PlayerName == GlobalClass.CurrentPlayer.NickName) {
				myGameResult = checkOutDataList[i].Money;
			}
			sexVOList[i].GetComponent<MeshRenderer>().material.mainTexture = (true == checkOutDataList[i].Sex) ? TelnenexResourceInAssetsBundle.Images["sex_boy"] as Texture
																												: TelnenexResourceInAssetsBundle.Images["sex_girl"] as Texture;
			//赢了的次数++
			if (checkOutDataList[i].GameResult == "W") {
				winnerCount++;
			}
		}
		//设置图片
		backGrandVO.GetComponent<MeshRenderer>().material.mainTexture = TelnenexResourceInAssetsBundle.Images[string.Format("gameclearingbox_0{0}", winnerCount)] as Texture;
	}
	
	public void InitGameData() {
		this.winnerCount = 0;
	}
	
	/// <summary>
	/// The "tie" object fetched here is the same scene object that JlhsScenesTipVO shows and hides,
	/// so either class can change its visibility.
	/// </summary>
	public void PlayTiePrefabs() {
		tiePrefabs.SetActiveRecursively(true);
		tiePrefabs.GetComponent<Animation>().Play("tie_animation");
	}
	
	public void HideTiePrefabs() {
		tiePrefabs.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// The list argument is not read; values come from InitCheckOutFrameValue.
	/// </summary>
	public void Display(List<JlhsCheckOutData> checkOutDataList) {
		checkOutFrameVO.active = true;
		backGrandVO.active = true;
	
		for (int i = 0; i < 4; i++) {
			expVOList[i].active = true;
			levelVOList[i].active = true;
			moneyVOList[i].active = true;
			playerNameVOList[i].active = true;
			sexVOList[i].active = true;
		}
	}
	
	public void Hide() {
		checkOutFrameVO.active = false;
		backGrandVO.active = false;
		
		for (int i = 0; i < 4; i++) {
			expVOList[i].active = false;
			levelVOList[i].active = false;
			moneyVOList[i].active = false;
			playerNameVOList[i].active = false;
			sexVOList[i].active = false;
		}
	}
	
	public bool IsDisposed {
		get { return this.isDisposed;}
	}
	public void Dispose() {
		Dispose(true);
		GC.SuppressFinalize(this);
	}
	/// <summary>
	/// Only references are dropped and no GameObject is destroyed. This runs on the finalizer path
	/// too. Any later Display, Hide or value call throws.
	/// </summary>
	protected void Dispose(bool Diposing) {
		if (!isDisposed) {
			if (Diposing) {
				
			}
			{// 清除数据代码块
				checkOutFrameVO = null;
				backGrandVO = null;
				expVOList.Clear();
				expVOList = null;
				levelVOList.Clear();
				levelVOList = null;
				moneyVOList.Clear();
				moneyVOList = null;
				playerNameVOList.Clear();
				playerNameVOList = null;
				sexVOList.Clear();
				sexVOList = null;
				GameResource = null;
			}
		}
		this.isDisposed = true;
	}
	~JlhsCheckOutFrame() {
		Dispose(false);
	}
}
