using System.IO;

public class MiscUtils
{
    /// <summary>
    /// Writes text to path, making its folder first.
    /// </summary>
    public static void CreateTextFile(string path, string text)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllText(path, text);
    }
}
