/*
 * Drives one seat's avatar sprite in the player UI. The constructor finds the avatar object by the
 * seat's direction number, and later calls turn its UISprite on or off and set its sprite name.
 * ChangeBody hides the sprite while naming it after the seat's role. A later
 * UpdateBodyPlaneTexture call makes it visible again. Clear restores the placeholder and drops the
 * references, and Dispose releases everything and sets IsDisposed.
 */
using System;

using UnityEngine;

public class TelnenexRoleBodyVO : IDisposable {
	
	private TelnenexResource 					GameResource;
	
	private TelnenexRoleModelInScenes 			roleModelInScenes;
	//0 is down-left, 1 is up-left, 2 is up-right, 3 is down-right , 4 is down-center
	
	
	private GameObject						bodyPlane;
	
	private Texture2D						bodySitDown;
	private Texture2D						bodyPlaying;
	private Texture2D						bodyWaitting;
	private Texture2D						bodyHappiness;
	private Texture2D						bodySad;
	
	
	
	public TelnenexRoleBodyVO (TelnenexRoleModelInScenes roleModelInScenes, TelnenexResource GameResource){
		
		
		isDisposed = false;
		this.GameResource = GameResource;
		
		this.roleModelInScenes = roleModelInScenes;
		
		string bodyPrefix = GetDirection((TelnenexRoleSeatIDEnum)roleModelInScenes.SeatDirection);
		// The key is "Avatar_" plus the seat direction as an integer, e.g. seat 2 reads
		// resPlayerUIs["Avatar_2"].
		bodyPlane = GameResource.ResourceInScenes.resPlayerUIs[string.Format("Avatar_{0}",(int)roleModelInScenes.SeatDirection)];
		
		Debug.Log("~~~" + bodyPlane.name );
	}
	/// <summary>
	/// Every listed state enables the sprite except SelectRole, which enables it only when this
	/// seat's direction equals the current player's desk direction. NoState also resets the name to
	/// the placeholder "avatar_0". Unlisted states leave the sprite unchanged.
	/// </summary>
	public void UpdateBodyPlaneTexture(TelnenexRoleStateEnum state){
		
		switch(state){
		case TelnenexRoleStateEnum.NoState:
			
				bodyPlane.GetComponent<UISprite>().enabled = true;
				bodyPlane.GetComponent<UISprite>().spriteName = "avatar_0";
			break;
		case TelnenexRoleStateEnum.SelectRole:
			if(roleModelInScenes.SeatDirection == GlobalClass.CurrentPlayer.DeskDirection){
				bodyPlane.GetComponent<UISprite>().enabled = true;
			}
			break;
		case TelnenexRoleStateEnum.SitDown:
			bodyPlane.GetComponent<UISprite>().enabled = true;
			break;
		case TelnenexRoleStateEnum.Playing:
			bodyPlane.GetComponent<UISprite>().enabled = true;
			break;
		case TelnenexRoleStateEnum.Waitting:
			bodyPlane.GetComponent<UISprite>().enabled = true;
			break;
		case TelnenexRoleStateEnum.Happiness:
			bodyPlane.GetComponent<UISprite>().enabled = true;
			break;
		case TelnenexRoleStateEnum.Sad:
			bodyPlane.GetComponent<UISprite>().enabled = true;
			break;
		}
		
	}
	/// <summary>
	/// Role ids start at 0 while "avatar_0" is the placeholder, so role 0 maps to "avatar_1". The
	/// sprite stays hidden until UpdateBodyPlaneTexture enables it.
	/// </summary>
	public void ChangeBody(){
		bodyPlane.GetComponent<UISprite>().enabled = false;
		bodyPlane.GetComponent<UISprite>().spriteName = "avatar_" + (roleModelInScenes.RoleId + 1).ToString();
	}
	
	/// <summary>
	/// Same +1 mapping as ChangeBody but visibility is left as it is, e.g. roleId 4 shows
	/// "avatar_5".
	/// </summary>
	public void ChangeBodyImage(int roleId){
		bodyPlane.GetComponent<UISprite>().spriteName = "avatar_" + (roleId + 1).ToString();
	}
	
	/// <summary>
	/// The placeholder is shown before the reference is dropped, so any later call that uses
	/// bodyPlane needs a new instance.
	/// </summary>
	public void Clear(){
		bodyPlane.GetComponent<UISprite>().enabled = true;
		bodyPlane.GetComponent<UISprite>().spriteName = "avatar_0";
		if(bodyPlane != null){
			bodyPlane = null;
			
			bodySitDown = null;
			bodyPlaying = null;
			bodyWaitting = null;
			bodyHappiness = null;
			bodySad = null;
		}
		
	}
	
		
	/// <summary>
	/// Seat LeftDown or value 0 gives "back"; every other seat gives "facade".
	/// </summary>
	private string GetDirection(TelnenexRoleSeatIDEnum seat){
		string direction = string.Empty;
		if(seat == TelnenexRoleSeatIDEnum.LeftDown || (int)seat == 0){
			direction = "back";
		}else{
			direction = "facade";
		}
		return direction;
	}
	#region IDisposable implementation
	private bool                                                isDisposed;
	public bool IsDisposed
	{
		get
		{
			return this.isDisposed;
		}
	}
	public void Dispose()
	{
		this.Dispose(true);
		GC.SuppressFinalize(this);
	}
	/// <summary>
	/// The clearing runs once; later calls, including the finalizer's, only set the flag again. The
	/// argument is not read.
	/// </summary>
	protected void Dispose(bool Diposing)
	{
		if (this.isDisposed == false)
		{
			this.bodyPlane = null;
			
			this.bodySitDown = null;
			this.bodyPlaying = null;
			this.bodyWaitting = null;
			this.bodyHappiness = null;
			this.bodySad = null;
			
			this.roleModelInScenes = null;
			this.GameResource = null;
		}
		this.isDisposed = true;
	}
	~TelnenexRoleBodyVO()
	{
		this.Dispose(false);
	}
	#endregion
}
