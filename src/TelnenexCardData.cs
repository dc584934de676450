/*
 * Holds one card id and splits it into point and suit; Dispose does nothing.
 */
using System;

/// <summary>
/// 一张牌：id = 花色 * 100 + 点数
/// </summary>
public class TelnenexCardData : IDisposable
{
    public int Id;

    public TelnenexCardData(int id)
    {
        Id = id;
    }

    public EnumTelnenexCardPoint Point
    {
        // E.g. Id 310 gives point 310 % 100 = 10 and variety 310 / 100 = 3.
        get { return (EnumTelnenexCardPoint)(Id % 100); }
    }

    public EnumCardVariety Variety
    {
        get { return (EnumCardVariety)(Id / 100); }
    }

    public void Dispose()
    {
    }
}
