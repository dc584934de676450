/*
 * Returns a player's avatar texture. It uses the bundled head_boy or head_girl image when the logo
 * is empty or is the default file for that sex. Otherwise it downloads the file into the local
 * logo folder, reads it back and decodes it.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 加载用户头像
/// </summary>
public class LogoLoad
{
    public LogoLoad() { }

    /// <summary>
    /// 获取用户头像
    /// </summary>
    public static Texture2D GetLogo(string userlogo,int userid,bool sex)
    {
        Texture2D texture2D = null;
        // A default name that does not match the sex, such as "boy.jpg" with sex false, falls
        // through to the download path.
        if (string.IsNullOrEmpty(userlogo) || (userlogo.Equals("boy.jpg") && sex) || (userlogo.Equals("girl.jpg") && !sex)) {
            if(sex)
            {
                texture2D = AssetsLoader.LoadingRes.images["head_boy"] as Texture2D;
            }
            else
            {
                texture2D = AssetsLoader.LoadingRes.images["head_girl"] as Texture2D;
            }
            return texture2D;
        }

        // Integer division splits the path by id, so userid 1234567 gives ".../1/1234/1234567/" +
        // userlogo.
        string sLogoUrl = UrlConfig.Instance.GetNode("URlConfig/IndexUrl") + "Uploads/UserImage/" 
            + Convert.ToInt32(userid) / 1000000 + "/" + Convert.ToInt32(userid) / 1000 + "/" + userid.ToString() + "/" + userlogo;
        if (!Directory.Exists(ConfigConstant.HALL_USER_LOGO))
        {
            Directory.CreateDirectory(ConfigConstant.HALL_USER_LOGO);
        }

        WebClient Client = new WebClient();
        string localFile = Client.DownloadImage(sLogoUrl, ConfigConstant.HALL_USER_LOGO);

        byte[] bytes = FileOperation.read(localFile);
        // Texture2D.LoadImage resizes the texture to the decoded image, so 80x100 is only the
        // starting size.
        texture2D = new Texture2D(80, 100);
        texture2D.LoadImage(bytes);
        return texture2D;
    }
}
