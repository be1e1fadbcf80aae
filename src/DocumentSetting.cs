/// <summary>
/// Holds one HTML snippet, the tag it belongs with and where to insert it relative to that tag.
/// Describe renders these as text: it picks a lead-in resource string from the insert position,
/// then joins it with the HTML code, the unescaped tag name and further resource strings.
/// </summary>
internal class DocumentSetting
{
	public ImportMode InsertPosition
	{
		get
		{
			return this.insertPosition;
		}
		set
		{
			this.insertPosition = value;
		}
	}

	/// <summary>
	/// The int cast does no range check, so any integer is stored as an ImportMode and values
	/// outside the named members fall to the last branch of Describe.
	/// </summary>
	public int Kind
	{
		get
		{
			return (int)InsertPosition;
		}
		set
		{
			this.InsertPosition = (ImportMode)value;
		}
	}

	public string HtmlCode
	{
		get
		{
			return this.htmlCode;
		}
		set
		{
			this.htmlCode = value;
		}
	}

	public string TagName
	{
		get
		{
			return this.tagName;
		}
		set
		{
			this.tagName = value;
		}
	}

	/// <summary>
	/// InsertPosition keeps default(ImportMode), the member with value 0, when this constructor is
	/// used.
	/// </summary>
	public DocumentSetting(string htmlCode, string tagName)
	{
		this.TagName = tagName;
		this.HtmlCode = htmlCode;
	}

	public DocumentSetting(string htmlCode, string tagName, ImportMode mode)
	{
		this.TagName = tagName;
		this.InsertPosition = mode;
		this.HtmlCode = htmlCode;
	}

	public string Describe()
	{
		string text;
		if (InsertPosition == ImportMode.AfterOpeningTag)
		{
			text = StringResolver3.GetResourceString(70538);
		}
		else if (InsertPosition == ImportMode.BeforeOpeningTag)
		{
			text = StringResolver3.GetResourceString(70560);
		}
		else if (InsertPosition == ImportMode.AfterClosingTag)
		{
			text = StringResolver3.GetResourceString(70585);
		}
		else
		{
			// Reached for every position not tested above, including undefined values set through
			// Kind.
			text = StringResolver3.GetResourceString(70737);
		}
		string[] array = new string[6];
		array[0] = text;
		array[1] = StringResolver3.GetResourceString(70760);
		// The HTML code is inserted unchanged, while the tag name below is passed through
		// UnescapeArgument first.
		array[2] = HtmlCode;
		array[3] = StringResolver3.GetResourceString(70775);
		array[4] = TextUtilities.UnescapeArgument(TagName);
		array[5] = StringResolver3.GetResourceString(70769);
		return string.Concat(array);
	}

	private ImportMode insertPosition;

	private string htmlCode;

	private string tagName;
}
