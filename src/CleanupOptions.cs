/*
 * Holds the settings for a cleanup run as public fields and collections, and passes itself to a
 * TextCleaner through NewTextCleaner.
 */
using System.Collections;

public class CleanupOptions
{
	public bool	Enabled
	{
		get
		{
			return enabled;
		}
		set
		{
			// Setting true sticks only if FindText already equals a resource string, so set
			// FindText first; any other assignment takes whether an embedded table entry is
			// nonzero.
			if (value && FindText == StringResolver3.GetResourceString(105393))
			{
				enabled = value;
				return;
			}
			enabled = EmbeddedTables.GetInt32(0) != 0;
		}
	}

	public WordCleaner.RegisteredAppType RegisteredApp;

	public ArrayList Rules = new ArrayList();

	public ArrayList Exclusions = new ArrayList();

	public Hashtable ReplacementMap = new Hashtable();

	public ArrayList Patterns = new ArrayList();

	public Hashtable Aliases = new Hashtable();

	public string FindText = "";

	public bool IsTempCopy;

	public bool ConsoleMode;

	public bool QuietMode;

	public enum CleanupMode
	{
		Off,
		Partial,
		Full
	}

	public CleanupMode Mode;

	public bool LogChanges;

	private bool enabled;

	public string ReplaceText = "";

	public delegate void MessageCallback(string message);

	public MessageCallback MessageHandler;

	public delegate void ProgressCallback(string message);
	public ProgressCallback StatusHandler;

	public bool IsDirty;

	public TextCleaner NewTextCleaner()
	{
		// `this` cannot be passed by ref, so a local holds it; TextCleaner reassigning it changes
		// only that local.
		CleanupOptions options = this;
		return new TextCleaner(ref options);
	}
}
