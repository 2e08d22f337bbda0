/*
 * Checks a letter-spacing mesh effect by feeding it a flat run of blank vertices, six per
 * character, and reading back one x per character. The GameObject overload attaches the effect
 * with spacing 10, runs ModifyMesh and asserts that the vertex count is kept and that each
 * six-vertex block moves as one. The Text overload sets font size 40, so each extra letter in a
 * line adds a step of 4 units.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LetterSpacingTests
{
    /// <summary>
    /// Runs the effect (spacing 10) on six vertices at x = 0 per character, '\n' included, and
    /// returns each character's x.
    /// </summary>
    static float[] Spaced(GameObject owner, string line, bool active)
    {
        LetterSpacing effect = owner.AddComponent<LetterSpacing>();
        effect.spacing = 10;
        effect.enabled = active;
        VertexHelper vh = new VertexHelper();
        vh.AddUIVertexTriangleStream(Enumerable.Repeat(new UIVertex(), 6 * line.Length).ToList());
        effect.ModifyMesh(vh);
        List<UIVertex> verts = new List<UIVertex>();
        vh.GetUIVertexStream(verts);
        Assert.Equal(6 * line.Length, verts.Count);
        for (int i = 0; i < verts.Count; i++)
            Assert.Equal(verts[i - i % 6].position.x, verts[i].position.x);
        // Keeping every sixth vertex gives one x per character, '\n' included.
        return verts.Where((v, i) => i % 6 == 0).Select(v => v.position.x).ToArray();
    }

    static float[] Spaced(string text, TextAnchor alignment, bool active)
    {
        Text graphic = Scene.Make<Text>("Title");
        graphic.text = text;
        graphic.fontSize = 40;
        graphic.alignment = alignment;
        return Spaced(graphic.gameObject, text, active);
    }

    [Fact]
    public void EachLetterMovesRightBySpacingTimesFontSizePerLetterInItsLine()
    {
        // The step restarts after each newline: a, b and c get 0, 4 and 8, the '\n' gets 0, then d
        // and e get 0 and 4.
        Assert.Equal(new[] { 0f, 4f, 8f, 0f, 0f, 4f }, Spaced("abc\nde", TextAnchor.UpperLeft, true));
    }

    [Fact]
    public void CentreAndRightAlignmentPullLinesBack()
    {
        // Centred "abc" adds 8 across the line and is pulled back by half of that, 4, giving -4, 0
        // and 4.
        Assert.Equal(new[] { -4f, 0f, 4f }, Spaced("abc", TextAnchor.MiddleCenter, true));
        // Right alignment pulls each line back by its whole added width: "ab" adds 4, so a goes to
        // -4 and b to 0, while the one-letter line "c" adds nothing.
        Assert.Equal(new[] { -4f, 0f, 0f, 0f }, Spaced("ab\nc", TextAnchor.LowerRight, true));
    }

    [Fact]
    public void InactiveOrWithoutTextLeavesVerticesAlone()
    {
        Assert.Equal(new[] { 0f, 0f, 0f }, Spaced("abc", TextAnchor.UpperLeft, false));
        float[] spaced = null;
        // A plain GameObject has no Text component: the effect logs this and leaves the vertices
        // where they were.
        string output = Scene.Output(() => spaced = Spaced(new GameObject("NoText"), "abc", true));
        Assert.Equal(new[] { 0f, 0f, 0f }, spaced);
        Assert.Contains("Missing Text component", output);
    }
}
