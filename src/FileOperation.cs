/*
 * Reads a whole file into memory; File.ReadAllBytes throws if the file is missing.
 */
using System.IO;

public static class FileOperation
{
	public static byte[] read(string path)
	{
		return File.ReadAllBytes(path);
	}
}
