// Stand-in for the Unity engine (not Unity itself): the transform hierarchy. Rotation is about z only.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        [NonSerialized] Transform m_parent;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Transform parent { get { return m_parent; } }
        public Transform root { get { return m_parent == null ? this : m_parent.root; } }

        public Vector3 position
        {
            // Only parents' positions and rotations compose here, as there is no scale; in Unity a
            // parent's scale also stretches the child's offset.
            get { return m_parent == null ? localPosition : m_parent.position + m_parent.rotation * localPosition; }
            set { localPosition = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * (value - m_parent.position); }
        }

        public Quaternion rotation
        {
            get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
            set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
        }

        /// <summary>Keeps the world position and rotation.</summary>
        public void SetParent(Transform p)
        {
            Vector3 pos = position; Quaternion rot = rotation;
            SetParentLocal(p);
            position = pos; rotation = rot;
        }

        internal void SetParentLocal(Transform p)
        {
            if (m_parent != null) m_parent.children.Remove(this);
            m_parent = p;
            if (p != null) p.children.Add(this);
        }

        internal void TakeOver(Transform old)
        {
            localPosition = old.localPosition; localRotation = old.localRotation;
            children = old.children;
            foreach (var c in children) c.m_parent = this;
            m_parent = old.m_parent;
            if (m_parent != null) m_parent.children[m_parent.children.IndexOf(old)] = this;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100, 100);
        public Vector2 pivot = new Vector2(0.5f, 0.5f);

        /// <summary>Bottom-left, top-left, top-right, bottom-right, in local space.</summary>
        public void GetLocalCorners(Vector3[] fourCornersArray)
        {
            // Size comes straight from sizeDelta, which in Unity matches the rect only when the
            // anchors meet at one point.
            float x0 = -pivot.x * sizeDelta.x, y0 = -pivot.y * sizeDelta.y;
            float x1 = x0 + sizeDelta.x, y1 = y0 + sizeDelta.y;
            fourCornersArray[0] = new Vector3(x0, y0);
            fourCornersArray[1] = new Vector3(x0, y1);
            fourCornersArray[2] = new Vector3(x1, y1);
            fourCornersArray[3] = new Vector3(x1, y0);
        }
    }
}
