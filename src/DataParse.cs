using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

/// <summary>
/// Packs and unpacks the MessageStruct wire structs: sequential layout, little-endian ints and
/// fixed-size UTF-16 char arrays.
/// </summary>
public static class DataParse
{
    public static T AnalysisData<T>(byte[] data) where T : struct
    {
        return ToStruct<T>(data, 0);
    }

    /// <summary>
    /// The body holds consecutive records of Marshal.SizeOf(T) bytes each.
    /// </summary>
    public static List<T> ByteListToStructList<T>(byte[] data) where T : struct
    {
        List<T> list = new List<T>();
        int size = Marshal.SizeOf(typeof(T));
        for (int i = 0; i + size <= data.Length; i += size)
        {
            list.Add(ToStruct<T>(data, i));
        }
        return list;
    }

    public static byte[] DataPackage<T>(T t) where T : struct
    {
        return DataPackage<T>(t, Marshal.SizeOf(typeof(T)));
    }

    /// <summary>
    /// The packed struct cut or zero-padded to len bytes. A char[] field shorter than its
    /// SizeConst throws, so callers pad it with InitCharArray.
    /// </summary>
    public static byte[] DataPackage<T>(T t, int len) where T : struct
    {
        int size = Marshal.SizeOf(typeof(T));
        byte[] data = new byte[Math.Max(size, len)];
        IntPtr p = Marshal.AllocHGlobal(size);
        try
        {
            Marshal.StructureToPtr(t, p, false);
            Marshal.Copy(p, data, 0, size);
        }
        finally
        {
            Marshal.FreeHGlobal(p);
        }
        Array.Resize(ref data, len);
        return data;
    }

    /// <summary>
    /// sfsData is the Base64 frame that onExtensionResponse delivers. Returns the 20-byte
    /// NetMessageHead and puts the rest in body.
    /// </summary>
    public static byte[] ReceiveData(object sfsData, out byte[] body)
    {
        byte[] frame = Convert.FromBase64String((string)sfsData);
        body = frame.Skip(20).ToArray();
        return frame.Take(20).ToArray();
    }

    /// <summary>
    /// A fixed-width field: src cut to len chars, or padded with pad.
    /// </summary>
    public static char[] InitCharArray(char[] src, int len, char pad)
    {
        char[] field = new char[len];
        for (int i = 0; i < len; i++)
        {
            field[i] = i < src.Length ? src[i] : pad;
        }
        return field;
    }

    /// <summary>
    /// The same one-way hash as Common.Encrypt.
    /// </summary>
    public static string Encrypt(string password)
    {
        return Common.Encrypt(password);
    }

    // A short record is zero-padded, so missing trailing fields read as 0.
    static T ToStruct<T>(byte[] data, int offset) where T : struct
    {
        byte[] record = new byte[Marshal.SizeOf(typeof(T))];
        Array.Copy(data, offset, record, 0, Math.Min(record.Length, data.Length - offset));
        GCHandle h = GCHandle.Alloc(record, GCHandleType.Pinned);
        try
        {
            return (T)Marshal.PtrToStructure(h.AddrOfPinnedObject(), typeof(T));
        }
        finally
        {
            h.Free();
        }
    }
}
