// Stand-in for NGUI's UILabel: a widget showing text with NGUI's [...] markup (tags do not print).
using System.Collections.Generic;
using UnityEngine;

// Nothing is drawn: the text is measured with a fixed rule so that sizes and link hits are the same
// on every run. A char up to 0xFF is fontSize/2 wide, a wider one fontSize; a line is fontSize high.
public class UILabel : UIWidget
{
    public enum Overflow
    {
        ShrinkContent,
        ClampContent,
        ResizeFreely,
        ResizeHeight
    }

    public int fontSize = 20;
    public Overflow overflowMethod = Overflow.ShrinkContent;

    // Public so that Instantiate copies it, as Unity's serializer copies NGUI's stored text.
    [HideInInspector]
    public string mText = "";

    public string text
    {
        get { return mText; }
        set
        {
            mText = value;
            if (overflowMethod != Overflow.ResizeFreely && overflowMethod != Overflow.ResizeHeight) return;
            int lines;
            float widest = 0;
            foreach (var glyph in Layout(out lines))
            {
                widest = Mathf.Max(widest, glyph.x + glyph.width);
            }
            height = lines * fontSize;
            if (overflowMethod == Overflow.ResizeFreely) width = Mathf.CeilToInt(widest);
        }
    }

    /// <summary>
    /// The url of the [url=X]...[/url] link whose printed chars cover the point, given from the
    /// label's top-left corner (y goes down as it grows negative); null when no link char is there.
    /// </summary>
    public string GetUrlAtPosition(Vector3 localPoint)
    {
        int lines;
        int line = Mathf.FloorToInt(-localPoint.y / fontSize);
        foreach (var glyph in Layout(out lines))
        {
            if (glyph.line == line && localPoint.x >= glyph.x && localPoint.x < glyph.x + glyph.width) return glyph.url;
        }
        return null;
    }

    /// <summary>The printed chars, each with its line, left edge, width and the link it is in.</summary>
    List<(int line, float x, float width, string url)> Layout(out int lines)
    {
        var glyphs = new List<(int line, float x, float width, string url)>();
        string s = mText ?? "";
        string url = null;
        int line = 0;
        float x = 0;
        for (int i = 0; i < s.Length; i++)
        {
            char c = s[i];
            if (c == '\n')
            {
                line++;
                x = 0;
                continue;
            }
            int end = c == '[' ? s.IndexOf(']', i + 1) : -1;
            if (end > 0)
            {
                string tag = s.Substring(i + 1, end - i - 1);
                if (tag.StartsWith("url=")) url = tag.Substring(4);
                else if (tag == "/url") url = null;
                i = end;
                continue;
            }
            float w = c <= 0xFF ? fontSize / 2f : fontSize;
            glyphs.Add((line, x, w, url));
            x += w;
        }
        lines = line + 1;
        return glyphs;
    }
}
