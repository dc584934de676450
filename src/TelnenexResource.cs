/// <summary>
/// 所有的资源管理
/// </summary>
public class TelnenexResource 
{    
    public TelnenexResourceInScenes ResourceInScenes;     //场景资源

    public TelnenexResource()
    {        
        ResourceInScenes = new TelnenexResourceInScenes();
        // InitResource can be called again later to re-run Init on the same scene resources
        // object.
        InitResource();
    }

    public void InitResource()
    {
        ResourceInScenes.Init();
    }
}
