/*
 * Keeps a static cache of picture records keyed by mid and persists it as an XML file in the
 * temporary cache folder. AddPicture updates the in-memory SortedList. Save renders the list into
 * a shared StringBuilder and writes it to the file. Load replaces the list with the file's
 * contents, and Flush clears both. Reading goes through ReadXml, Parse and ParseAttributes, which
 * rebuild one Picture per picture element.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public class Versioning
{
    private static string _path = Application.temporaryCachePath + "/versions.xml";
    /// <summary>
    /// Shared buffer for WriteXml; Save and ReadXml empty it so each save starts from nothing.
    /// </summary>
    private static StringBuilder _contents = new StringBuilder();
    private static SortedList<string, Picture> _dictionary = new SortedList<string, Picture>();

    public static void Save()
    {
        try
        {
            WriteXml();

            using (StreamWriter sw = File.CreateText(_path))
            {
                sw.Write(_contents.ToString());
                sw.Close();
            }
        }
        catch (Exception e)
        {
            Logger.LogWarning(e.Message);
            Logger.LogError(e.StackTrace);
        }
        // Runs even after a failed write, so a partial document never carries into the next Save.
        _contents.Remove(0, _contents.Length);
    }

    public static void Flush()
    {
        try
        {
            File.Delete(_path);
            dictionary.Clear();
        }
        catch (Exception e)
        {
            Logger.LogWarning(e.StackTrace);
            Logger.LogError(e.Message);
        }
    }

    public static bool Load()
    {
        try
        {
            if (File.Exists(_path))
            {
                // An empty file makes ReadXml return null, so Load then returns false; a missing
                // file leaves the current list untouched.
                _dictionary = ReadXml(_path);
            }
        }
        catch (Exception e)
        {
            // Any read or parse failure, such as a repeated mid, deletes the file so the next Load
            // finds none.
            Logger.LogWarning(e.Message);
            Logger.LogError(e.StackTrace);

            File.Delete(_path);
        }

        return _dictionary != null;
    }

    public static void AddPicture(Picture pic)
    {
        // Stamps the current time and overwrites any entry that has the same mid.
        pic.date = DateTime.Now;
        _dictionary[pic.mid] = pic;
    }

    public void Test()
    {
        for (int i = 0; i < 5; ++i)
        {
            AddPicture(new Picture() { revision = i.ToString(), filename = i + ".png", mid = i.ToString() });
        }

        Save();

        SortedList<string, Picture> loadsl = ReadXml(_path);

        if (loadsl.Count != _dictionary.Count)
        {
            Console.WriteLine("error!");
        }

        foreach (var idx in loadsl)
        {
            Picture img = _dictionary[idx.Key];

            if (img != idx.Value)
            {
                Console.WriteLine("error!");
            }
        }

    }

    public class Picture
    {
        public string revision;
        public string filename;
        public string mid;
        public DateTime date;

        public override bool Equals(object o)
        {
            if (o is Picture)
            {
                Picture v = o as Picture;
                // Dates compare by their formatted strings, so two times that format alike count
                // as equal.
                return mid == v.mid && revision == v.revision && filename == v.filename && date.ToString() == v.date.ToString();
            }

            return base.Equals(o);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static bool operator ==(Picture lhs, Picture rhs)
        {
            return lhs.Equals(rhs);
        }

        public static bool operator !=(Picture lhs, Picture rhs)
        {
            return !lhs.Equals(rhs);
        }
    }

    public static SortedList<string, Picture> dictionary
    {
        get { return _dictionary; }
    }

    static void WriteXml()
    {
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.IndentChars = "\t";
        settings.Indent = true;
        settings.NewLineChars = "\n";
        settings.Encoding = Encoding.UTF8;

        using (XmlWriter writer = XmlWriter.Create(_contents, settings))
        {
            writer.WriteStartDocument();
            // Each entry becomes one picture element under the prefixed root, with mid, filename,
            // revision and date as attributes; the date is written with ToString and read back
            // with TryParse.
            writer.WriteStartElement("pf", "root", "http://ns");
            foreach (var i in _dictionary)
            {
                writer.WriteStartElement("picture");
                writer.WriteAttributeString(null, "mid", null, i.Key.ToString());
                writer.WriteAttributeString(null, "filename", null, i.Value.filename);
                writer.WriteAttributeString(null, "revision", null, i.Value.revision);
                writer.WriteAttributeString(null, "date", null, i.Value.date.ToString());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();

            writer.Flush();
        }
    }

    static SortedList<string, Picture> ReadXml(string path)
    {
        SortedList<string, Picture> sortList = null;

        using (StreamReader sr = File.OpenText(path))
        {
            string ctx = sr.ReadToEnd();

            if (ctx == null || ctx.Length == 0)
            {
                return null;
            }

            XmlReaderSettings settings = new XmlReaderSettings();
            // DTD processing is refused, and whitespace and comments are skipped so only real
            // nodes reach Parse.
            settings.ProhibitDtd = true;
            settings.IgnoreWhitespace = true;
            settings.IgnoreComments = true;

            using (XmlReader reader = XmlReader.Create(new StringReader(ctx), settings))
            {
                _contents.Remove(0, _contents.Length);

                sortList = Parse(reader);
            }

            sr.Close();
        }

        return sortList;
    }

    static SortedList<string, Picture> Parse(XmlReader reader)
    {
        SortedList<string, Picture> sortList = new SortedList<string, Picture>();

        string currentNodeName = string.Empty;

        while (reader.Read())
        {
            switch (reader.NodeType)
            {
                case XmlNodeType.Element: // The node is an element.
                    currentNodeName = reader.Name;
                    if (currentNodeName == "picture")
                    {
                        Picture img = ParseAttributes(reader);
                        // SortedList.Add throws on a repeated mid, and a picture element without
                        // attributes yields null from ParseAttributes, so either case fails the
                        // whole read.
                        sortList.Add(img.mid, img);
                    }
                    break;
                case XmlNodeType.ProcessingInstruction:
                case XmlNodeType.XmlDeclaration:
                    break;
                case XmlNodeType.Whitespace:
                    break;
            }
        }

        return sortList;
    }

    static Picture ParseAttributes(XmlReader reader)
    {
        if (!reader.HasAttributes)
            return null;

        Picture pic = new Picture();

        // Unknown attribute names are ignored, and missing ones leave their fields null.
        while (reader.MoveToNextAttribute())
        {
            switch (reader.Name)
            {
                case "mid":
                    pic.mid = reader.Value;
                    break;
                case "filename":
                    pic.filename = reader.Value;
                    break;
                case "revision":
                    pic.revision = reader.Value;
                    break;
                case "date":
                    // Text that does not parse leaves date at DateTime's default value.
                    DateTime.TryParse(reader.Value, out pic.date);
                    break;
            }
        }
        return pic;
    }
}
