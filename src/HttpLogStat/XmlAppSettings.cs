/*
 * Keeps application settings in an XML document as elements nested under one root element and
 * addressed by dot-separated paths. The constructors either load a file or build a new document.
 * LoadFromFile and CreateRootNode set the root that every path lookup starts from, so until one of
 * them succeeds the getters return their defaults and the setters return false. Each setter calls
 * CreatePath, which walks the path and appends any missing element, then stores the value as that
 * element's text. Each getter calls GetNodeByPath, which only walks the path, then parses the text
 * or falls back to the default it was given.
 */
using System;
using System.Windows.Forms;

namespace HttpLogStat
{
  class XmlAppSettings
  {
    /// <summary>
    /// Element that every path is resolved from; it is null until LoadFromFile or CreateRootNode
    /// assigns it.
    /// </summary>
    System.Xml.XmlNode privRootNode;
    System.Xml.XmlDocument privXML      = new System.Xml.XmlDocument();

    /// <summary>
    /// Text that SetValue(bool) writes for true; GetValueBool also accepts it, ignoring case,
    /// alongside its fixed true forms.
    /// </summary>
    public string privTrueValue = "1";
    /// <summary>
    /// Only writing uses this; reading never compares against it, because any text not recognised
    /// as true reads as false.
    /// </summary>
    public string privFalseValue = "0";

    /// <summary>
    /// Holds only the XML declaration and no root, so path methods return null until CreateRootNode
    /// is called.
    /// </summary>
    public XmlAppSettings()				// new XmlDocument
    {
      CreateXmlDeclaration("utf-8");
    }

    public XmlAppSettings(string sFileName) // load from file
    {
      // A failed load, or a root with no children, leads to an attempt at a fresh document with a
      // gAppSettings root; any exception from that attempt is swallowed.
      if (!LoadFromFile(sFileName))
      { // create new
        try
        {
          CreateXmlDeclaration("utf-8");
          CreateRootNode("gAppSettings");
        }
        catch
        {
        }
      }
    }

    public bool LoadFromFile(string sFileName)
    {
      try
      {
        privXML.Load(sFileName);

        // The root is the document element, whatever declaration or comments come before it.
        privRootNode = privXML.DocumentElement;

        // A root without children counts as a failed load, even though privRootNode already points
        // to it.
        if (!privRootNode.HasChildNodes) { return false; }

        return true;
      }
      catch
      {
        // A missing file or malformed XML ends up here as false.
        return false;
      }
    }

    public bool SaveToFile(string sFileName)
    {
      try
      {
        privXML.Save(sFileName);
        return true;
      }
      catch
      {
        // Any I/O or serialisation error is reported only as false.
        return false;
      }
    }

    public void SetTrueFalseValues (string sTrueValue, string sFalseValue)
    {
      privTrueValue = sTrueValue;
      privFalseValue = sFalseValue;
    }

    public void CreateXmlDeclaration(string sEncoding)
    {
      System.Xml.XmlDeclaration xNode = privXML.CreateXmlDeclaration("1.0", sEncoding, null);
      privXML.AppendChild(xNode);
    }

    public void CreateRootNode(string sRootNodeName)
    {
      System.Xml.XmlElement xRoot = privXML.CreateElement(sRootNodeName);
      privRootNode = privXML.AppendChild(xRoot);
    }

    public void Clear()
    {
      // Removes every node, the declaration included.
      privXML.RemoveAll();
    }

    /* Summary: Создает дочерний узел с указанным именем, если еще не существует.
        */
    System.Xml.XmlNode CreateChildNodeByName(System.Xml.XmlNode Node, string sNodeName)
    {
      if (Node == null) { return null; }

      // проверить - а вдруг уже существует такой узел?...
      if (Node.HasChildNodes)
      {
        // Compares the Name of each child exactly and case-sensitively; if names are duplicated,
        // the first match is reused and nothing is appended.
        for (int i = 0; i < Node.ChildNodes.Count; i++)
        {
          if (sNodeName == Node.ChildNodes[i].Name)
          {
            return Node.ChildNodes[i];
          }
        }
      }

      // не нашли узел с заданным именем - создадим этот узел...
      System.Xml.XmlElement xChildNode = privXML.CreateElement(sNodeName);
      // Reached only when no child matched, so repeated calls with the same name never create a
      // second sibling.
      return Node.AppendChild(xChildNode);
    }

    /* Summary: Создает узел по указанному пути (если нет уже такого узла)
        e.g. "hlstat.logfile.0"
        */
    public System.Xml.XmlNode CreatePath(string sPath)
    {
      System.Xml.XmlNode CurNode = privRootNode;
      System.Xml.XmlNode NewNode = null;

      if (privRootNode == null) { return null; }
      // A blank or whitespace-only path returns null, while a null path throws at Trim.
      if (sPath.Trim() == "") { return null; }

      // For "a.b" the result is root → a → b: each segment reuses an existing child or appends a
      // new one, and the node for the last segment is returned.
      string[] aPath = sPath.Split('.');

      for (int i = 0; i < aPath.Length; i++)
      {
        NewNode = CreateChildNodeByName(CurNode, aPath[i]);
        if (NewNode == null) { return null; }
        CurNode = NewNode;
      }

      return NewNode;
    }

    /* Summary: Возвращает дочерний узел с указанным именем или null.
        */
    System.Xml.XmlNode GetChildNodeByName(System.Xml.XmlNode Node, string sNodeName)
    {
      if (Node == null) { return null; }

      if (!Node.HasChildNodes) { return null; }

      for (int i = 0; i < Node.ChildNodes.Count; i++)
      {
        if (sNodeName == Node.ChildNodes[i].Name)
        {
          return Node.ChildNodes[i];
        }
      }

      return null;
    }

    /* Summary: Возвращает узел по указанному пути или null.
        e.g. "hlstat.logfile.0"
        */
    public System.Xml.XmlNode GetNodeByPath(string sPath)
    {
      System.Xml.XmlNode CurNode = privRootNode;
      System.Xml.XmlNode NewNode = null;

      if (privRootNode == null) { return null; }
      if (sPath.Trim() == "") { return null; }

      string[] aPath = sPath.Split('.');

      for (int i = 0; i < aPath.Length; i++)
      {
        // Stops with null at the first missing segment and creates nothing, so reading never
        // changes the document.
        NewNode = GetChildNodeByName(CurNode, aPath[i]);
        if (NewNode == null) { return null; }
        CurNode = NewNode;
      }

      return NewNode;
    }

    public string GetValueString(string sPath, string sDefaultValue)
    {
      // InnerText joins the text of every descendant, so a path that ends at an element with
      // children returns their texts run together.
      System.Xml.XmlNode node = GetNodeByPath(sPath);
      if (node != null)
      {
        // по пути найден узел в структуре xml документа
        return node.InnerText;
      }
      return sDefaultValue;
    }

    public string GetValueString(string sPath)
    {
      return GetValueString(sPath, null);
    }

    public int GetValueInt(string sPath, int iDefaultValue = 0)
    {
      System.Xml.XmlNode node = GetNodeByPath(sPath);
      if (node != null)
      {
        // по пути найден узел в структуре xml документа
        int iVal;
        try
        {
          // Convert.ToInt32 throws on empty or non-numeric text and on values outside the int
          // range, such as "3000000000"; each of these cases returns the default.
          iVal = Convert.ToInt32(node.InnerText);
        }
        catch
        {
          iVal = iDefaultValue;
        }
        return iVal;
      }
      else
      {
        return iDefaultValue;
      }

    }

    public long GetValueLong(string sPath, long iDefaultValue)
    {
      System.Xml.XmlNode node = GetNodeByPath(sPath);
      if (node != null)
      {
        // по пути найден узел в структуре xml документа
        long iVal;
        try
        {
          // Same fallback as GetValueInt, with the parse range widened to long.
          iVal = Convert.ToInt64(node.InnerText);
        }
        catch
        {
          iVal = iDefaultValue;
        }
        return iVal;
      }
      else
      {
        return iDefaultValue;
      }

    }

    public uint GetValueUInt(string sPath, uint iDefaultValue)
    {
      System.Xml.XmlNode node = GetNodeByPath(sPath);
      if (node != null)
      {
        // по пути найден узел в структуре xml документа
        uint iVal;
        try
        {
          // Text such as "-1" overflows uint and so returns the default.
          iVal = Convert.ToUInt32(node.InnerText);
        }
        catch
        {
          iVal = iDefaultValue;
        }
        return iVal;
      }
      else
      {
        return iDefaultValue;
      }
    }

    public ulong GetValueULong(string sPath, ulong iDefaultValue)
    {
      System.Xml.XmlNode node = GetNodeByPath(sPath);
      if (node != null)
      {
        // по пути найден узел в структуре xml документа
        ulong iVal;
        try
        {
          // Negative or non-numeric text returns the default, the same way as in GetValueUInt.
          iVal = Convert.ToUInt64(node.InnerText);
        }
        catch
        {
          iVal = iDefaultValue;
        }
        return iVal;
      }
      else
      {
        return iDefaultValue;
      }
    }

    public bool GetValueBool(string sPath, bool bDefaultValue = false)
    {
      System.Xml.XmlNode node = GetNodeByPath(sPath);
      if (node != null)
      {
        // по пути найден узел в структуре xml документа
        bool bVal;
        try
        {
          // Surrounding spaces and case are ignored, so " Yes " becomes "yes" and reads as true;
          // "0", "no" or any other text reads as false.
          string sVal = node.InnerText.Trim().ToLower();
          bVal = (sVal == "1" || 
              sVal == "true" || 
              sVal == "yes" || 
              sVal == "y" ||
              sVal == privTrueValue.ToLower()
              );
        }
        catch
        {
          bVal = bDefaultValue;
        }
        return bVal;
      }
      else
      {
        return bDefaultValue;
      }
    }

    public System.Collections.Generic.List<string> GetValueListOfStrings(string sPath)
    {
      System.Xml.XmlNode node = GetNodeByPath(sPath);
      System.Collections.Generic.List<string> res = new System.Collections.Generic.List<string>();
      if (node != null)
      {

        // SetValue writes each element followed by this separator character; RemoveEmptyEntries
        // drops the empty piece after the last separator, and any empty elements that were written
        // are dropped as well.
        string[] delim = new string[] { "\u0010" };
        string[] s = new string[] { };
        s = node.InnerText.Split(delim, StringSplitOptions.RemoveEmptyEntries);
        foreach (string v in s)
        {
          res.Add(v);
        }
        return res;

      }
      return res; // empty list
    }

    public string[] GetValueStringArray(string sPath, bool bToLowerCase)
    {
      System.Xml.XmlNode node = GetNodeByPath(sPath);
      System.Collections.Generic.List<string> res = new System.Collections.Generic.List<string>();
      if (node != null)
      {

        string[] delim = new string[] { "\u0010" };
        if (bToLowerCase)
        {
          // Lower-cases the whole text before splitting, so every element comes back in lower
          // case.
          return node.InnerText.ToLower().Split(delim, StringSplitOptions.RemoveEmptyEntries);
        }
        else
        {
          return node.InnerText.Split(delim, StringSplitOptions.RemoveEmptyEntries);
        }
      }
      // A missing node returns an empty array, never null.
      return new string[]{}; // пустой массив
    }


    public bool SetValue(string sPath, string sValue)
    {
      // Creates any missing part of the path, then replaces all content of the element with the
      // new text.
      System.Xml.XmlNode nNew = CreatePath(sPath);
      if (nNew != null)
      {
        nNew.InnerText = sValue;
        // Loading drops a text of only blanks unless the element asks to keep it.
        if (sValue != null && sValue.Length > 0 && sValue.Trim().Length == 0)
        {
          ((System.Xml.XmlElement)nNew).SetAttribute("xml:space", "preserve");
        }
        return true;
      }
      return false;
    }

    public bool SetValue(string sPath, int iValue)
    {
      // Stored as the culture-formatted decimal text that GetValueInt reads back.
      System.Xml.XmlNode nNew = CreatePath(sPath);
      if (nNew != null)
      {
        nNew.InnerText = iValue.ToString();
        return true;
      }
      return false;
    }

    public bool SetValue(string sPath, long iValue)
    {
      System.Xml.XmlNode nNew = CreatePath(sPath);
      if (nNew != null)
      {
        nNew.InnerText = iValue.ToString();
        return true;
      }
      return false;
    }

    public bool SetValue(string sPath, uint iValue)
    {
      System.Xml.XmlNode nNew = CreatePath(sPath);
      if (nNew != null)
      {
        nNew.InnerText = iValue.ToString();
        return true;
      }
      return false;
    }

    public bool SetValue(string sPath, ulong iValue)
    {
      System.Xml.XmlNode nNew = CreatePath(sPath);
      if (nNew != null)
      {
        nNew.InnerText = iValue.ToString();
        return true;
      }
      return false;
    }

    public bool SetValue(string sPath, bool bValue)
    {
      System.Xml.XmlNode nNew = CreatePath(sPath);
      if (nNew != null)
      {
        // With the default values, true is stored as "1" and false as "0"; SetTrueFalseValues
        // changes both.
        nNew.InnerText = (bValue ? privTrueValue : privFalseValue);
        return true;
      }
      return false;
    }

    public bool SetValue(string sPath, System.Collections.Generic.List<string> lsValue)
    {
      System.Xml.XmlNode nNew = CreatePath(sPath);
      if (nNew != null)
      {
        string str = "";
        foreach (string sVal in lsValue)
        {
          // The list ["a", "b"] is stored as a, separator, b, separator; a list with no elements
          // stores empty text, which reads back as an empty list.
          str += sVal + "\u0010"; // разделитель элментов массива
        }
        nNew.InnerText = str;
        return true;
      }
      return false;
    }

    public bool SetValue(string sPath, string[] saValue)
    {
      System.Xml.XmlNode nNew = CreatePath(sPath);
      if (nNew != null)
      {
        // Uses the same format as the List overload, so either GetValueListOfStrings or
        // GetValueStringArray can read the value back.
        string str = "";
        foreach (string sVal in saValue)
        {
          str += sVal + "\u0010"; // разделитель элментов массива
        }
        nNew.InnerText = str;
        return true;
      }
      return false;
    }

  }

}
