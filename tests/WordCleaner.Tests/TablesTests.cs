using Xunit;

namespace WordCleaner.Tests
{
  public class TablesTests
  {
    [Fact]
    public void IntTableResourceIsReadThroughTheStreamDecoder ()
    {
      // StringTable's section order and the '\n' line separator of templates rest on these entries.
      Assert.Equal (4, EmbeddedTables.GetInt32 (39));
      Assert.Equal (10, EmbeddedTables.GetInt32 (19));
      Assert.Equal (100, EmbeddedTables.GetInt32 (95));
    }
  }
}
