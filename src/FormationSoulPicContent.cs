using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A picture book page: an icon a spirit, named after it.
/// </summary>
public class FormationSoulPicContent : MonoBase
{
    public GameObject itemPrefab;

    public void init(List<FormationSoul> souls)
    {
        foreach (FormationSoul soul in souls)
        {
            GameObject icon = NGUITools.AddChild(gameObject, itemPrefab);
            icon.name = soul.formationSoulSample.name;
            ResourcesManager.Instance.LoadAssetBundleTexture("texture/icon/icon_" + soul.formationSoulSample.iconId, icon.GetComponent<UITexture>());
        }
        GetComponent<UIGrid>().Reposition();
    }
}
