using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The item list of one MUL file. A MUL is text, one item a line: "name,priority" (blank lines and
/// lines starting with '#' are skipped). Item "name" is the zip archive fetched from
/// baseUrl + name + ".bytes.unity3d" and unpacked into its own cache folder, cacheRoot + name; the
/// archive holds the resources under their relative paths (e.g. AssetBundles/MapData/...).
/// Priority is the chapter from which on an item is needed: 0 is always needed.
/// </summary>
public class UDownloadList
{
    public class Item
    {
        public string _path;        // item name, the key of _history
        public string _baseUrl;     // url the archive is fetched from (without the file name)
        public string _cachePath;   // folder the archive is unpacked into
        public int _priority;

        public Item(string path, string baseUrl, string cachePath, int priority)
        {
            _path = path;
            _baseUrl = baseUrl;
            _cachePath = cachePath;
            _priority = priority;
        }

        public bool isCached
        {
            get { return System.IO.Directory.Exists(_cachePath); }
        }
    }

    /// <summary>
    /// Sub folder of the CDN's AssetBundles/ that holds this platform's files.
    /// </summary>
    public static string targetName = "Android";

    /// <summary>
    /// Every item known to be in the cache, by name; resources are looked up through it.
    /// </summary>
    public static Dictionary<string, Item> _history = new Dictionary<string, Item>();

    public List<Item> items = new List<Item>();

    public UDownloadList(string text, string baseUrl, string cacheRoot)
    {
        foreach (string line in text.Split('\n'))
        {
            string l = line.Trim();
            if (l.Length == 0 || l.StartsWith("#"))
            {
                continue;
            }
            string[] parts = l.Split(',');
            int priority = parts.Length > 1 ? int.Parse(parts[1].Trim()) : 0;
            string name = parts[0].Trim();
            Item item = new Item(name, baseUrl, cacheRoot + name, priority);
            items.Add(item);
            if (item.isCached)
            {
                _history[name] = item;
            }
        }
    }
}
