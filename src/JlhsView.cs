/*
 * Owns the table's role and scene views, which Init builds from the main object's model and
 * resources; every other member uses them, so Init must run first. A background double-click calls
 * MoveAllCardsDown on the local player's role view, and Dispose releases both views once.
 */
using System;
using UnityEngine;




public class JlhsView:IDisposable{
	private JlhsMain main;
	public JlhsRoleListVO RolesVO;
	public JlhsScenesVO ScenesVO;
	
	
	public JlhsView(JlhsMain main)
	{
		this.main=main;
		this.isDisposed = false;
	}
	
	public void Init()
	{
		RolesVO = new JlhsRoleListVO(this.main.GameModel, this.main.GameResource);
		ScenesVO = new JlhsScenesVO(this.main.GameResource);
		this.ScenesVO.InitScenesVO();
		// The check-out frame, surrender and tie screens, hidden until they are played.
		this.ScenesVO.CheckOutFrame.InitCheckOutFrameVO();
		this.ScenesVO.ScenesTips.InitSurrender();
		this.ScenesVO.ScenesTips.InitTie();
	}
	
	/// <summary>
	/// 双击背景放下所有抬起的牌
	/// </summary>
	public void AddMouseDoubleClickEvent()
	{
		MouseDoubleClickEvent doubleClick = ScenesVO.BackGround.GetComponent<MouseDoubleClickEvent>();
		if (doubleClick == null)
		{
			doubleClick = ScenesVO.BackGround.AddComponent<MouseDoubleClickEvent>();
		}
		// Detaching first keeps a single subscription from this view even when the method is
		// called repeatedly.
		doubleClick.MouseDoubleClick -= OnMouseDoubleClick;
		doubleClick.MouseDoubleClick += OnMouseDoubleClick;
	}

	public void RemoveMouseDoubleClickEvent()
	{
		MouseDoubleClickEvent doubleClick = ScenesVO.BackGround.GetComponent<MouseDoubleClickEvent>();
		if (doubleClick != null)
		{
			doubleClick.MouseDoubleClick -= OnMouseDoubleClick;
		}
	}

	private void OnMouseDoubleClick(GameObject sender)
	{
		// Picks the role view by the local player's desk direction.
		RolesVO.RolesVO[(int)GlobalClass.CurrentPlayer.DeskDirection].MoveAllCardsDown();
	}
	
	private bool isDisposed;
	public bool IsDisposed
	{
		get{return this.isDisposed;}
	}
	
	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
	
	protected void Dispose(bool Diposing)
	{
		if(!this.isDisposed)
		{
			main=null;
			// Null checks cover a view disposed before Init ran.
			if(this.RolesVO != null) this.RolesVO.Dispose();
			if(this.ScenesVO != null) this.ScenesVO.Dispose();
		}
		this.isDisposed = true;
	}
	
	~JlhsView()
	{
		Dispose(false);
	}
}
