using UnityEngine;

/// <summary>
/// A row of additional attributes, numbered: active for the player's own spirit, normal (grey) else.
/// </summary>
public class FormationSoulDetailAddtionalItem : MonoBase
{
    public UILabel mLabDesc;

    public void showActive(int index, string str)
    {
        show(index, str, Color.green);
    }

    public void showNormal(int index, string str)
    {
        show(index, str, new Color(0.39f, 0.39f, 0.39f));
    }

    void show(int index, string str, Color color)
    {
        mLabDesc.text = index + ". " + str;
        mLabDesc.color = color;
    }
}
