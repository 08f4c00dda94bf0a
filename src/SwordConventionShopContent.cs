/*
 * Lists shop exchanges in a reusable scroll content. Init stores the goods and calls reLoad with
 * their count, then one frame later scrolls back to the y position held before the reload.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SwordConventionShopContent : dynamicContent
{
    public GameObject _shopItemPrefab;

    private Exchange[] _goods;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="goods"></param>
    public void Init(Exchange[] goods)
    {
        _goods = goods;
        tempY = this.transform.localPosition.y;
        reLoad(goods.Length);
        StartCoroutine(RecoverHeight());
    }

    public override void updateItem(GameObject item, int index)
    {
        SwordConventionShopItem exchangeItem = item.GetComponent<SwordConventionShopItem>();
        exchangeItem.fatherWindow = fatherWindow;
        exchangeItem.Init(_goods[index]);
    }

    /// <summary>
    /// Item objects are created only when their slot is empty, and each is named from its 1-based
    /// index.
    /// </summary>
    public override void initButton(int i)
    {
        if (nodeList[i] == null)
        {
            nodeList[i] = NGUITools.AddChild(gameObject, _shopItemPrefab);
        }
        nodeList[i].name = StringKit.intToFixString(i + 1);
    }

    float tempY;
    /// <summary>
    /// 恢复高度
    /// </summary>
    /// <returns></returns>
    IEnumerator RecoverHeight()
    {
        // Waiting one frame lets the reload finish before jumpToPos restores the old position.
        yield return null;

        jumpToPos(tempY);
    }
}
