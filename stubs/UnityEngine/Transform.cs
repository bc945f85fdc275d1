// Stand-in for the Unity engine: Transform and RectTransform (a hierarchy of local values, world values derived).
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Transform p;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get => p; set => SetParent(value); }
		public void SetParent(Transform parent)
		{
			Vector3 wp = position, ws = lossyScale;
			Quaternion wr = rotation;
			bool was = go.activeInHierarchy;
			p?.children.Remove(this);
			p = parent;
			p?.children.Add(this);
			position = wp;
			rotation = wr;
			var s = p is null ? Vector3.one : p.lossyScale;
			localScale = new Vector3(ws.x / s.x, ws.y / s.y, ws.z / s.z);
			if (was != go.activeInHierarchy) Host.ActiveChanged(go, !was);
		}
		public Transform root => p is null ? this : p.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Vector3 lossyScale => p is null ? localScale : Vector3.Scale(p.lossyScale, localScale);
		public Vector3 TransformPoint(Vector3 v) => position + rotation * Vector3.Scale(lossyScale, v);
		public Vector3 InverseTransformPoint(Vector3 v)
		{
			var l = Quaternion.Inverse(rotation) * (v - position);
			var s = lossyScale;
			return new Vector3(l.x / s.x, l.y / s.y, l.z / s.z);
		}
		public Vector3 position
		{
			get => p is null ? localPosition : p.TransformPoint(localPosition);
			set => localPosition = p is null ? value : p.InverseTransformPoint(value);
		}
		public Quaternion rotation
		{
			get => p is null ? localRotation : p.rotation * localRotation;
			set => localRotation = p is null ? value : Quaternion.Inverse(p.rotation) * value;
		}
		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
		public Vector3 localEulerAngles => localRotation.eulerAngles;
		public Vector3 forward => rotation * Vector3.forward;
		public Vector3 right => rotation * Vector3.right;
		public Vector3 up => rotation * Vector3.up;
		public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta = new Vector2(100, 100);
		/// <summary>
		/// Here anchoredPosition is simply the x and y of localPosition. Unity measures it from the
		/// anchors, so the two need not match there.
		/// </summary>
		public Vector2 anchoredPosition { get => localPosition; set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
		/// <summary>
		/// This rect is always centred on the origin; in Unity that holds only for a pivot of (0.5,
		/// 0.5).
		/// </summary>
		public Rect rect => new Rect { x = -sizeDelta.x / 2, y = -sizeDelta.y / 2, width = sizeDelta.x, height = sizeDelta.y };
	}
}
