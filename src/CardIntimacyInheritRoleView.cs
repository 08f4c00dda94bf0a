using UnityEngine;

/// <summary>
/// An inherit slot's card: its model drawn by a render view that the window holds at pos, apart
/// from the other slot's, and its name, level and exp.
/// </summary>
public class CardIntimacyInheritRoleView : MonoBase
{
    public GameObject renderViewPrefab;
    public UITexture texture;
    public UILabel label;

    private RenderView renderView;

    public void initRenderView(CardIntimacy ci, Vector3 pos, WindowBase window)
    {
        if (renderView == null)
        {
            renderView = NGUITools.AddChild(window.gameObject, renderViewPrefab).GetComponent<RenderView>();
            renderView.transform.localPosition = pos;
        }
        renderView.init(ci.Card, texture);
        label.text = Language("cardIntimacyCard", ci.Card.getName(), ci.Level, ci.exp);
    }
}
