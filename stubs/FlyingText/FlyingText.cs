// Stand-in for the FlyingText3D asset's FlyingText (3D text built from font glyph meshes). There is
// no font here: each character gets a plain box mesh as wide as its class of glyph (narrow, normal,
// wide) and as tall (cap height, or x-height for the lowercase letters that stay within it and for
// signs such as < and >), one GameObject per non-space character, laid out left to right by each
// glyph's advance and placed by the anchor.
using System.Collections.Generic;
using UnityEngine;

public class FlyingText : MonoBehaviour
{
    const float kGlyphHeight = 1.3f;
    const float kXHeight = 0.9f;
    const float kGlyphDepth = 1f;
    const float kSpaceAdvance = 0.6f;

    static TextAnchor textAnchor = TextAnchor.UpperLeft;

    public static TextAnchor anchor { get => textAnchor; set => textAnchor = value; }

    public static GameObject[] GetObjectsArray(string text)
    {
        List<GameObject> letters = new List<GameObject>();
        List<float> lefts = new List<float>();
        float x = 0f;
        foreach (char c in text)
        {
            float advance = Advance(c);
            if (c != ' ')
            {
                GameObject letter = new GameObject(c.ToString());
                letter.AddComponent<MeshFilter>().sharedMesh = BoxMesh(advance * 0.85f, Height(c));
                letter.AddComponent<MeshRenderer>();
                letters.Add(letter);
                lefts.Add(x);
            }
            x += advance;
        }

        float width = x, dx = 0f, dy = 0f;
        switch (textAnchor)
        {
            case TextAnchor.UpperCenter: case TextAnchor.MiddleCenter: case TextAnchor.LowerCenter: dx = -width / 2f; break;
            case TextAnchor.UpperRight: case TextAnchor.MiddleRight: case TextAnchor.LowerRight: dx = -width; break;
        }
        switch (textAnchor)
        {
            case TextAnchor.UpperLeft: case TextAnchor.UpperCenter: case TextAnchor.UpperRight: dy = -kGlyphHeight; break;
            case TextAnchor.MiddleLeft: case TextAnchor.MiddleCenter: case TextAnchor.MiddleRight: dy = -kGlyphHeight / 2f; break;
        }
        for (int i = 0; i < letters.Count; i++) letters[i].transform.position = new Vector3(lefts[i] + dx, dy, 0f);
        return letters.ToArray();
    }

    static float Advance(char c)
    {
        if (c == ' ') return kSpaceAdvance;
        if ("!'.,:;|`ijlI".IndexOf(c) >= 0) return 0.5f;
        if ("mwMW@%".IndexOf(c) >= 0) return 1.4f;
        return 1f;
    }

    static float Height(char c)
    {
        return "acemnorsuvwxz<>=+~".IndexOf(c) >= 0 ? kXHeight : kGlyphHeight;
    }

    // A box from the origin to (width, height, glyph depth).
    static Mesh BoxMesh(float width, float height)
    {
        Vector3[] vertices = new Vector3[8];
        for (int i = 0; i < 8; i++) vertices[i] = new Vector3((i & 1) != 0 ? width : 0f, (i & 2) != 0 ? height : 0f, (i & 4) != 0 ? kGlyphDepth : 0f);
        Mesh mesh = new Mesh();
        mesh.vertices = vertices;
        mesh.triangles = new int[] {
            0, 2, 1, 1, 2, 3,   4, 5, 6, 5, 7, 6,
            0, 1, 4, 1, 5, 4,   2, 6, 3, 3, 6, 7,
            0, 4, 2, 2, 4, 6,   1, 3, 5, 3, 7, 5 };
        mesh.RecalculateBounds();
        return mesh;
    }
}
