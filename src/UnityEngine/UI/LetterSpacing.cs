/*
 * A UI mesh effect that widens or narrows the gaps between the characters of a sibling Text
 * component. ModifyMesh pulls the generated vertex stream and ModifyVertices shifts each
 * character's six vertices sideways by an amount that grows with the character's column in its
 * line. The shifted stream is then written back. The spacing setter marks the graphic's vertices
 * dirty so the mesh is rebuilt with the new value.
 */
using System.Collections.Generic;

namespace UnityEngine.UI
{

    [AddComponentMenu("UI/Effects/Letter Spacing", 14)]
    public class LetterSpacing : BaseMeshEffect
    {
        [SerializeField]
        private float m_spacing = 0f;

        protected LetterSpacing()
        { }

        /// <summary>
        /// Returning early on an unchanged value avoids a needless mesh rebuild.
        /// </summary>
        public float spacing { get { return m_spacing; } set { if (m_spacing == value) return; m_spacing = value; if (graphic != null) graphic.SetVerticesDirty(); } }

        public override void ModifyMesh(VertexHelper vh)
        {
            if (!IsActive())
                return;

            List<UIVertex> verts = new List<UIVertex>();
            vh.GetUIVertexStream(verts);

            ModifyVertices(verts);

            // The helper is cleared before the shifted stream is added back; otherwise the old and
            // new quads would both be drawn.
            vh.Clear();
            vh.AddUIVertexTriangleStream(verts);
        }

        public void ModifyVertices(List<UIVertex> verts)
        {
            if (!IsActive())
                return;
            
            Text text = GetComponent<Text>();
            if (text == null)
            {
                Debug.LogWarning("LetterSpacing: Missing Text component");
                return;
            }

            var textStrings = text.text.Split('\n');
         
            // Spacing is in hundredths of the font size: spacing 10 at font size 20 gives a step
            // of 2 units per character.
            var letterOffset = spacing * text.fontSize / 100f;
            
            float alignmentFactor = 0;

            switch (text.alignment)
            {
                case TextAnchor.LowerLeft:
                case TextAnchor.MiddleLeft:
                case TextAnchor.UpperLeft:
                    alignmentFactor = 0;
                    break;
                case TextAnchor.LowerCenter:
                case TextAnchor.MiddleCenter:
                case TextAnchor.UpperCenter:
                    alignmentFactor = 0.5f;
                    break;
                case TextAnchor.LowerRight:
                case TextAnchor.MiddleRight:
                case TextAnchor.UpperRight:
                    alignmentFactor = 1;
                    break;
            }

            int offsetPos = 0;

            // After each line the loop moves offsetPos one extra slot to pass over the newline
            // character's quad, which Split dropped from lineText.
            for (int i = 0; i < textStrings.Length; i++)
            {
                string lineText = textStrings[i];

                // Shifts the line back so its anchor stays put. For a three-letter centred line
                // with a step of 2, alignmentOffset is (3-1)*2*0.5 = 2, so the letters move by -2,
                // 0 and +2; right alignment gives -4, -2 and 0.
                float alignmentOffset = (lineText.Length - 1) * letterOffset * alignmentFactor;

                for (int j = 0; j < lineText.Length; j++)
                {
                    // Each character is a quad stored as two triangles, six vertices, in the
                    // stream.
                    int startIndex = offsetPos * 6;
                    int index1 = startIndex + 0;
                    int index2 = startIndex + 1;
                    int index3 = startIndex + 2;

                    int index4 = startIndex + 3;
                    int index5 = startIndex + 4;
                    int index6 = startIndex + 5;

                    //checking if the text didn't generate enough verts
                    if (index6 > verts.Count - 1)
                        return;

                    UIVertex v1 = verts[index1];
                    UIVertex v2 = verts[index2];
                    UIVertex v3 = verts[index3];

                    UIVertex v4 = verts[index4];
                    UIVertex v5 = verts[index5];
                    UIVertex v6 = verts[index6];

                    Vector3 pos = Vector3.right * (letterOffset * j - (alignmentOffset));

                    v1.position += pos;
                    v2.position += pos;
                    v3.position += pos;
                    v4.position += pos;
                    v5.position += pos;
                    v6.position += pos;

                    verts[index1] = v1;
                    verts[index2] = v2;
                    verts[index3] = v3;
                    verts[index4] = v4;
                    verts[index5] = v5;
                    verts[index6] = v6;

                    offsetPos++;
                }

                //this is so there is extra space between new lines
                offsetPos += 1;
            }
        }
    }
}
