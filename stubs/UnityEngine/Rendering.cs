// Stand-in for Unity's rendering types (Camera, Renderer, MeshRenderer, Material, Texture, Texture2D, TextureFormat,
// RenderTexture, Sprite, Font, Graphics). Nothing is drawn. Cameras map world and screen points with an orthographic
// projection (the UI cameras' kind); textures hold the encoded image they were given and read its size from the
// PNG or JPEG header.
using System;

namespace UnityEngine
{
	public enum TextureFormat
	{
		ARGB32 = 5,
		RGB565 = 7,
	}

	public class Texture : Object
	{
		public int width { get; internal set; }

		public int height { get; internal set; }
	}

	public class Texture2D : Texture
	{
		byte[] _image;

		/// <summary>Stand-in only: the blank placeholder that Resources.Load and the filling-in of content make.</summary>
		public Texture2D()
			: this(2, 2)
		{
		}

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
			: this(width, height)
		{
		}

		/// <summary>Takes a PNG or JPEG image; other data gives false and Unity's 8x8 error texture.</summary>
		public bool LoadImage(byte[] data)
		{
			int w, h;
			if (data == null || !(PngSize(data, out w, out h) || JpegSize(data, out w, out h)))
			{
				width = height = 8;
				_image = null;
				return false;
			}
			width = w;
			height = h;
			_image = data;
			return true;
		}

		// The stand-in keeps no pixels: it hands back the image it was given.
		public byte[] EncodeToPNG()
		{
			return _image ?? Array.Empty<byte>();
		}

		public byte[] EncodeToJPG()
		{
			return _image ?? Array.Empty<byte>();
		}

		static bool PngSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			byte[] signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
			if (d.Length < 24 || !d.AsSpan(0, 8).SequenceEqual(signature) || d[12] != 'I' || d[13] != 'H' || d[14] != 'D' || d[15] != 'R')
			{
				return false;
			}
			w = BigEndian(d, 16, 4);
			h = BigEndian(d, 20, 4);
			return w > 0 && h > 0;
		}

		static bool JpegSize(byte[] d, out int w, out int h)
		{
			w = h = 0;
			if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
			int i = 2;
			while (i + 3 < d.Length)
			{
				if (d[i] != 0xFF) return false;
				byte marker = d[i + 1];
				if (marker == 0xFF)
				{
					i++;
					continue;
				}
				if (marker == 0x01 || (marker >= 0xD0 && marker <= 0xD8))
				{
					i += 2;
					continue;
				}
				if (marker == 0xD9 || marker == 0xDA) return false;
				int length = BigEndian(d, i + 2, 2);
				bool frame = marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC;
				if (frame && i + 9 <= d.Length)
				{
					h = BigEndian(d, i + 5, 2);
					w = BigEndian(d, i + 7, 2);
					return w > 0 && h > 0;
				}
				i += 2 + length;
			}
			return false;
		}

		static int BigEndian(byte[] d, int at, int count)
		{
			int value = 0;
			for (int k = 0; k < count; k++) value = (value << 8) | d[at + k];
			return value;
		}
	}

	public class RenderTexture : Texture
	{
	}

	public class Sprite : Object
	{
	}

	public class Font : Object
	{
	}

	public class Material : Object
	{
		public Color color { get; set; } = Color.white;

		public Texture mainTexture { get; set; }

		public int renderQueue { get; set; } = -1;

		public void SetMatrix(string name, Matrix4x4 matrix)
		{
		}
	}

	public class Renderer : Component
	{
		Material[] _materials;

		/// <summary>The renderer's material; a blank one when no asset gave it.</summary>
		public Material material
		{
			get { return sharedMaterial; }
			set { sharedMaterials = new[] { value }; }
		}

		public Material sharedMaterial
		{
			get { return sharedMaterials[0]; }
		}

		public Material[] sharedMaterials
		{
			get { return _materials ??= new[] { new Material { name = name } }; }
			set { _materials = value; }
		}

		public string sortingLayerName { get; set; } = "Default";

		public int sortingOrder { get; set; }
	}

	public class MeshRenderer : Renderer
	{
	}

	public static class Graphics
	{
		public static void Blit(Texture source, RenderTexture dest, Material mat)
		{
		}
	}

	public class Camera : Behaviour
	{
		static readonly System.Collections.Generic.List<Camera> cameras = new System.Collections.Generic.List<Camera>();
		float _aspect = -1f;

		public Camera()
		{
			cameras.Add(this);
		}

		/// <summary>The first enabled camera tagged "MainCamera" on an active object.</summary>
		public static Camera main
		{
			get
			{
				cameras.RemoveAll(c => c == null);
				return cameras.Find(c => c.isActiveAndEnabled && c.CompareTag("MainCamera"));
			}
		}

		public float orthographicSize { get; set; } = 5f;

		public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

		public int pixelWidth
		{
			get { return (int)(rect.width * Screen.width); }
		}

		public int pixelHeight
		{
			get { return (int)(rect.height * Screen.height); }
		}

		public float aspect
		{
			get { return _aspect > 0f ? _aspect : (float)pixelWidth / pixelHeight; }
			set { _aspect = value; }
		}

		// UI cameras are not rotated: world and camera axes are taken as the same.
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = position - transform.position;
			return new Vector3(
				rect.x * Screen.width + (local.x / (orthographicSize * aspect) + 1f) * 0.5f * pixelWidth,
				rect.y * Screen.height + (local.y / orthographicSize + 1f) * 0.5f * pixelHeight,
				local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Vector3 local = new Vector3(
				((position.x - rect.x * Screen.width) / pixelWidth * 2f - 1f) * orthographicSize * aspect,
				((position.y - rect.y * Screen.height) / pixelHeight * 2f - 1f) * orthographicSize,
				position.z);
			return transform.position + local;
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), new Vector3(0f, 0f, 1f));
		}
	}
}
