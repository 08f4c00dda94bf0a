/*
 * Lists lottery history. Init asks the port for the history of a notice and, when the reply
 * arrives, adds one log item for each entry under the content root.
 */
using UnityEngine;

public class GuaGuaLeLogWindow : WindowBase
{
    public GameObject _logItemPrefab;

    public GameObject _logContentRoot;

    public void Init(int noticeSID, GuaGuaLeNoticeContent info, PrizeSample[][] PrizeList)
    {
        FPortManager.Instance.getFPort<GuaGuaLeFPort>().GetHistory(noticeSID, data =>
        {
            for (int i = 0; i < data.Value.Length; i++)
            {
                ErlArray entry = data.Value[i] as ErlArray;

                var goItem = NGUITools.AddChild(_logContentRoot, _logItemPrefab);
                var logItem = goItem.GetComponent<GuaGuaLeLogItem>();

                // Each entry holds a time followed by a prize group id.
                int time = StringKit.toInt(entry.Value[0].getValueString());

                string groupID = entry.Value[1].getValueString();

				string dateFormat = Language("GuaGuaLe22");

                // The group id selects both the prize list and the text key, e.g. "2" gives
                // PrizeList[2] and the key "GuaGuaLe302". The time is formatted with the
                // "GuaGuaLe22" pattern.
                PrizeSample[] prize = PrizeList[StringKit.toInt(groupID)];

                string desc = Language("GuaGuaLe30" + groupID, TimeKit.dateToFormat(time, dateFormat));

                logItem.Init(desc, info.QualityID, info.LottoryIconID, prize, this);
            }
            // Items are appended to the root; existing children are not cleared first.
            _logContentRoot.GetComponent<UIGrid>().repositionNow = true;
        });
    }

	#region implemented abstract members of WindowBase

	protected override void begin ()
	{
		base.begin ();
		//解锁界面
		MaskWindow.UnlockUI ();
	}

	public override void buttonEventBase (GameObject gameObj)
	{
		if (gameObj.name == "CloseBtn") {
			//直接销毁此窗口
            finishWindow();
		}
	}

	#endregion



}
