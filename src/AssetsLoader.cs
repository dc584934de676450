/*
 * Seven loaders, one per game area, each read a fixed list of AssetBundle files from a folder
 * under AssetsBundle, one level above the application's data folder. Each wraps every bundle in a
 * ResIndexers held in a static field, so any code can reach the assets through the loader's class
 * name. Load is a coroutine that requests one file at a time with WWW and yields that file's
 * progress until it is done. It then stores the bundle and adds one to a counter that
 * LoadingProgress divides by a fixed total. After the last file, Load raises that area's flag on
 * GlobalClass so other code can tell the fields are filled. Dispose sets static references back to
 * null.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 游戏资源加载类
/// </summary>
public class AssetsLoader
{
    #region 1.通用资源
    /// <summary>
    /// Loader for the HuaTu folder: five bundles (sound, prefab, Images, animations, materials),
    /// read in that order. Each lands in the static field of the same role, so callers can use
    /// AssetsLoader.HTRes.images and the rest once GlobalClass.LoadYanBianHuaTuRes is true; before
    /// that the fields are null.
    /// </summary>
    public class HTRes : IResLoader
    {
        /// <summary>
        /// 公共声音资源接口 
        /// </summary>
        public static ResIndexers sound;

        /// <summary>
        /// 公共预制好游戏对象资源接口 
        /// </summary>
        public static ResIndexers prefab;

        /// <summary>
        /// 公共材质资源接口 
        /// </summary>
        public static ResIndexers materials;

        /// <summary>
        /// 公共图片资源接口 
        /// </summary>
        public static ResIndexers images;

        /// <summary>
        /// 公共动画资源接口 
        /// </summary>
        public static ResIndexers animations;

        //*****************************************************************

        /// <summary>
        /// 加载进度标识
        /// </summary>
        private float AllResourcesDone = 0;

        private string ResourcesPath
        {
            get
            {
                //增量式更新
                return  "file://" + Application.dataPath + "/../"+ "AssetsBundle/" + "HuaTu/";
            }
        }

        //宿主对象数据
        private WWW data;

        /// <summary>
        /// Empty constructor; AllResourcesDone comes from its field initializer, so each new
        /// instance starts counting at 0.
        /// </summary>
        public HTRes()
        {
        }

        /// <summary>
        /// The caller must keep stepping this coroutine (for example with StartCoroutine) until it
        /// ends, or later bundles are never requested. The one data field is reused for every
        /// request, so the downloads run strictly one after another in the order written.
        /// </summary>
        public IEnumerator Load()
        {
            //1)加载公共声音资源接口
            data = new WWW(ResourcesPath + "sound.u3d");
            // Polls until this file finishes. Each yield hands back the progress of the current
            // file only (0 to 1), not of the whole set; under StartCoroutine a yielded float just
            // waits one frame.
            while (!data.isDone)
            {
                yield return data.progress;
            }
            // The bundle is read only after isDone, once the download has ended; the counter then
            // moves from 0 to 1 of 5.
            HTRes.sound = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;

            //2)加载公共 预制好游戏对象资源接口
            data = new WWW(ResourcesPath + "prefab.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            HTRes.prefab = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;


            //3)加载公共 图片资源接口
            data = new WWW(ResourcesPath + "Images.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            HTRes.images = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;

            //4)加载公共动画资源接口
            data = new WWW(ResourcesPath + "animations.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            HTRes.animations = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;


            //5)加载公共材质资源接口
            data = new WWW(ResourcesPath + "materials.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            HTRes.materials = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;

            // Raised only after the fifth bundle is wrapped, so code that polls this flag finds
            // all five static fields assigned.
            GlobalClass.LoadYanBianHuaTuRes = true;
            // Drops the last WWW reference; nothing more is read from it after this point.
            data = null;
        }

        /// <summary>
        /// Sets the WWW handle and the sound, prefab, materials and animations fields to null. Code
        /// reading those fields afterwards gets null until Load runs again.
        /// </summary>
        public void Dispose()
        {
            data = null;
            HTRes.sound = null;
            HTRes.prefab=null;

            HTRes.materials=null;

            HTRes.animations=null;

        }

        public float LoadingProgress
        {
            get
            {
                // After three finished bundles this gives 3 / 5 = 0.6, and it reaches 1.0 only
                // when all five are in. The counter only ever goes up.
                return (this.AllResourcesDone / (float)5);
            }
        }
    }

    #endregion

    #region 2.麻将资源
    /// <summary>
    /// 麻将游戏资源接口 
    /// </summary>
    public class MJokerRes : IResLoader
    {
        /// <summary>
        /// 声音接口
        /// </summary>
        public static ResIndexers Sounds;

        /// <summary>
        /// 预制的游戏对象接口
        /// </summary>
        public static ResIndexers Prefabs;

        /// <summary>
        /// 图片精灵接口
        /// </summary>
        public static ResIndexers Images;

        /// <summary>
        /// 材质接口
        /// </summary>
        public static ResIndexers Materials;

        /// <summary>
        /// 动画资源接口
        /// </summary>
        public static ResIndexers Animations;

        /// <summary>
        /// Filled from guiskin.u3d as the sixth download of Load and stays null until that step
        /// completes.
        /// </summary>
        public static ResIndexers GUIskin;

        //*****************************************************************

        /// <summary>
        /// 加载进度标识
        /// </summary>
        private float AllResourcesDone = 0;

        /// <summary>
        /// Same URL scheme as the other loaders, pointing at the MJoker folder.
        /// </summary>
        private string ResourcesPath
        {
            get
            {
                //增量式更新
                return "file://" + Application.dataPath + "/../" + "AssetsBundle/" + "MJoker/";
            }
        }

        //宿主对象数据
        private WWW data;

        /// <summary>
        /// Reads six bundles in fixed order: Sounds, Prefabs, Materials, Images, Animations, then
        /// guiskin. The counter is raised eight times in all, matching the divisor 8 in
        /// LoadingProgress.
        /// </summary>
        public IEnumerator Load()
        {
            //1)加载公共声音资源接口
            data = new WWW(ResourcesPath + "Sounds.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            MJokerRes.Sounds = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;


            //2)加载公共 预制好游戏对象资源接口
            data = new WWW(ResourcesPath + "Prefabs.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            MJokerRes.Prefabs = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;


            //3)加载公共 材质资源接口
            data = new WWW(ResourcesPath + "Materials.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            MJokerRes.Materials = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;


            //4)加载公共 图片资源接口
            data = new WWW(ResourcesPath + "Images.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            MJokerRes.Images = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;


            //5)加载动画资源接口
            data = new WWW(ResourcesPath + "Animations.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            MJokerRes.Animations = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;

            // A step with no download behind it. Together with the one after guiskin, it pads six
            // loads up to eight counts so progress ends at exactly 1.0.
            this.AllResourcesDone++;

            data = new WWW(ResourcesPath + "guiskin.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            GUIskin = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;


            // Second padding step: 5 loads + 1 + guiskin + 1 = 8.
            this.AllResourcesDone++;
            // Raised only after guiskin is wrapped, so all six static fields are set when this
            // reads true.
            GlobalClass.LoadMJokerRes = true;
            data = null;
        }

        public float LoadingProgress
        {
            get
            {
                // Example: after Sounds, Prefabs and Materials the count is 3, giving 0.375; right
                // after Animations and the first padding step it is 6, giving 0.75.
                return (this.AllResourcesDone / (float)8);
            }
        }

        /// <summary>
        /// Sets the five content fields, Sounds through Animations, to null; callers reading them
        /// afterwards must handle null.
        /// </summary>
        public void Dispose()
        {
            //1)卸载公共声音资源接口  
            MJokerRes.Sounds = null;

            //2)卸载公共预制好游戏对象资源接口 
            MJokerRes.Prefabs = null;

            //3)卸载公共图片资源接口 
            MJokerRes.Images = null;

            //4)卸载公共材质资源接口 
            MJokerRes.Materials = null;

            //5)卸载公共动画
            MJokerRes.Animations = null;
        }
    }
    #endregion

    #region 3.港币庄资源
    /// <summary>
    /// 港币庄资源接口 
    /// </summary>
    public class GanbieZhuRes : IResLoader
    {
        /// <summary>
        /// 声音接口
        /// </summary>
        public static ResIndexers Sounds;

        /// <summary>
        /// 预制游戏对象接口
        /// </summary>
        public static ResIndexers Prefabs;

        /// <summary>
        /// 图片精灵接口
        /// </summary>
        public static ResIndexers Images;

        /// <summary>
        /// 材质接口
        /// </summary>
        public static ResIndexers Materials;

        /// <summary>
        /// 动画接口
        /// </summary>
        public static ResIndexers Animations;

        /// <summary>
        /// 英文字体
        /// </summary>
        public static ResIndexers fonts;

        //*****************************************************************

        /// <summary>
        /// 加载进度标识
        /// </summary>
        private float AllResourcesDone = 0;

        /// <summary>
        /// URL of the GBJ folder. The names appended to it mix capitalised and lower-case forms
        /// (images.u3d, Fonts.u3d). On a case-sensitive file system they must match the files on
        /// disk exactly.
        /// </summary>
        private string ResourcesPath
        {
            get
            {
                //增量式更新
                return  "file://" + Application.dataPath + "/../" + "AssetsBundle/" + "GBJ/";
            }
        }

        //宿主对象数据
        private WWW data;

        /// <summary>
        /// Reads Prefabs, images, Animations and Fonts in that order, four downloads against a
        /// divisor of five; the single padding step after Animations makes up the difference.
        /// </summary>
        public IEnumerator Load()
        {
            //2)加载公共 预制游戏对象资源接口
            data = new WWW(ResourcesPath + "Prefabs.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            GanbieZhuRes.Prefabs = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;


            //4)加载公共 图片资源接口
              data = new WWW(ResourcesPath + "images.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            GanbieZhuRes.Images = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;


            //5)加载公共动画资源接口
            data = new WWW(ResourcesPath + "Animations.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            GanbieZhuRes.Animations = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;

            // Padding step with no download: 3 loads + 1 here + Fonts = 5.
            this.AllResourcesDone++;

            data = new WWW(ResourcesPath + "Fonts.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            // Written without the class prefix; it is the same static fonts field declared above.
            fonts = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;

            // Raised only once Fonts is wrapped, after all four downloads.
            GlobalClass.LoadGBzRes = true;
            data = null;
        }

        /// <summary>
        /// Divides the running count of increments in Load by 5.
        /// </summary>
        public float LoadingProgress
        {
            get
            {
                // After Prefabs, images and Animations plus the padding step the count is 4,
                // giving 0.8; Fonts brings it to 1.0.
                return (this.AllResourcesDone / (float)5);
            }
        }

        /// <summary>
        /// Sets the five content fields, Sounds through Animations, to null.
        /// </summary>
        public void Dispose()
        {
            //1)卸载公共声音资源接口  
            GanbieZhuRes.Sounds = null;

            //2)卸载公共预制好游戏对象资源接口 
            GanbieZhuRes.Prefabs = null;

            //3)卸载公共图片资源接口 
            GanbieZhuRes.Images = null;

            //4)卸载公共材质资源接口 
            GanbieZhuRes.Materials = null;

            //5)卸载公共动画
            GanbieZhuRes.Animations = null;
        }
    }
    #endregion

    #region 4.麻将资源接口
    /// <summary>
    /// 麻将游戏资源接口 
    /// </summary>
    public class MaJiangRes : IResLoader
    {
        /// <summary>
        /// 声音接口
        /// </summary>
        public static ResIndexers sound;

        /// <summary>
        /// 预制的游戏对象接口
        /// </summary>
        public static ResIndexers prefab;

        /// <summary>
        /// Filled from spare1.u3d during Load, after the five main bundles.
        /// </summary>
        public static ResIndexers spare1;

        /// <summary>
        /// Filled from spare2.u3d, right after spare1.
        /// </summary>
        public static ResIndexers spare2;

        public static ResIndexers loadTextue;
        /// <summary>
        /// 材质接口
        /// </summary>
        public static ResIndexers materials;

        /// <summary>
        /// 图片精灵接口
        /// </summary>
        public static ResIndexers images;

        /// <summary>
        /// Filled from guiskin.u3d, the last download of Load.
        /// </summary>
        public static ResIndexers guiskin;

        public static ResIndexers fonts;

        /// <summary>
        /// 动画资源接口
        /// </summary>
        public static ResIndexers animations;

        //*****************************************************************

        /// <summary>
        /// 加载进度标识
        /// </summary>
        private float AllResourcesDone = 0;

        /// <summary>
        /// Points at the MaJiang folder; built the same way as the other loaders' paths.
        /// </summary>
        private string ResourcesPath
        {
            get
            {
                //增量式更新
                return  "file://" + Application.dataPath + "/../" + "AssetsBundle/" + "MaJiang/";
            }
        }

        //宿主对象数据
        private WWW data;

        /// <summary>
        /// Eight downloads in order: sound, prefab, images, animations, materials, spare1, spare2,
        /// guiskin. One padding step at the end gives the nine counts that LoadingProgress divides
        /// by.
        /// </summary>
        public IEnumerator Load()
        {
            //1)加载游戏声音资源接口
            data = new WWW(ResourcesPath + "sound.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            MaJiangRes.sound = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;


            //2)加载预制游戏对象资源接口
            data = new WWW(ResourcesPath + "prefab.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            MaJiangRes.prefab = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;



            //3)加载图片资源接口
            data = new WWW(ResourcesPath + "images.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            MaJiangRes.images = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;


            //4)加载动画资源接口
            data = new WWW(ResourcesPath + "animations.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            MaJiangRes.animations = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;


            //5)加载材质资源接口
            data = new WWW(ResourcesPath + "materials.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            MaJiangRes.materials = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;

            // spare1 and spare2 follow the same wait-then-wrap steps as the main bundles, and each
            // adds one to the count.
            data = new WWW(ResourcesPath + "spare1.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            MaJiangRes.spare1 = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;

            data = new WWW(ResourcesPath + "spare2.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            MaJiangRes.spare2 = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;

            data = new WWW(ResourcesPath + "guiskin.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            MaJiangRes.guiskin = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;

            // Padding step: eight downloads + 1 = 9, the divisor used for progress.
            this.AllResourcesDone++;
            // Raised only after guiskin is wrapped, so all eight downloaded fields are set when
            // this reads true.
            GlobalClass.LoadMaJiangRes = true;
            data = null;
        }

        /// <summary>
        /// Clears the WWW handle and every static field of this class, so a later read through any
        /// of them gets null.
        /// </summary>
        public void Dispose()
        {
            data = null;
            //1)卸载游戏声音资源接口
            MaJiangRes.sound = null;
            MaJiangRes.prefab = null;
            MaJiangRes.spare1 = null;
            MaJiangRes.spare2 = null;
            MaJiangRes.loadTextue = null;

            //3)卸载材质资源接口
            MaJiangRes.materials = null;

            //4)卸载图片资源接口
            MaJiangRes.images = null;

            //5)卸载皮肤资源接口
            MaJiangRes.guiskin = null;

            MaJiangRes.fonts = null;

            MaJiangRes.animations = null;
        }


        public float LoadingProgress
        {
            get
            {
                // Example: after sound, prefab and images the result is 3 / 9 ≈ 0.333; the padding
                // step after guiskin lifts it from 8/9 to 1.0.
                return (this.AllResourcesDone / (float)9);
            }
        }
    }
    #endregion

    #region 5.斗地主资源
    /// <summary>
    /// 斗地主游戏资源接口 
    /// </summary>
    public class DouDiZhuRes : IResLoader
    {
        /// <summary>
        /// 声音接口
        /// </summary>
        public static ResIndexers Sounds;

        /// <summary>
        /// 预制的游戏对象接口
        /// </summary>
        public static ResIndexers Prefabs;

        /// <summary>
        /// 图片精灵接口
        /// </summary>
        public static ResIndexers Images;

        /// <summary>
        /// 材质接口
        /// </summary>
        public static ResIndexers Materials;

        /// <summary>
        /// 动画资源接口
        /// </summary>
        public static ResIndexers Animations;

        /// <summary>
        /// Filled from guiskin.u3d as the sixth download of Load.
        /// </summary>
        public static ResIndexers GUIskin;
        //*****************************************************************

        /// <summary>
        /// 加载进度标识
        /// </summary>
        private float AllResourcesDone = 0;

        /// <summary>
        /// Points at the DDZ folder under AssetsBundle.
        /// </summary>
        private string ResourcesPath
        {
            get
            {
                //增量式更新
                return  "file://" + Application.dataPath + "/../" + "AssetsBundle/" + "DDZ/";
            }
        }

        //宿主对象数据
        private WWW data;

        /// <summary>
        /// Six downloads (Sounds, Prefabs, Materials, Images, Animations, guiskin) plus two padding
        /// steps make the eight counts used by LoadingProgress.
        /// </summary>
        public IEnumerator Load()
        {
            //1)加载公共声音资源接口
            data = new WWW(ResourcesPath + "Sounds.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            DouDiZhuRes.Sounds = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;


            //2)加载公共 预制好游戏对象资源接口
            data = new WWW(ResourcesPath + "Prefabs.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            DouDiZhuRes.Prefabs = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;


            //3)加载公共 材质资源接口
            data = new WWW(ResourcesPath + "Materials.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            DouDiZhuRes.Materials = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;


            //4)加载公共 图片资源接口
            data = new WWW(ResourcesPath + "Images.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            DouDiZhuRes.Images = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;


            //5)加载动画资源接口
            data = new WWW(ResourcesPath + "Animations.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            DouDiZhuRes.Animations = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;

            // First padding step, raising the count from 5 to 6 before guiskin is requested.
            this.AllResourcesDone++;

            //6)加载皮肤资源接口
            data = new WWW(ResourcesPath + "guiskin.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            GUIskin = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;

            // Second padding step: after guiskin the count goes from 7 to 8, so progress ends at
            // 1.0.
            this.AllResourcesDone++;

            // Raised only after guiskin is wrapped, so all six static fields are set when this
            // reads true.
            GlobalClass.LoadDdzRes = true;
            data = null;
        }

        public float LoadingProgress
        {
            get
            {
                // After the five content bundles this gives 5 / 8 = 0.625, and 0.75 after the
                // first padding step.
                return (this.AllResourcesDone / (float)8);
            }
        }

        /// <summary>
        /// Sets the five content fields, Sounds through Animations, to null.
        /// </summary>
        public void Dispose()
        {
            //1)卸载公共声音资源接口  
            DouDiZhuRes.Sounds = null;

            //2)卸载公共预制好游戏对象资源接口 
            DouDiZhuRes.Prefabs = null;

            //3)卸载公共图片资源接口 
            DouDiZhuRes.Images = null;

            //4)卸载公共材质资源接口 
            DouDiZhuRes.Materials = null;

            //5)卸载公共动画
            DouDiZhuRes.Animations = null;
        }
    }
    #endregion

    #region 6.公共资源
    /// <summary>
    /// 公共资源
    /// </summary>
    public class CoomonRes : IResLoader
    {
        /// <summary>
        /// 预制的游戏对象
        /// </summary>
        public static ResIndexers prefab;

        /// <summary>
        /// 图片资源接口
        /// </summary>
        public static ResIndexers images;

        /// <summary>
        /// 材质资源接口
        /// </summary>
        public static ResIndexers Materials;

        /// <summary>
        /// Filled from GUISkin.u3d, the fourth download of Load.
        /// </summary>
        public static ResIndexers GUISkin;

        /// <summary>
        /// Filled from Spare1.u3d, the fifth download.
        /// </summary>
        public static ResIndexers Spare1;

        /// <summary>
        /// Filled from loadTextue.u3d, the sixth and last download.
        /// </summary>
        public static ResIndexers loadTextue;

        /// <summary>
        /// Raised once per bundle; six downloads match the divisor 6, so this loader needs no
        /// padding steps.
        /// </summary>
        private float AllResourcesDone = 0;

        /// <summary>
        /// Points at the Common folder under AssetsBundle.
        /// </summary>
        private string ResourcesPath
        {
            get
            {
                //增量式更新
                return "file://" + Application.dataPath + "/../" + "AssetsBundle/" + "Common/";
            }
        }

        //宿主对象数据
        private WWW data;

        /// <summary>
        /// Six downloads in order: Prefab, images, Materials, GUISkin, Spare1, loadTextue. Each one
        /// waits for the previous to finish, because they share the data field.
        /// </summary>
        public IEnumerator Load()
        {
            //1)加载公共 预制好游戏对象资源接口
            data = new WWW(ResourcesPath + "Prefab.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            CoomonRes.prefab = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;


            //3)加载公共 图片资源接口
            data = new WWW(ResourcesPath + "images.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            CoomonRes.images = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;


            //4)加载公共 材质资源接口
            data = new WWW(ResourcesPath + "Materials.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            CoomonRes.Materials = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;

           //5)加载公共 皮肤资源接口
            data = new WWW(ResourcesPath + "GUISkin.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            CoomonRes.GUISkin = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;


            //6)加载公共 备用资源接口
            data = new WWW(ResourcesPath + "Spare1.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            CoomonRes.Spare1 = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;

            data = new WWW(ResourcesPath + "loadTextue.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            CoomonRes.loadTextue = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;


            // Raised only after loadTextue is wrapped, so all six static fields are set when this
            // reads true.
            GlobalClass.LoadCommonRes = true;
            data = null;
        }

        /// <summary>
        /// Sets prefab, images, Materials and GUISkin to null.
        /// </summary>
        public void Dispose()
        {
            //2)卸载公共预制好游戏对象资源接口 
            CoomonRes.prefab = null;

            //3)卸载公共图片资源接口 
            CoomonRes.images = null;

            //4)卸载公共材质资源接口 
            CoomonRes.Materials = null;
            //5)卸载公共皮肤
            CoomonRes.GUISkin = null;
        }

        public float LoadingProgress
        {
            get
            {
                // Example: four finished bundles give 4 / 6 ≈ 0.667.
                return (this.AllResourcesDone / (float)6);
            }
        }
    }
    #endregion

    #region 7.登录资源
    /// <summary>
    /// 登录资源
    /// </summary>
    public class LoadingRes : IResLoader
    {
        /// <summary>
        /// 字体接口
        /// </summary>
        public static ResIndexers Fonts;

        /// <summary>
        /// Filled from Images.u3d, the second download of Load.
        /// </summary>
        public static ResIndexers images;

        /// <summary>
        /// Filled from Guiskin.u3d, the third download.
        /// </summary>
        public static ResIndexers GUIskin;

        /// <summary>
        /// Filled from Sounds.u3d, the first download.
        /// </summary>
        public static ResIndexers Sounds;

        /// <summary>
        /// Filled from Ring.u3d. The hall drawing indexes it by names AWpic3-0 through AWpic3-15 to
        /// step through a looping ring animation.
        /// </summary>
        public static ResIndexers Ring;
        //*****************************************************************

        /// <summary>
        /// 加载进度标识
        /// </summary>
        private float AllResourcesDone = 0;

        /// <summary>
        /// Points at the Login folder under AssetsBundle.
        /// </summary>
        private string ResourcesPath
        {
            get
            {
                //增量式更新
                
                return"file://" + Application.dataPath + "/../" + "AssetsBundle/" + "Login/";
            }
        }

        //宿主对象数据
        private WWW data;

        /// <summary>
        /// Five downloads: Sounds, Images, Guiskin, Fonts, Ring. Each adds one to the count,
        /// matching the divisor 5.
        /// </summary>
        public IEnumerator Load()
        {
            //1)加载公共声音资源接口
            data = new WWW(ResourcesPath + "Sounds.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            LoadingRes.Sounds = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;

            //3)加载公共 图片资源接口
            data = new WWW(ResourcesPath + "Images.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            LoadingRes.images = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;

            //4)加载公共皮肤资源接口
            data = new WWW(ResourcesPath + "Guiskin.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            LoadingRes.GUIskin = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;

            //4)加载字体资源接口
            data = new WWW(ResourcesPath + "Fonts.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            LoadingRes.Fonts = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;

           

            //4)加载圆动画资源接口
            data = new WWW(ResourcesPath + "Ring.u3d");
            while (!data.isDone)
            {
                yield return data.progress;
            }
            LoadingRes.Ring = new ResIndexers(data.assetBundle);
            this.AllResourcesDone++;

            // Raised only after Ring is wrapped; until then the hall ring animation has no frames
            // to read.
            GlobalClass.LoadLoginRes = true;
            data = null;
        }

        /// <summary>
        /// Sets images, GUIskin, Sounds and Fonts to null.
        /// </summary>
        public void Dispose()
        {
            LoadingRes.images = null;
            LoadingRes.GUIskin = null;
            //1)卸载公共声音资源接口
            LoadingRes.Sounds = null;

            //2)卸载公共字体资源接口 
            LoadingRes.Fonts = null;
        }

        public float LoadingProgress
        {
            get
            {
                // Example: after Sounds and Images the result is 2 / 5 = 0.4.
                return (this.AllResourcesDone / (float)5);
            }
        }
    }
    #endregion
}
