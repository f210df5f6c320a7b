/*
 * Loads an XML string into an XPath document and answers XPath queries against it. getvalue
 * returns the text of the n-th matching node and getCount returns the number of matches; both
 * return a fallback of an empty string or 0 when the expression throws. The string is first
 * encoded as UTF-8 or in the system default encoding, and the XML parser then decodes those bytes.
 * The chosen encoding therefore needs to agree with any encoding the document declares.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.XPath;
using System.Text;
using System.IO;
using System.Dynamic;

namespace BRIDATO.SQL.Util
{
  public class BRIDATOXml
  {

    XPathDocument docNav;
    XPathNavigator nav;


    XmlReader xmlReader;

    String xml;

    Dictionary<String, ExpandoObject> IDArray;

    ExpandoObject retour;

    /// <summary>
    /// Parses the whole document at once, so malformed XML throws here from XPathDocument rather
    /// than later in the query methods.
    /// </summary>
    public BRIDATOXml(String sxml, bool UTF8 = true)
    {
      retour = new ExpandoObject();

      MemoryStream stream;

      if (UTF8)
      {
        stream = new MemoryStream(Encoding.UTF8.GetBytes(sxml));
      }
      else
      {
        stream = new MemoryStream(Encoding.Default.GetBytes(sxml));
      }

      docNav = new XPathDocument(stream);
      nav = docNav.CreateNavigator();

    }

    void parseAll()
    {

      while (xmlReader.Read())
      {
        if (xmlReader.NodeType == XmlNodeType.Element)
        {
          parseElement(retour);
        }
      }

    }


    void parseElement(ExpandoObject objec)
    {

      bool array = false;
      int arrayNumber = 0;
      string arrayID = "";

      if (xmlReader.HasAttributes)
      {

        arrayNumber = 0;
        arrayID = "";

        Console.WriteLine("Attributes of <" + xmlReader.Name + ">");
        while (xmlReader.MoveToNextAttribute())
        {
          switch (xmlReader.Name)
          {
            case "SOAP_ENC:arrayType":
              {
                array = true;
                arrayNumber = Convert.ToInt32(xmlReader.Value.Split('[')[1].Split(']')[0]);
                break;
              }
            case "id":
              {
                arrayID = xmlReader.Value;

                break;
              }
          }

        }
        xmlReader.MoveToElement(); // Moves the reader back to the element node.
      }

      if (array)
      {
        ExpandoObject[] ret = new ExpandoObject[arrayNumber];

        AddProperty(objec, xmlReader.Name, ret);

        for (int as_ = 0; as_ < arrayNumber; as_++)
        {
          IDArray.Add(xmlReader.GetAttribute(0), ret[as_]);
        }


      }
      else
      {
        if (String.IsNullOrEmpty(arrayID))
        {
          AddProperty(objec, xmlReader.Name, xmlReader.Value);
        }
        else
        {
          AddProperty(IDArray[arrayID], xmlReader.Name, xmlReader.Value);
        }
      }


    }

    void parseArray(String id, ExpandoObject objec)
    {



      while (xmlReader.Read())
      {
        if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == id)
        {
          if (xmlReader.HasAttributes)
          {
            String str = xmlReader.GetAttribute(0);
            if (str.IndexOf("SOAP_ENC:arrayType") >= 0)
            {

            }
          }
        }
      }
    }

    /// <summary>
    /// Sets or overwrites a member through the expando's IDictionary&lt;string, object&gt; view, so
    /// a repeated name keeps only the last value instead of throwing.
    /// </summary>
    public static void AddProperty(ExpandoObject expando, string propertyName, object propertyValue)
    {
      // ExpandoObject supports IDictionary so we can extend it like this
      var expandoDict = expando as IDictionary<String, object>;
      if (expandoDict.ContainsKey(propertyName))
        expandoDict[propertyName] = propertyValue;
      else
        expandoDict.Add(propertyName, propertyValue);
    }

    /// <summary>
    /// Moves the iterator iposition + 1 times, and r stays true only if every step found a node.
    /// For example, iposition 2 with three matches returns the third node's text, while with two
    /// matches it returns "".
    /// </summary>
    public string getvalue(string path, int iposition = 0)
    {


      // An invalid XPath expression throws from Select and ends in the empty-string return.
      try
      {
        XPathNodeIterator n = nav.Select(path);
        bool r = true;
        for (int i = 0; i < (iposition + 1); i++)
        {
          r &= n.MoveNext();
        }
        if (r)
        { return n.Current.Value; }
        return "";

      }
      catch { }

      return "";

    }

    /// <summary>
    /// Number of nodes matching path, or 0 if the expression is invalid.
    /// </summary>
    public int getCount(string path)
    {
      try
      {
        XPathNodeIterator n = nav.Select(path);
        return n.Count;

      }
      catch { }

      return 0;

    }



  }

}
