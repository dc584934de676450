using System.IO.Compression;

namespace Ionic.Zip
{
	public static class IonicZip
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
