/*
 * Shows the multipliers from a server list, one label per entry, together with a line built from a
 * count, and closes when CloseBtn is pressed.
 */
using UnityEngine;

public class GuaGuaLeDoubleWindow : WindowBase {

    public UILabel[] allLable;

	public UILabel told;

    //数据是 从小到大
    public void Init(ErlArray arr, int num) {
        // Each entry is an array holding a code and then a value. Label i gets "X" followed by the
        // value, e.g. entry ("2", "3") at position 0 gives allLable[0] the text "X3". Codes
        // outside 0 to 5 leave the label unchanged. The label is chosen by position, not by code,
        // so arr must not be longer than allLable.
        for (int i = 0; i < arr.Length; i++) {
            ErlArray entry = arr.Value[i] as ErlArray;
            switch (entry.Value[0].getValueString()) { 
                case "0":
                    allLable[i].text = "X" + entry.Value[1].getValueString();
                    break;
                case "1":
                    allLable[i].text = "X" + entry.Value[1].getValueString();
                    break;
                case "2":
                    allLable[i].text = "X" + entry.Value[1].getValueString();
                    break;
                case "3":
                    allLable[i].text = "X" + entry.Value[1].getValueString();
                    break;
                case "4":
                    allLable[i].text = "X" + entry.Value[1].getValueString();
                    break;
                case "5":
                    allLable[i].text = "X" + entry.Value[1].getValueString();
                    break;
                default:
                    break;
            }
        }

        // num is placed into the "GuaGuaLe26" format string.
        this.told.text = string.Format(LanguageConfigManager.Instance.getLanguage("GuaGuaLe26"), num);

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
