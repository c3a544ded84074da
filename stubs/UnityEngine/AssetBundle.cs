// Stand-in for Unity's AssetBundle. A stand-in bundle file is its main asset as it is: a PNG or JPEG image gives a
// Texture2D; a file whose first line is "#prefab" gives a prefab (a blank template named after the file that stands
// for prefab content, as Resources.Load gives; a line "Component.field = file ..." puts the assets of those files beside
// the bundle into that array field of the prefab's component); anything else gives a TextAsset holding the file's bytes.
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		const string PrefabMark = "#prefab";
		byte[] _bytes;
		string _folder;
		Object _mainAsset;

		internal static AssetBundle FromBytes(string fileName, byte[] bytes)
		{
			return new AssetBundle { name = fileName, _bytes = bytes };
		}

		public static AssetBundle LoadFromFile(string path)
		{
			if (!File.Exists(path)) return null;
			AssetBundle bundle = FromBytes(Path.GetFileName(path), File.ReadAllBytes(path));
			bundle._folder = Path.GetDirectoryName(path);
			return bundle;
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
				// "Component.field = file ...": the prefab's component holds the assets of those files beside the bundle.
				foreach (string line in Encoding.UTF8.GetString(_bytes).Split('\n'))
				{
					string[] sides = line.Split('=');
					string[] target = sides[0].Trim().Split('.');
					if (sides.Length != 2 || target.Length != 2 || _folder == null) continue;
					System.Type type = System.AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(target[0])).FirstOrDefault(t => t != null);
					System.Reflection.FieldInfo field = type?.GetField(target[1], System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
					if (field == null || !field.FieldType.IsArray) continue;
					string[] files = sides[1].Trim().Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
					System.Array assets = System.Array.CreateInstance(field.FieldType.GetElementType(), files.Length);
					for (int i = 0; i < files.Length; i++)
						assets.SetValue(FromBytes(files[i], File.ReadAllBytes(Path.Combine(_folder, files[i]))).mainAsset, i);
					field.SetValue(prefab.GetComponent(type), assets);
				}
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
