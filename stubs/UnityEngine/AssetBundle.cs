// Stand-in for Unity's AssetBundle. A stand-in bundle file is its main asset as it is: a PNG or JPEG image gives a
// Texture2D; a file whose first line is "#prefab" gives a prefab (a blank template named after the file that stands
// for prefab content, as Resources.Load gives); anything else gives a TextAsset holding the file's bytes.
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		const string PrefabMark = "#prefab";
		byte[] _bytes;
		Object _mainAsset;

		internal static AssetBundle FromBytes(string fileName, byte[] bytes)
		{
			return new AssetBundle { name = fileName, _bytes = bytes };
		}

		public static AssetBundle LoadFromFile(string path)
		{
			return File.Exists(path) ? FromBytes(Path.GetFileName(path), File.ReadAllBytes(path)) : null;
		}

		public Object mainAsset
		{
			get
			{
				if ((object)_mainAsset == null && _bytes != null) _mainAsset = Load();
				return _mainAsset;
			}
		}

		Object Load()
		{
			string assetName = name.Split('.')[0];
			var texture = new Texture2D(2, 2);
			if (texture.LoadImage(_bytes))
			{
				texture.name = assetName;
				return texture;
			}
			if (_bytes.Length >= PrefabMark.Length && Encoding.ASCII.GetString(_bytes, 0, PrefabMark.Length) == PrefabMark)
			{
				GameObject prefab = new GameObject(assetName);
				prefab.isAsset = true;
				prefab.isContent = true;
				return prefab;
			}
			return new TextAsset(_bytes) { name = assetName };
		}

		/// <summary>Frees the bundle; with true the asset taken from it is destroyed as well.</summary>
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects && (object)_mainAsset != null) DestroyImmediate(_mainAsset);
			_bytes = null;
		}
	}
}
