/*
 * Builds the game's configuration data and role list together and ties their cleanup to a single
 * Dispose call.
 */
using System;

/// <summary>
/// YBHS游戏的数据模型：数据存储和管理YBHS游戏数据
/// </summary>
public class TelnenexGameModel : IDisposable
{
    /// <summary>
    /// 角色信息
    /// </summary>
    public TelnenexRoleModelList RoleInfo;
    /// <summary>
    /// 游戏配置数据
    /// </summary>
    public TelnenexGameConfigData GaneCinfigData;

    
    private bool isDisposed; //是否已经释放

    public TelnenexGameModel()
    {
        isDisposed = false;         //首先设置为未销毁

        // Creating the config data loads the level table from GlobalClass.GameLevelConfig at once.
        GaneCinfigData = new TelnenexGameConfigData();        
        RoleInfo = new TelnenexRoleModelList();
        // The role list is initialised right after it is created, so a new model is ready to use.
        RoleInfo.Init();
    }

    public bool IsDisposed
    {
        get { return isDisposed; }
    }

    public void Dispose()
    {
        //必须为true
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected void Dispose(bool Diposing)
    {
        if (!isDisposed)
        {
            if (Diposing)
            {
                //清理托管资源
                
            }
            // RoleInfo is disposed whether or not Diposing is true, but only the first time, since
            // isDisposed guards the block.
            RoleInfo.Dispose();
        }
        //让类型知道自己已经被被释放
        isDisposed = true;
    }     
}
