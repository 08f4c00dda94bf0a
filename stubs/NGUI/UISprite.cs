// Stand-in for NGUI's UISprite: a widget showing one sprite of an atlas, known by its name.
public class UISprite : UIWidget
{
    public string spriteName;
}
