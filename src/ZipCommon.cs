using System.IO.Compression;

public static class ZipCommon
{
	public static class SharpZip
	{
		/// <summary>
		/// Unpacks the archive into destDir, overwriting files already there.
		/// </summary>
		public static void DeCompress(string zipPath, string destDir)
		{
			ZipFile.ExtractToDirectory(zipPath, destDir, true);
		}
	}
}
