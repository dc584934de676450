/*
 * Declares the request and result bodies of the red-ten game as nested structs, each mapped field
 * by field onto a byte layout. Text payloads travel in fixed-length UTF-16 char arrays holding
 * delimited lists. Fields must keep their declared order and sizes, since position alone decides
 * which bytes each field reads.
 */
using System.Runtime.InteropServices;

/// <summary>
/// 红十游戏消息(主ID 302)的请求和结果结构
/// </summary>
public class TelnenexDataClass
{
    public struct NoData
    {
    }

    /// <summary>
    /// Structs of ints only have no padding, so default layout gives the same bytes as Pack=1.
    /// </summary>
    public struct ChooseRole
    {
        public int roleID;
    }

    public struct ChooseRoleResult
    {
        public int station;
        public int roleID;
    }

    /// <summary>
    /// 64 Unicode chars marshal as 128 bytes, and the array must hold exactly 64 elements to
    /// marshal.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct StationRoleID
    {
        //"seat,role;" 角色为-1表示没人
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public char[] result;
    }

    /// <summary>
    /// With Pack=1, forehander sits at offset 0 and cardID at 4, for 132 bytes in all.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct SendCard
    {
        public int forehander;
        //"id,id,...;"
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public char[] cardID;
    }

    public struct PhaseGoto
    {
        public int phaseID;
    }

    /// <summary>
    /// A short with Pack=1 makes a 2-byte body, unlike the 4-byte int bodies around it.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct BidCardResponseData
    {
        public short station;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct LiangCardResult
    {
        //"seat|id,id;"
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] liangCardResult;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct QiuCard
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public char[] cardIDs;
    }

    /// <summary>
    /// liangCardResult takes bytes 0 to 63 and jiuCardResult bytes 64 to 127.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct QiuCardResult
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] liangCardResult;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] jiuCardResult;
    }

    public struct Cancel
    {
        public int station;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public struct CallCard
    {
        public short station;
    }

    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct OutCard
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public char[] cardID;
    }

    /// <summary>
    /// Fields sit at offsets 0, 4, 132 and 136, for 140 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct OutCardResult
    {
        //0 出牌，1 岔牌，2 勾牌
        public int OutCardType;
        //"seat|id,id,"
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public char[] OutCardResultData;
        public int leftCardNum;
        //名次 1-4，0为还没出完
        public int place;
    }

    public struct ChaCardResponseData
    {
        public int Num;
    }

    /// <summary>
    /// Two ints, then 512 chars: 8 + 1024 = 1032 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct GameSquare
    {
        public int Liang;
        public int Ding;
        //"seat|exp,money,result[,cards];" 四个
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 512)] public char[] result;
    }

    /// <summary>
    /// With Pack=1 the fields lie back to back for 688 bytes, e.g. cancelCount at 192, gamePhase at
    /// 452 and opStation at 684; resizing one array moves every later field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Unicode)]
    public struct ReloadData
    {
        //"seat|role;"
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public char[] stationRoleID;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] liangCardStatus;
        public int cancelCount;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] qiuCardStatus;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public char[] myCards;
        //"seat|count;"
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] otherCardNum;
        public int gamePhase;
        //出完牌的座位 "seat;"
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)] public char[] place;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)] public char[] outHongShiData;
        //顶牌的座位，-1为没有
        public int peakCardStation;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 64)] public char[] maxCards;
        //当前操作的座位，-1为没有
        public int opStation;
    }

    public struct PingJuFanBei
    {
        public int Pjfb;
    }
}
