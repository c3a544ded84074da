// Stand-in for the Unity engine: Transform (the object tree, local and world position/rotation/scale, matrices).
// On an object that stands for scene or prefab content, Find creates the child it is asked for.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		Transform _parent;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 _localPosition = Vector3.zero;
		Quaternion _localRotation = Quaternion.identity;
		Vector3 _localScale = Vector3.one;

		internal Transform() { }

		public Transform parent
		{
			get { return _parent; }
			set { SetParent(value, true); }
		}

		public void SetParent(Transform p) { SetParent(p, true); }

		public void SetParent(Transform p, bool worldPositionStays)
		{
			if ((object)p == _parent) return;
			for (Transform t = p; t != null; t = t._parent) if (t == this) return;
			Vector3 pos = position;
			Quaternion rot = rotation;
			Vector3 scale = lossyScale;
			bool was = go.activeInHierarchy;
			if (_parent != null) _parent.children.Remove(this);
			_parent = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays)
			{
				position = pos;
				rotation = rot;
				Vector3 ps = p == null ? Vector3.one : p.lossyScale;
				_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
			}
			Engine.ActiveChanged(go, was);
		}

		static float Div(float a, float b) { return b == 0f ? a : a / b; }

		public Transform root
		{
			get
			{
				Transform t = this;
				while (t._parent != null) t = t._parent;
				return t;
			}
		}

		public int childCount { get { return children.Count; } }
		/// <summary>
		/// An index out of range throws ArgumentOutOfRangeException from the list, where Unity
		/// throws UnityException.
		/// </summary>
		public Transform GetChild(int index) { return children[index]; }
		public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
		public Transform Find(string n)
		{
			Transform t = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = null;
				foreach (Transform c in t.children) if (!c.destroyed && c.name == part) { next = c; break; }
				if (next == null) next = Engine.CreateChildForContent(t, part);
				if (next == null) return null;
				t = next;
			}
			return t;
		}

		public Vector3 localPosition { get { return _localPosition; } set { _localPosition = value; } }
		public Quaternion localRotation { get { return _localRotation; } set { _localRotation = value; } }
		public Vector3 localScale { get { return _localScale; } set { _localScale = value; } }
		public Vector3 localEulerAngles { get { return _localRotation.eulerAngles; } set { _localRotation = Quaternion.Euler(value); } }

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 position
		{
			get { return _parent == null ? _localPosition : _parent.localToWorldMatrix.MultiplyPoint3x4(_localPosition); }
			set { _localPosition = _parent == null ? value : _parent.worldToLocalMatrix.MultiplyPoint3x4(value); }
		}

		public Quaternion rotation
		{
			get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
			set { _localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		internal Vector3 lossyScale
		{
			get { return _parent == null ? _localScale : Vector3.Scale(_parent.lossyScale, _localScale); }
		}

		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 m = Matrix4x4.TRS(_localPosition, _localRotation, _localScale);
				return _parent == null ? m : _parent.localToWorldMatrix * m;
			}
		}

		internal Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }

		public Vector3 InverseTransformPoint(Vector3 p) { return worldToLocalMatrix.MultiplyPoint3x4(p); }
	}
}
