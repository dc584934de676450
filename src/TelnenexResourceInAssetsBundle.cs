/*
 * Loads five asset bundles one after another from the local disk inside a Unity coroutine,
 * wrapping each in a ResIndexers held in a static field shared by every instance. A counter tracks
 * finished steps so LoadingProgress can report how far loading has got. When the last bundle is
 * in, GlobalClass.LoadYanBianHongShiRes is set, which other code can read to know the resources
 * are ready. Dispose clears the same static fields.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 资源管理
/// </summary>
public class TelnenexResourceInAssetsBundle : IResLoader
{
    private float AllResourcesDone;                   //加载资源（进度）
    private WWW data;                                    //WWW加载资源操作句柄

    //声明公用的资源字典
    public static ResIndexers Prefabs;
    public static ResIndexers Images;
    public static ResIndexers Guiskins;
    public static ResIndexers Sounds;
    public static ResIndexers Spare1;

    private string ResourcesPath
    {
        get
        {
            // Bundles are read from the local disk, from an AssetsBundle/TELNENEX folder beside the
            // data folder.
            return "file://" + Application.dataPath + "/../AssetsBundle/TELNENEX/";
        }
    }

    public TelnenexResourceInAssetsBundle()
    {

    }
    /// <summary>
    /// Must be run as a coroutine; each bundle waits on its WWW, yielding the progress value every
    /// frame until isDone.
    /// </summary>
    public IEnumerator Load()
    {
        #region 加载公用资源Sounds
        data = new WWW(ResourcesPath + "Sounds.u3d");
        while (!data.isDone)
        {
            yield return data.progress;
        }
        Sounds = new ResIndexers(data.assetBundle);
        AllResourcesDone++;
        #endregion

        #region 加载公用资源Prefabs
        data = new WWW(ResourcesPath + "Prefabs.u3d");
        while (!data.isDone)
        {
            yield return data.progress;
        }
        Prefabs = new ResIndexers(data.assetBundle);
        AllResourcesDone++;
        #endregion

        #region 加载公用资源Images
        data = new WWW(ResourcesPath + "Images.u3d");
        while (!data.isDone)
        {
            yield return data.progress;
        }
        Images = new ResIndexers(data.assetBundle);
        AllResourcesDone++;
        #endregion

        // These bare increments, with the one after Guiskins, bring the counter to nine by the
        // end, matching the divisor in LoadingProgress.
        AllResourcesDone++;
        AllResourcesDone++;
        AllResourcesDone++;

        #region 加载公用资源Guiskins
        data = new WWW(ResourcesPath + "GUIskin.u3d");
        while (!data.isDone)
        {
            yield return data.progress;
        }
        Guiskins = new ResIndexers(data.assetBundle);
        AllResourcesDone++;
        #endregion

        AllResourcesDone++;

        #region 加载公用资源Spare1
        data = new WWW(ResourcesPath + "Spare1.u3d");
        while (!data.isDone)
        {
            yield return data.progress;
        }
        Spare1 = new ResIndexers(data.assetBundle);
        AllResourcesDone++;
        #endregion

        // Set only after all five bundles have been wrapped.
        GlobalClass.LoadYanBianHongShiRes = true;
        data = null;        
    }

    /// <summary>
    /// 加载完成度 
    /// </summary>
    public float LoadingProgress
    {
        // Five loads plus four bare increments make nine steps; e.g. after Sounds and Prefabs the
        // value is 2/9, about 0.22. The counter is never reset, so running Load twice on one
        // instance goes past 1.
        get { return this.AllResourcesDone / 9; }
    }

    public void Dispose()
    {        
        // The fields are static, so clearing them here empties them for every instance.
        Prefabs = null;
        Images = null;
        Guiskins = null;
        Sounds = null;
        Spare1 = null;
    }
}
