namespace XmlProtocolSampleApp
{
	/// <summary>
	/// Dialog for the terminal properties to set, as XML elements such as
	/// &lt;TraceLevel&gt;2&lt;/TraceLevel&gt;.
	/// </summary>
	public class FormSetBaxiProps : TextDialog
	{
		public FormSetBaxiProps() : base("Set Baxi Props")
		{
		}

		public string GetXmlData()
		{
			return Input;
		}
	}
}
