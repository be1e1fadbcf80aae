using System.IO;
using System.IO.Compression;

// The decompression of the program's int table.

internal static class Inflate
{
  public static void Decompress (Stream source, Stream destination) { using (DeflateStream deflate = new DeflateStream (source, CompressionMode.Decompress, true)) deflate.CopyTo (destination); }
}
