namespace WordCleaner
{
	// One code snippet offered by the custom-code editors: the name shown in the list and the code inserted.
	internal class LanguageOption
	{
		public string Method = "";
		public string Code = "";

		public LanguageOption(string method, string code)
		{
			this.Method = method;
			this.Code = code;
		}
	}
}
