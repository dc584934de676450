/*
 * Holds the game's role list view and scene view, created from the owning TelnenexMain. Init reads
 * main.GameModel and main.GameResource, so both must exist before it is called. Dispose disposes
 * whichever views were created and drops the reference to main.
 */
using System;




public class TelnenexView:IDisposable{
	private TelnenexMain main;
	public TelnenexRoleListVO RolesVO;
	public TelnenexScenesVO ScenesVO;
	
	
	public TelnenexView(TelnenexMain main)
	{
		this.main=main;
		this.isDisposed = false;
	}
	
	public void Init()
	{
		RolesVO = new TelnenexRoleListVO(this.main.GameModel, this.main.GameResource);
		ScenesVO = new TelnenexScenesVO(this.main.GameResource);
		this.ScenesVO.InitScenesVO();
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
			if(this.RolesVO != null) this.RolesVO.Dispose();
			if(this.ScenesVO != null) this.ScenesVO.Dispose();
		}
		this.isDisposed = true;
	}
	
	~TelnenexView()
	{
		Dispose(false);
	}
}
