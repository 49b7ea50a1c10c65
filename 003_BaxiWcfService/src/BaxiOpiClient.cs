using System;
using System.Linq;
using System.Text;
using BaxiWcfService.Models.PayAtTable;
using System.Net;
using System.IO;
using System.Xml.Serialization;

namespace BaxiWcfService
{
	public class BaxiOpiClient
	{

		/***** XML Serialization Implementation *****/
		/// <summary>
		/// Serialize A given object to XML string.
		/// </summary>
		/// <param name="obj">Object to be Serialized.</param>
		/// <returns>XML string of the input object</returns>
		private string SerializeToXml(object obj)
		{
			// Constructs an instance of the XmlSerializer for the type of the object
			XmlSerializer ser = new XmlSerializer(obj.GetType());

			string xmlString = string.Empty;
			// Use a StringWriter to write the serialized object to a string, declared as the
			// utf-8 it is sent in
			using (StringWriter writer = new Utf8StringWriter())
			{
				ser.Serialize(writer, obj);
				xmlString = writer.ToString();
			}

			return xmlString;
		}

		/// <summary>
		/// Deserialize an object from an XML string.
		/// </summary>
		/// <param name="obj">XML string to be deserialized.</param>
		/// <returns>An object of the Generic type T</returns>
		private T DeserializeFromXml<T>(string obj)
		{
			// Constructs an instance of the XmlSerializer for the type T
			XmlSerializer ser = new XmlSerializer(typeof(T));
			T result = default(T);
			using (StringReader reader = new StringReader(obj))
			{
				result = (T)ser.Deserialize(reader);
			}

			return result;
		}
		/***** ---END--- *****/

		/// <summary>
		/// Generic function for calls of all Opi commands and their response
		/// </summary>
		private TReceive PostData<TSend, TReceive>(string url, TSend obj) where TReceive : class
		{
			var request = (HttpWebRequest)WebRequest.Create(url);
			// UTF-8 carries every character, as the XML declaration and the content type say.
			byte[] requestBytes = System.Text.Encoding.UTF8.GetBytes(SerializeToXml(obj));

			// By default, ContentType = "application/x-www-form-urlencoded"
			request.ContentType = "text/xml; charset=utf-8";
			// The length is taken from the encoded bytes, not the string, so it matches exactly
			// what is written below.
			request.ContentLength = requestBytes.Length;
			request.Method = "POST";

			// The body must be complete and the stream closed before GetResponse sends the
			// request; it is closed when writing fails too.
			using (Stream requestStream = request.GetRequestStream())
				requestStream.Write(requestBytes, 0, requestBytes.Length);

			// Send HTTP request and start waiting for response
			// Exceptions may be thrown -> The operation has timed out (if connection lost)
			// The response and its stream are closed once read, which frees the connection.
			using (HttpWebResponse httpresponse = (HttpWebResponse)request.GetResponse())
			{
				// GetResponse throws for error statuses, so reaching the null return means a success
				// code such as 204.
				if (httpresponse.StatusCode == HttpStatusCode.OK)
				{
					string responseStr;
					using (StreamReader reader = new StreamReader(httpresponse.GetResponseStream()))
						responseStr = reader.ReadToEnd();

					// The reply is read as a whole string before it is deserialized into TReceive.
					return DeserializeFromXml<TReceive>(responseStr);
				}
			}

			return null;
		}

		/// <summary>
		/// A StringWriter whose XML declaration says utf-8.
		/// </summary>
		private class Utf8StringWriter : StringWriter
		{
			public override Encoding Encoding { get { return Encoding.UTF8; } }
		}
		/// <summary>
		/// Login command to PinPad through HTTPS
		/// </summary>
		public LoginResponse Login(string url, LoginRequest obj)
		{
			// Call generic function where the TSend and TReceive generics are of 'Login...' objects
			return PostData<LoginRequest, LoginResponse>(url, obj);
		}
		/// <summary>
		/// GetCheckInfo command to PinPad through HTTPS
		/// </summary>
		public GetCheckInfoResponse GetCheckInfo(string url, GetCheckInfoRequest obj)
		{
			// Call generic function where the TSend and TReceive generics are of 'GetCheckInfo...' objects
			return PostData<GetCheckInfoRequest, GetCheckInfoResponse>(url, obj);
		}
		/// <summary>
		/// PostPayment command to PinPad through HTTPS
		/// </summary>
		public PostPaymentResponse PostPayment(string url, PostPaymentRequest obj)
		{
			// Call generic function where the TSend and TReceive generics are of 'PostPayment...' objects
			return PostData<PostPaymentRequest, PostPaymentResponse>(url, obj);
		}
		/// <summary>
		/// Disconnect command to PinPad through HTTPS
		/// </summary>
		public DisconnectResponse Disconnect(string url, DisconnectRequest obj)
		{
			// Call generic function where the TSend and TReceive generics are of 'Disconnect...' objects
			return PostData<DisconnectRequest, DisconnectResponse>(url, obj);
		}
	}
}
