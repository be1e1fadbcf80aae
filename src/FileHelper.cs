/*
 * Holds a list-entry record with title, description and an optional key, plus static path helpers
 * that classify a path by its lower-cased extension, build a URL string from a path, test whether
 * a file can be opened, and compare a path with its full form. An image record holds size, file
 * name and format. The helpers share no state and need no call order, and their strings and
 * numbers come from resource and table lookups.
 */
using System;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;
using WordCleaner;

internal class ListItem
{
	public bool IsActive;

	public int? ReplaceCount;

	public string Title = "";

	public string Description = "";

	public string Key = "";

	/// <summary>
	/// With this overload Key stays an empty string; isPinned is stored in IsActive and position in
	/// ReplaceCount.
	/// </summary>
	public ListItem(string title, string description, bool isPinned, int? position = null)
	{
		Title = title;
		Description = description;
		IsActive = isPinned;
		ReplaceCount = position;
	}

	public ListItem(string key, string title, string description, bool isPinned, int? position = null)
	{
		Key = key;
		Title = title;
		Description = description;
		IsActive = isPinned;
		ReplaceCount = position;
	}
}
internal class FileHelper
{
	/// <summary>
	/// Swaps one table-given character for another before escaping, then puts a resource string in
	/// front of the escaped path.
	/// </summary>
	public static string ToFileUrl(string path)
	{
		return string.Concat(StringResolver3.GetResourceString(82612), Uri.EscapeUriString(path.Replace((char)EmbeddedTables.GetInt32(281), (char)EmbeddedTables.GetInt32(249))));
	}

	public static bool IsImageFile(string path)
	{
		string extension = Path.GetExtension(path).ToLower();
		if (extension.StartsWith(StringResolver3.GetResourceString(82621)) || extension.StartsWith(StringResolver3.GetResourceString(82758)) || extension == StringResolver3.GetResourceString(82755) || extension == StringResolver3.GetResourceString(82764) || extension == StringResolver3.GetResourceString(82761) || extension == StringResolver3.GetResourceString(82770))
		{
			return EmbeddedTables.GetInt32(1) != 0;
		}
		return EmbeddedTables.GetInt32(0) != 0;
	}

	public static bool IsVideoFile(string path)
	{
		string extension = Path.GetExtension(path).ToLower();
		if (extension == StringResolver3.GetResourceString(82783) || extension == StringResolver3.GetResourceString(82776) || extension == StringResolver3.GetResourceString(82789) || extension == StringResolver3.GetResourceString(82799) || extension == StringResolver3.GetResourceString(82792))
		{
			return EmbeddedTables.GetInt32(1) != 0;
		}
		return EmbeddedTables.GetInt32(0) != 0;
	}

	public static bool IsDocumentFile(string path)
	{
		string extension = Path.GetExtension(path).ToLower();
		// An empty extension, as for a path with no dot, also counts as a match here.
		if (extension.StartsWith(StringResolver3.GetResourceString(82805)) || extension.Length == 0 || extension.StartsWith(StringResolver3.GetResourceString(82814)) || extension == StringResolver3.GetResourceString(82811) || extension == StringResolver3.GetResourceString(82692) || extension == StringResolver3.GetResourceString(82689))
		{
			return EmbeddedTables.GetInt32(1) != 0;
		}
		return EmbeddedTables.GetInt32(0) != 0;
	}

	public static bool IsFileLocked(string path)
	{
		FileStream stream = null;
		try
		{
			// Only an IOException maps to the locked result, so a missing file lands there too,
			// since FileNotFoundException derives from IOException; other exceptions, such as
			// UnauthorizedAccessException, reach the caller.
			stream = File.Open(path, (FileMode)EmbeddedTables.GetInt32(3), (FileAccess)EmbeddedTables.GetInt32(3), (FileShare)EmbeddedTables.GetInt32(0));
		}
		catch (IOException)
		{
			return EmbeddedTables.GetInt32(1) != 0;
		}
		finally
		{
			// Closing in finally releases the handle after a successful probe, before the result
			// is returned.
			if (stream != null)
			{
				stream.Close();
			}
		}
		return EmbeddedTables.GetInt32(0) != 0;
	}

	public static bool IsFullyQualified(string path)
	{
		try
		{
			// Uses an exact string comparison, so a relative path or one that GetFullPath rewrites
			// fails; any path that makes GetFullPath throw gets the fallback result.
			return Path.GetFullPath(path) == path;
		}
		catch
		{
			return EmbeddedTables.GetInt32(0) != 0;
		}
	}
}
internal class ImageInfo
{
	public int Width;

	public int Height;

	public string FileName;

	public ImageFormat Format;
}
