/*
 * Shows every chess config sample as a row under a grid. Enabling the window loads two background
 * textures, and begin then builds one prefab row per sample, lays out the grid and unlocks the UI.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChessAttrWindow : WindowBase
{
    public UITexture[] textures;
    public GameObject prefab;
    public GameObject root;
    
    public ChessAttrWindow()
    {
    }

    protected override void DoEnable()
    {
        base.DoEnable();

        // Needs at least two entries in textures: index 0 gets backGround_01 and index 1 gets
        // backGround_00.
        ResourcesManager.Instance.LoadAssetBundleTexture("texture/chess/backGround_01", textures[0]);
        ResourcesManager.Instance.LoadAssetBundleTexture("texture/chess/backGround_00", textures[1]);
    }

    protected override void begin()
    {
        base.begin();

        showUI();
    }
    
    void showUI()
    {
        List<ChessSample> samples  = ChessConfigManager.Instance.loadAllChessConfig();

        int len = samples.Count;
        for (int i = 0; i < len; i++)
        {
            ChessAttrPrefab row = NGUITools.AddChild(root, prefab).GetComponent<ChessAttrPrefab>();
            row.setData(samples[i]);
        }
        // All rows are added first so the grid lays them out once.
        root.GetComponent<UIGrid>().repositionNow=true;

        MaskWindow.UnlockUI();
    }
    
    
    public override void buttonEventBase(GameObject gameObj)
    {
        base.buttonEventBase(gameObj);
        if (gameObj.name == "close")
        {
            finishWindow();
        }
    } 
}
