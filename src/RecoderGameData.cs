using UnityEngine;
using System.IO;

public class RecoderGameData
{
    /// <param name="data">数据</param>
    /// <param name="time">时间</param>
    public static void WirteFile(object data, System.DateTime time, string filename)
    {
        // The folder is created on demand, relative to the working directory read when the class
        // was first used.
        if (!Directory.Exists(folderepath))
        {
            Directory.CreateDirectory(folderepath);
            
        }
        string path = folderepath + filename;
        if (!File.Exists(path))
        {
            // File.Create returns an open stream, which is disposed at once so the file is not
            // left locked; the data and time arguments go unused.
            File.Create(path).Dispose();
        }


    }
    static string folderepath = Directory.GetCurrentDirectory() + "/Recoders/";
}
