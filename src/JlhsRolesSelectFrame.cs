/*
 * Drives a role-picking panel of five heads: the constructor looks up the panel's frame,
 * background and close-button objects by key, wraps the first five entries of the model's role
 * data as head views, and turns the panel's textures on. ShowFrame attaches hover and click
 * handlers to heads not yet taken and detaches them from taken ones. Hovering previews a role on
 * the local player's figure, and the first click sends a choose-role request and locks out further
 * clicks until ReInit. UpdateFrame marks and redraws one head by index, and HideFrame turns the
 * panel and every head off again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class JlhsRolesSelectFrame:IDisposable{
	private JlhsResource GameResource;
	private GameObject outFrame;
	private GameObject roleSelectBG;
	private GameObject roleCloseButton;
	
	private List<TelnenexRoleHeadVO> roleHeads;
	
	private JlhsGameStateManager GameStateManager;
	
	/// <summary>
	/// Scratch slot that only holds the component most recently fetched inside a loop.
	/// </summary>
	private MouseEvent mouseEvent;
	
	/// <summary>
	/// Set by the first click and cleared only by ReInit; while true, hovers and further clicks are
	/// ignored.
	/// </summary>
	private bool isSelectRole;
	
	public JlhsRolesSelectFrame(JlhsGameStateManager GameStateManager,JlhsResource GameResource)
	{
		isDisposed = false;
		isSelectRole = false;
		this.GameResource = GameResource;
		this.GameStateManager = GameStateManager;
		
		this.outFrame = GameResource.ResourceInScenes.resRoleSelects["Role_Select_Out_Frame"];
		this.roleSelectBG = GameResource.ResourceInScenes.resRoleSelects["Role_Select_BG"];
		this.roleCloseButton = GameResource.ResourceInScenes.resRoleSelects["Role_Close"];
		
		this.roleHeads = new List<TelnenexRoleHeadVO>();
		TelnenexRoleHeadVO roleHead = null;
		// Reads indices 0 to 4 of RolesDataInRoleSelectFrame, so that list must hold at least five
		// entries; head i lands at roleHeads[i], which the handlers and UpdateFrame rely on.
		for(int i = 0;i < 5;i++)
		{
			roleHead = new TelnenexRoleHeadVO(GameStateManager.main.GameModel.RoleInfo.RolesDataInRoleSelectFrame[i],GameResource);
			this.roleHeads.Add(roleHead);
		}
		
		this.outFrame.GetComponent<UITexture>().enabled = true;
		this.roleSelectBG.GetComponent<UITexture>().enabled = true;
		this.roleCloseButton.GetComponent<UISprite>().enabled = true;
	}
	
	public void ReInit ()
	{
		// Clears the click lock so a new pick is accepted; the head list and any attached handlers
		// are left as they are.
		this.isDisposed = false;
		this.isSelectRole = false;
	}
	
	public void ShowFrame ()
	{
		foreach(TelnenexRoleHeadVO roleHead in this.roleHeads)
		{
			if(roleHead.IsSelected)
			{
				this.mouseEvent = roleHead.GetMouseEventComponent();
				// Event removal matches delegates by target and method, so this new delegate
				// detaches the one added earlier, and removing one never added does nothing.
				this.mouseEvent.MouseUp -= new MouseEvent.EventHandler(this.OnMouseUpHandler);
				this.mouseEvent.MouseEnter -= new MouseEvent.EventHandler(this.OnMouseEnterHandler);
			}
			else
			{
				this.mouseEvent = roleHead.GetMouseEventComponent();
				this.mouseEvent.MouseUp += new MouseEvent.EventHandler(this.OnMouseUpHandler);
				this.mouseEvent.MouseEnter += new MouseEvent.EventHandler(this.OnMouseEnterHandler);
			}
		}
	}
	
	private void AddHeadPlanesMouseEvent ()
	{
		foreach(TelnenexRoleHeadVO roleHead in this.roleHeads)
		{
			if(!roleHead.IsSelected)
			{
				this.mouseEvent = roleHead.GetMouseEventComponent();
				this.mouseEvent.MouseUp += new MouseEvent.EventHandler(this.OnMouseUpHandler);
				this.mouseEvent.MouseEnter += new MouseEvent.EventHandler(this.OnMouseEnterHandler);
			}
		}
	}
	
	public void RemoveMouseEvent ()
	{
		foreach(TelnenexRoleHeadVO roleHead in this.roleHeads)
		{
			this.mouseEvent = roleHead.GetMouseEventComponent();
			this.mouseEvent.MouseUp -= new MouseEvent.EventHandler(this.OnMouseUpHandler);
			this.mouseEvent.MouseEnter -= new MouseEvent.EventHandler(this.OnMouseEnterHandler);
		}
	}
	
	private void OnMouseEnterHandler (GameObject gameObject)
	{
		Debug.Log("OnMouseEnter");
		if(!this.isSelectRole)
		{		
			int i = -1;
			int myDeskIndex = (int)GlobalClass.CurrentPlayer.DeskIndex;
			int myDeskDirection = (int)GlobalClass.CurrentPlayer.DeskDirection;
			// The head index is the last character of the hovered object's name: a name ending in
			// 3 gives i = 3 and previews role 3; a name not ending in a digit skips the preview,
			// and a digit above 4 indexes past the five heads and throws.
			if(Int32.TryParse(gameObject.name.Substring(gameObject.name.Length - 1,1),out i))
			{
				if(roleHeads[i].IsSelected)
				{
					return;
				}
				// RolesVO is indexed by the local player's desk direction, so only this player's
				// own figure changes.
				GameStateManager.main.GameView.RolesVO.RolesVO[myDeskDirection].ChangeBodyImage(i);
			}
		}
	}
	
	private void OnMouseUpHandler (GameObject gameObject)
	{
		Debug.Log("5%%%%%%%%%%%%%%%");
		if(this.isSelectRole)
		{
			return;
		}
		int i = -1;
		// The lock is set before parsing, so even a click whose name yields no index blocks later
		// clicks until ReInit.
		this.isSelectRole = true;
		if(Int32.TryParse(gameObject.name.Substring(gameObject.name.Length - 1,1),out i))
		{
			GameStateManager.main.OnRequestChooseRole(i); 
		}
	}
	
	private void OnMouseExitHandler (GameObject gameObject)
	{
	}
	
	public void UpdateFrame (int roleId,bool isSelected)
	{
		Debug.Log("UpdateFrame ---------");
		// roleId is used directly as a list index, so it must be 0 to 4; the flag is stored so a
		// later ShowFrame treats this head as taken.
		this.roleHeads[roleId].IsSelected = isSelected;
		this.roleHeads[roleId].UpdateHeadPlaneTexture(isSelected);

	} 
	
	public void HideFrame() 
	{
		this.outFrame.GetComponent<UITexture>().enabled =  false;
        this.roleSelectBG.GetComponent<UITexture>().enabled = false;
		this.roleCloseButton.GetComponent<UISprite>().enabled = false;
		foreach(TelnenexRoleHeadVO rHead in this.roleHeads)
		{
			rHead.HideHeadPlane();
			rHead.HideSelectedTip();
		}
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
	
	/// <summary>
	/// The parameter is ignored, so the finalizer does the same as Dispose(): it drops the held
	/// references and marks the object disposed, and a repeat call changes nothing further.
	/// </summary>
	protected void Dispose(bool Diposing)
	{
		if(!this.isDisposed)
		{
			GameResource = null;
			this.outFrame = null;
			this.roleSelectBG = null;
			this.roleCloseButton = null;
			GameStateManager = null;
		}
		this.isDisposed = true;
	}
	
	~JlhsRolesSelectFrame()
	{
		Dispose(false);
	}
}
