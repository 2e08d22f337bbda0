// Stand-in for Unity's UI module (UnityEngine.UI): the graphics that the scripts fill in and the
// mesh-effect base that LetterSpacing builds on. Nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Material material = new Material();

        /// <summary>Would have the renderer rebuild the mesh; there is no renderer here.</summary>
        public void SetVerticesDirty() { }
    }

    public class Text : Graphic
    {
        public string text;
        public int fontSize = 14;
        public TextAnchor alignment;
    }

    public class Image : Graphic { }

    public abstract class BaseMeshEffect : MonoBehaviour
    {
        public Graphic graphic { get { return GetComponent<Graphic>(); } }

        public bool IsActive() { return enabled && gameObject.activeInHierarchy; }

        public abstract void ModifyMesh(VertexHelper vh);
    }

    /// <summary>A mesh as a stream of triangle vertices.</summary>
    public class VertexHelper
    {
        List<UIVertex> stream = new List<UIVertex>();

        public void GetUIVertexStream(List<UIVertex> output) { output.Clear(); output.AddRange(stream); }
        public void Clear() { stream.Clear(); }
        public void AddUIVertexTriangleStream(List<UIVertex> verts) { stream.AddRange(verts); }
    }
}
