internal class DocumentSetting
{
	public ImportMode Source
	{
		get
		{
			return this.source;
		}
		set
		{
			this.source = value;
		}
	}

	public int Kind
	{
		get
		{
			return (int)Source;
		}
		set
		{
			this.Source = (ImportMode)value;
		}
	}

	public string Name
	{
		get
		{
			return this.name;
		}
		set
		{
			this.name = value;
		}
	}

	public string Description
	{
		get
		{
			return this.description;
		}
		set
		{
			this.description = value;
		}
	}

	public DocumentSetting(string name, string description)
	{
		this.Description = description;
		this.Name = name;
	}

	public DocumentSetting(string name, string description, ImportMode mode)
	{
		this.Description = description;
		this.Source = mode;
		this.Name = name;
	}

	public string Describe()
	{
		ImportMode mode = Source;
		string text;
		if ((int)mode == 0)
		{
			text = StringResolver3.GetResourceString(70538);
		}
		else if ((int)Source == 1)
		{
			text = StringResolver3.GetResourceString(70560);
		}
		else if ((int)Source == 2)
		{
			text = StringResolver3.GetResourceString(70585);
		}
		else
		{
			text = StringResolver3.GetResourceString(70737);
		}
		string[] array = new string[6];
		array[0] = text;
		array[1] = StringResolver3.GetResourceString(70760);
		array[2] = Name;
		array[3] = StringResolver3.GetResourceString(70775);
		array[4] = TextUtilities.UnescapeArgument(Description);
		array[5] = StringResolver3.GetResourceString(70769);
		return string.Concat(array);
	}

	private ImportMode source;

	private string name;

	private string description;
}
