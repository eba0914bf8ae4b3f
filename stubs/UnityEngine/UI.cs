// Stand-in for the Unity engine (not Unity itself): the UI and event types the scripts use. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        Sprite m_override;
        public Type type = Type.Simple;
        /// <summary>Shown instead of sprite while set.</summary>
        public Sprite overrideSprite { get { return m_override != null ? m_override : sprite; } set { m_override = value; } }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public struct SpriteState
    {
        public Sprite pressedSprite;
    }

    public class Button : MonoBehaviour
    {
        public SpriteState spriteState;
    }

    public struct UIVertex
    {
        public Vector3 position;
        public Color color;
        public Vector2 uv0;
    }

    /// <summary>The vertices and triangle indices of one UI element's mesh.</summary>
    public class VertexHelper
    {
        List<UIVertex> verts = new List<UIVertex>();
        List<int> indices = new List<int>();
        public int currentVertCount { get { return verts.Count; } }
        public int currentIndexCount { get { return indices.Count; } }
        public void Clear() { verts.Clear(); indices.Clear(); }
        public void AddVert(UIVertex v) { verts.Add(v); }
        public void AddTriangle(int a, int b, int c) { indices.Add(a); indices.Add(b); indices.Add(c); }
        public void PopulateUIVertex(ref UIVertex vertex, int i) { vertex = verts[i]; }
        public void AddUIVertexStream(List<UIVertex> vertices, List<int> newIndices)
        {
            int start = verts.Count;
            verts.AddRange(vertices);
            foreach (int i in newIndices) indices.Add(start + i);
        }
    }

    public abstract class BaseMeshEffect : MonoBehaviour
    {
        /// <summary>
        /// In Unity the Graphic on the same object calls this whenever it rebuilds its mesh; here
        /// the tests call it directly.
        /// </summary>
        public abstract void ModifyMesh(VertexHelper vh);
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        /// <summary>Screen pixels.</summary>
        public Vector2 position;
        /// <summary>
        /// Takes the position directly; Unity's constructor takes the EventSystem, and position is
        /// set afterwards.
        /// </summary>
        public PointerEventData(Vector2 position) { this.position = position; }
    }

    public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IDragHandler { void OnDrag(PointerEventData eventData); }
    public interface IDropHandler { void OnDrop(PointerEventData eventData); }
}
