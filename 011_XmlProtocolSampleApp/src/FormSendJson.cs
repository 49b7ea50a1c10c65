namespace XmlProtocolSampleApp
{
	/// <summary>
	/// Dialog for the JSON data to send to the terminal.
	/// </summary>
	public class FormSendJson : TextDialog
	{
		public FormSendJson() : base("Send Json")
		{
		}

		public string GetJsonData()
		{
			return Input;
		}
	}
}
