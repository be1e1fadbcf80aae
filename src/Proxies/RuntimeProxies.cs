using System.IO;
using System.IO.Compression;

// One-call proxies of the program's runtime plumbing, each forwarding to the member its call sites show.

internal static class StreamCopier
{
  public static MemoryStream fbd (Stream source) { return XorStreamDecoder.DecodeStream (source); }
}

internal static class Inflate
{
  public static void Decompress (Stream source, Stream destination) { using (DeflateStream deflate = new DeflateStream (source, CompressionMode.Decompress, true)) deflate.CopyTo (destination); }
}
