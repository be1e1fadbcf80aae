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
			return (int)SingletonHolder488.gov(this);
		}
		set
		{
			SingletonHolder489.gox(this, (ImportMode)value);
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
		SingletonHolder490.goz(this, description);
		SingletonHolder491.gpb(this, name);
	}

	public DocumentSetting(string name, string description, ImportMode mode)
	{
		SingletonHolder490.goz(this, description);
		SingletonHolder489.gox(this, mode);
		SingletonHolder491.gpb(this, name);
	}

	public string Describe()
	{
		ImportMode mode = SingletonHolder488.gov(this);
		string text;
		if ((int)mode == 0)
		{
			text = StringResolver3.GetResourceString(70538);
		}
		else if ((int)SingletonHolder488.gov(this) == 1)
		{
			text = StringResolver3.GetResourceString(70560);
		}
		else if ((int)SingletonHolder488.gov(this) == 2)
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
		array[2] = SingletonHolder492.gpd(this);
		array[3] = StringResolver3.GetResourceString(70775);
		array[4] = SingletonHolder414.gjd(SingletonHolder493.gpf(this));
		array[5] = StringResolver3.GetResourceString(70769);
		return string.Concat(array);
	}

	private ImportMode source;

	private string name;

	private string description;
}
