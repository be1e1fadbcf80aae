using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;

internal class EmbeddedTables
{
  public static int GetInt32(int index)
  {
    return EmbeddedTables.TableStore.Instance.Ints[index];
  }

  public static long GetInt64(int index)
  {
    return EmbeddedTables.TableStore.Instance.Longs[index];
  }

  public static float GetSingle(int index)
  {
    return EmbeddedTables.TableStore.Instance.Floats[index];
  }

  public static double GetDouble(int index)
  {
    return EmbeddedTables.TableStore.Instance.Doubles[index];
  }

  public static Array DeserializeArray(byte[] data)
  {
    return EmbeddedTables.TableStore.DeserializeArray(data);
  }

  public static string GetResourceName()
  {
    char[] chArray = "Ôìôãú".ToCharArray();
    int index = chArray.Length;
    while (--index >= 0)
      chArray[index] = (char) ((int) chArray[index] ^ 155);
    return new string(chArray);
  }

  private class TableStore
  {
    private static readonly EmbeddedTables.NameGetter nameGetter;
    internal static readonly EmbeddedTables.TableStore Instance;
    internal int[] Ints;
    internal long[] Longs;
    internal float[] Floats;
    internal double[] Doubles;

    static TableStore()
    {
      EmbeddedTables.TableStore.nameGetter = new EmbeddedTables.NameGetter(EmbeddedTables.GetResourceName);
      EmbeddedTables.TableStore.Instance = new EmbeddedTables.TableStore();
    }

    private TableStore()
    {
      Stream stream = XorStreamDecoder.DecodeStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(TableStore.nameGetter()));
      this.ReadTables(stream);
    }

    private void ReadTables(Stream stream)
    {
      BinaryReader binaryReader = new BinaryReader(stream);
      int index = binaryReader.ReadInt32() ^ 1071327427;
      if (index > 0)
      {
        this.Ints = new int[index];
        while (--index >= 0)
          this.Ints[index] = binaryReader.ReadInt32() ^ 0x464664B8;
      }
      index = binaryReader.ReadInt32() ^ 0x2A7FE2A6;
      if (index > 0)
      {
        this.Longs = new long[index];
        while (--index >= 0)
          this.Longs[index] = binaryReader.ReadInt64() ^ 882307719L;
      }
      index = binaryReader.ReadInt32() ^ 796620669;
      if (index > 0)
      {
        this.Floats = new float[index];
        while (--index >= 0)
          this.Floats[index] = binaryReader.ReadSingle();
      }
      index = binaryReader.ReadInt32() ^ 0x6027BCDB;
      if (index > 0)
      {
        this.Doubles = new double[index];
        while (--index >= 0)
          this.Doubles[index] = binaryReader.ReadDouble();
      }
    }

    internal static Array DeserializeArray(byte[] data)
    {
      BinaryFormatter binaryFormatter = new BinaryFormatter();
      using (Stream serializationStream = XorStreamDecoder.DecodeStream(new MemoryStream(data)))
        return (Array) binaryFormatter.Deserialize(serializationStream);
    }
  }

  private delegate string NameGetter();
}
