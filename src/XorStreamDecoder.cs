using System.IO;
using System.IO.Compression;

internal class XorStreamDecoder
{
    public static MemoryStream DecodeStream(Stream source)
    {
        BinaryReader reader = new BinaryReader(source);
        // The first flag is read only to advance past it; the second decides whether the payload
        // is deflated.
        reader.ReadBoolean();
        bool compressed = reader.ReadBoolean();
        int length = reader.ReadUInt16();
        byte[] header = new byte[length];
        reader.Read(header, 0, length);
        byte[] key = new byte[4];
        reader.Read(key, 0, 4);
        for (int index = 0; index < length; index++)
        {
            // The 4-byte key repeats over the header, so byte 5 is XORed with key[1].
            header[index] = (byte)(header[index] ^ key[index % 4]);
        }
        // The decoded header is parsed only for its string, which is discarded; the source
        // position stays after the key.
        new BinaryReader(new MemoryStream(header, false)).ReadString();
        MemoryStream result = new MemoryStream();
        if (compressed)
        {
            // leaveOpen true keeps the caller's source stream open after decompression.
            using (DeflateStream deflate = new DeflateStream(reader.BaseStream, CompressionMode.Decompress, true)) deflate.CopyTo(result);
        }
        else
        {
            CopyStream(reader.BaseStream, result);
        }
        // Rewinds so callers read the payload from the start.
        result.Position = 0L;
        return result;
    }

    private static void CopyStream(Stream source, Stream destination)
    {
        byte[] buffer = new byte[4096];
        int read;
        while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
        {
            destination.Write(buffer, 0, read);
        }
    }
}
