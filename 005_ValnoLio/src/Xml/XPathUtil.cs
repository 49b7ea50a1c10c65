/*
 * Wraps XPath lookups on an XmlDocument so that callers get fallback values instead of exceptions
 * in common failure cases. A null document is logged and yields null, an empty string or -1,
 * depending on the method. XmlXpathMatch builds on XmlXpathNodeGet, while the other methods call
 * SelectSingleNode themselves.
 */
using System;
using System.Xml;
using System.Xml.XPath;

using ValnoLio.Log;


namespace ValnoLio.Xml
{	
	public class XPathUtil
	{
		/// <summary>
		/// An illegal XPath or a null document also gives false, because XmlXpathNodeGet returns
		/// null in both cases.
		/// </summary>
		public static bool XmlXpathMatch(XmlDocument xml, string xpath)
		{
			if (XmlXpathNodeGet(xml, xpath) != null)
				return true;
			else
				return false;
		}


		public static XmlNode XmlXpathNodeGet(XmlDocument xml, string xpath)
		{
			XmlNode node;

			if (xml == null)
			{
				Logger.Warn("xmlDoc = null in XmlXpathNodeGet");
				return null;
			}

			try 
			{
				// SelectSingleNode gives the first match in document order, or null when nothing
				// matches.
				node = xml.SelectSingleNode(xpath);
			}
			catch (XPathException e)
			{
				Logger.Warn("Illegal xpath: " + xpath + "\n" + e.Message);
				return null;
			}

			return node;
		}
		

		public static string XmlXPathNodeValue_String(XmlDocument xml, string xpath)
		{
			if (xml == null)
			{
				Logger.Warn("xmlDoc = null in XmlXPathNodeValue_String");
				return "";
			}
			
			XmlNode node = xml.SelectSingleNode(xpath);
			// A path that matches nothing gives an empty string, as a null document does.
			if (node == null)
				return "";
			return node.InnerXml.Replace("&#x0;", "");
		}


		public static int XmlXPathNodeValue_Int(XmlDocument xml, string xpath)
		{
			if (xml == null)
			{
				Logger.Warn("xmlDoc = null in XmlXPathNodeValue_Int");
				return -1;
			}

			string str;
			
			XmlNode node = xml.SelectSingleNode(xpath);
			// A path that matches nothing yields -1, as a null document does.
			if (node == null)
				return -1;
			str = node.InnerXml;
            // Non-numeric text is passed to int.Parse, which throws FormatException.
            if (str != "") 
				return int.Parse(str); 
			else
				return -1;
		}


		public static XmlDocument RemoveNode(XmlDocument xml, string xPath)
		{
			XmlNode node;
			XmlNode parentNode = null;

			if (xml == null)
			{
				Logger.Warn("xmlDoc = null in RemoveNode");
				return null;
			}

			try 
			{
				// Any exception in these steps is caught, so the document is returned unchanged
				// whenever the removal cannot be completed.
				node = xml.SelectSingleNode(xPath);
				parentNode = node.ParentNode;
				parentNode.RemoveChild(node);
			}
			catch (Exception e)
			{
				if (e is XPathException || e is ArgumentException)
				{
					return xml;
				}
			}
			// This is the same instance that was passed in, now edited in place.
			return xml;
		}
	}
}
