/// <summary>
/// 岩壁黑桃角色资源名在资源包里
/// </summary>
public class TelnenexRoleResourceNameInAssersBundle
{
    /// <summary>
    /// 角色1置灰头像
    /// </summary>
    public const string Role_Head_0_Gray = "role_head_0_gray";
    /// <summary>
    /// 角色1头像
    /// </summary>
    public const string Role_Head_0_Light = "role_head_0_light";
    /// <summary>
    /// 角色2置灰头像
    /// </summary>
    public const string Role_Head_1_Gray = "role_head_1_gray";
    /// <summary>
    /// 角色2头像
    /// </summary>
    public const string Role_Head_1_Light = "role_head_1_light";
    /// <summary>
    /// 角色3置灰头像
    /// </summary>
    public const string Role_Head_2_Gray = "role_head_2_gray";
    /// <summary>
    /// 角色3头像
    /// </summary>
    public const string Role_Head_2_Light = "role_head_2_light";
    /// <summary>
    /// 角色4置灰头像
    /// </summary>
    public const string Role_Head_3_Gray = "role_head_3_gray";
    /// <summary>
    /// 角色4头像
    /// </summary>
    public const string Role_Head_3_Light = "role_head_3_light";
    /// <summary>
    /// 角色5置灰色头像
    /// </summary>
    public const string Role_Head_4_Gray = "role_head_4_gray";
    /// <summary>
    /// 角色5头像
    /// </summary>
    public const string Role_Head_4_Light = "role_head_4_light";

    /// <summary>
    /// 角色1坐下时正面图片
    /// </summary>
    public const string Role_Body_SitDown_0_Face = "role_body_SitDown_0_facade";
    /// <summary>
    /// 角色1坐下时背面图片
    /// </summary>
    public const string Role_Body_SitDown_0_Back = "role_body_SitDown_0_back";

    /// <summary>
    /// 角色2坐下时正面图片
    /// </summary>
    public const string Role_Body_SitDown_1_Face = "role_body_SitDown_1_facade";
    /// <summary>
    /// 角色2坐下时背面图片
    /// </summary>
    public const string Role_Body_SitDown_1_Back = "role_body_SitDown_1_back";

    /// <summary>
    /// 角色3坐下时正面图片
    /// </summary>
    public const string Role_Body_SitDown_2_Face = "role_body_SitDown_2_facade";
    /// <summary>
    /// 角色3坐下时背面图片
    /// </summary>
    public const string Role_Body_SitDown_2_Back = "role_body_SitDown_2_back";

    /// <summary>
    /// 角色4坐下时正面图片
    /// </summary>
    public const string Role_Body_SitDown_3_Face = "role_body_SitDown_3_facade";
    /// <summary>
    /// 角色4坐下时背面图片
    /// </summary>
    public const string Role_Body_SitDown_3_Back = "role_body_SitDown_3_back";

    /// <summary>
    /// 角色5坐下时正面图片
    /// </summary>
    public const string Role_Body_SitDown_4_Face = "role_body_SitDown_4_facade";
    /// <summary>
    /// 角色5坐下时背面图片
    /// </summary>
    public const string Role_Body_SitDown_4_Back = "role_body_SitDown_4_back";

    /// <summary>
    /// 角色1在玩牌图像正面图片
    /// </summary>
    public const string role_body_playing_0_facade = "role_body_playing_0_facade";
    /// <summary>
    /// 角色1在玩牌图像背面图片
    /// </summary>
    public const string role_body_playing_0_back = "role_body_playing_0_back";

    /// <summary>
    /// 角色2在玩牌图像正面图片
    /// </summary>
    public const string role_body_playing_1_facade = "role_body_playing_1_facade";
    /// <summary>
    /// 角色2在玩牌图像背面图片
    /// </summary>
    public const string role_body_playing_1_back = "role_body_playing_1_back";

    /// <summary>
    /// 角色3在玩牌图像正面图片
    /// </summary>
    public const string role_body_playing_2_facade = "role_body_playing_2_facade";
    /// <summary>
    /// 角色3在玩牌图像背面图片
    /// </summary>
    public const string role_body_playing_2_back = "role_body_playing_2_back";

    /// <summary>
    /// 角色4在玩牌图像正面图片
    /// </summary>
    public const string role_body_playing_3_facade = "role_body_playing_3_facade";
    /// <summary>
    /// 角色4在玩牌图像背面图片
    /// </summary>
    public const string role_body_playing_3_back = "role_body_playing_3_back";

    /// <summary>
    /// 角色5在玩牌图像正面图片
    /// </summary>
    public const string role_body_playing_4_facade = "role_body_playing_4_facade";
    /// <summary>
    /// 角色5在玩牌图像背面图片
    /// </summary>
    public const string role_body_playing_4_back = "role_body_playing_4_back";

    /// <summary>
    /// 角色1等待图像正面图片
    /// </summary>
    public const string role_body_waitting_0_facade = "role_body_waitting_0_facade";
    /// <summary>
    /// 角色1等待图像背面图片
    /// </summary>
    public const string role_body_waitting_0_back = "role_body_waitting_0_back";

    /// <summary>
    /// 角色2等待图像正面图片
    /// </summary>
    public const string role_body_waitting_1_facade = "role_body_waitting_1_facade";
    /// <summary>
    /// 角色2等待图像背面图片
    /// </summary>
    public const string role_body_waitting_1_back = "role_body_waitting_1_back";

    /// <summary>
    /// 角色3等待图像正面图片
    /// </summary>
    public const string role_body_waitting_2_facade = "role_body_waitting_2_facade";
    /// <summary>
    /// 角色3等待图像背面图片
    /// </summary>
    public const string role_body_waitting_2_back = "role_body_waitting_2_back";

    /// <summary>
    /// 角色4等待图像正面图片
    /// </summary>
    public const string role_body_waitting_3_facade = "role_body_waitting_3_facade";
    /// <summary>
    /// 角色4等待图像背面图片
    /// </summary>
    public const string role_body_waitting_3_back = "role_body_waitting_3_back";

    /// <summary>
    /// 角色5等待图像正面图片
    /// </summary>
    public const string role_body_waitting_4_facade = "role_body_waitting_4_facade";
    /// <summary>
    /// 角色5等待图像背面图片
    /// </summary>
    public const string role_body_waitting_4_back = "role_body_waitting_4_back";

    /// <summary>
    /// 角色1高兴图像正面图片
    /// </summary>
    public const string role_body_happiness_0_facade = "role_body_happiness_0_facade";
    /// <summary>
    /// 角色1高兴图像背面图片
    /// </summary>
    public const string role_body_happiness_0_back = "role_body_happiness_0_back";

    /// <summary>
    /// 角色2高兴图像正面图片
    /// </summary>
    public const string role_body_happiness_1_facade = "role_body_happiness_1_facade";
    /// <summary>
    /// 角色2高兴图像背面图片
    /// </summary>
    public const string role_body_happiness_1_back = "role_body_happiness_1_back";

    /// <summary>
    /// 角色3高兴图像正面图片
    /// </summary>
    public const string role_body_happiness_2_facade = "role_body_happiness_2_facade";
    /// <summary>
    /// 角色3高兴图像背面图片
    /// </summary>
    public const string role_body_happiness_2_back = "role_body_happiness_2_back";

    /// <summary>
    /// 角色4高兴图像正面图片
    /// </summary>
    public const string role_body_happiness_3_facade = "role_body_happiness_3_facade";
    /// <summary>
    /// 角色4高兴图像背面图片
    /// </summary>
    public const string role_body_happiness_3_back = "role_body_happiness_3_back";

    /// <summary>
    /// 角色5高兴图像正面图片
    /// </summary>
    public const string role_body_happiness_4_facade = "role_body_happiness_4_facade";
    /// <summary>
    /// 角色5高兴图像背面图片
    /// </summary>
    public const string role_body_happiness_4_back = "role_body_happiness_4_back";

    /// <summary>
    /// 角色1生气图像正面图片
    /// </summary>
    public const string role_body_sad_0_facade = "role_body_sad_0_facade";
    /// <summary>
    /// 角色1生气图像背面图片
    /// </summary>
    public const string role_body_sad_0_back = "role_body_sad_0_back";

    /// <summary>
    /// 角色2生气图像正面图片
    /// </summary>
    public const string role_body_sad_1_facade = "role_body_sad_1_facade";
    /// <summary>
    /// 角色2生气图像背面图片
    /// </summary>
    public const string role_body_sad_1_back = "role_body_sad_1_back";

    /// <summary>
    /// 角色3生气图像正面图片
    /// </summary>
    public const string role_body_sad_2_facade = "role_body_sad_2_facade";
    /// <summary>
    /// 角色3生气图像背面图片
    /// </summary>
    public const string role_body_sad_2_back = "role_body_sad_2_back";

    /// <summary>
    /// 角色4生气图像正面图片
    /// </summary>
    public const string role_body_sad_3_facade = "role_body_sad_3_facade";
    /// <summary>
    /// 角色4生气图像背面图片
    /// </summary>
    public const string role_body_sad_3_back = "role_body_sad_3_back";

    /// <summary>
    /// 角色5生气图像正面图片
    /// </summary>
    public const string role_body_sad_4_facade = "role_body_sad_4_facade";
    /// <summary>
    /// 角色5生气图像背面图片
    /// </summary>
    public const string role_body_sad_4_back = "role_body_sad_4_back";

    /// <summary>
    /// 角色1等级标识
    /// </summary>
    public const string role_Level_1 = "role_level_1";
    /// <summary>
    /// 角色2等级标识
    /// </summary>
    public const string role_Level_2 = "role_level_2";
    /// <summary>
    /// 角色3等级标识
    /// </summary>
    public const string role_Level_3 = "role_level_3";
    /// <summary>
    /// 角色4等级标识
    /// </summary>
    public const string role_Level_4 = "role_level_4";
    /// <summary>
    /// 角色5等级标识
    /// </summary>
    public const string role_Level_5 = "role_level_5";
    /// <summary>
    /// 角色6等级标识
    /// </summary>
    public const string role_Level_6 = "role_level_6";
    /// <summary>
    /// 角色7等级标识
    /// </summary>
    public const string role_Level_7 = "role_level_7";
    /// <summary>
    /// 角色8等级标识
    /// </summary>
    public const string role_Level_8 = "role_level_8";
}
