using UnityEngine;

/// <summary>
/// Draws a model into a texture: the model is loaded under this view, the texture shows it and the
/// drag item turns it.
/// </summary>
public class RenderView : MonoBase
{
    private GameObject model;

    public void initPet(RotateAroundWithDrag dragItem, Pet pet, UITexture texture)
    {
        if (model != null)
        {
            Destroy(model);
        }
        string path = "model/pet_" + pet.sid;
        model = NGUITools.AddChild(gameObject, Resources.Load(path) as GameObject);
        dragItem.target = model.transform;
        texture.mainTexture = Resources.Load<Texture>(path);
    }

    /// <summary>
    /// A card's model, its skin's when one is put on, else its dress's.
    /// </summary>
    public void init(Card card, UITexture texture)
    {
        if (model != null)
        {
            Destroy(model);
        }
        string path = card.skin != null && card.skin.isPutOn ? "model/skin_" + card.skin.sid : card.dressSid > 0 ? "model/dress_" + card.dressSid : "model/card_" + card.sid;
        model = NGUITools.AddChild(gameObject, Resources.Load(path) as GameObject);
        texture.mainTexture = Resources.Load<Texture>(path);
    }
}
