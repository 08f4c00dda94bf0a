/*
 * Lets the player pick a count between a minimum and a maximum, using add and reduce buttons, min
 * and max shortcuts or a slider, and hands the choice back through a callback. init must run
 * first, because it creates the MessageHandle that every display update writes into and it sets
 * the range. Each change goes through updateDisplayNumber, which copies the current count into
 * msg.msgNum, and through coverDistanceToOne, which moves the slider to now/max. Pressing buttonOk
 * closes the window and passes msg to the callback.
 */
using UnityEngine;

public class GuaGuaLeBuyWindow : WindowBase {

    public UILabel number;
    public UILabel numberText;
    public UISlider slider;
	/// <summary>
	/// 达到时 剩余卷为 0
	/// </summary>
	private int max;
	/// <summary>
	/// 最小值 为 1
	/// </summary>
	private int min;

	/// <summary>
	/// ///返回值
	/// </summary>
	private CallBackMsg callback;

	//记录数值
	private MessageHandle msg;

	/// <summary>
	///递加 递减的值
	/// </summary>
	private int step = 1;
	/// <summary>
	/// 当前值
	/// </summary>
	private int now = 1;

	/// <param name='numberMax'>
	/// Number max.
	/// </param>
	/// <param name='numberMin'>
	/// Number minimum.
	/// </param>
	/// <param name='callback'>
	/// Callback.
	/// </param>
    public void init(int numberMax, int numberMin, CallBackMsg callback)
    {
		msg = new MessageHandle ();
		msg.type = 1;

		step = 1;
        max = numberMax;
        min = numberMin;
        // The count starts at 1 whatever numberMin is.
        now = 1;

		coverDistanceToOne ();

        this.callback = callback;

        // The upper label shows the maximum, while numberText shows the current count.
        number.text = string.Empty + numberMax;

        updateDisplayNumber();
    }

    protected override void begin()
    {
        base.begin();
		GuideManager.Instance.guideEvent ();
		//进来要解锁UI。。。
		MaskWindow.UnlockUI();
    }

	private void coverDistanceToOne(){
		// When max equals min the slider is hidden and its position is not changed.
		if(max-min == 0)
		{
			slider.gameObject.SetActive(false);
			return ;
		}
		// The slider position is the fraction of max, e.g. now 3 with max 12 gives 0.25.
		float distance = (float)now / (float)max;
		//设置距离

		if (slider == null) {
			return;
		}
		slider.value = distance;
	}

	//加1
	private void addNumber(){
		// At the cap the count stays the same, but the display is still refreshed.
		if (now >= max) {

			updateDisplayNumber ();
		} else {
			now += step;
			updateDisplayNumber ();
		}
		coverDistanceToOne ();
	}


	//减1
	private void reduceNumber(){
		if (now <= min) {
			updateDisplayNumber ();
		} else {
			now -= step;
			updateDisplayNumber();
		
		}
		coverDistanceToOne ();
	}
	//事件处理
	public override void buttonEventBase(GameObject gameObj)
	{
		if (gameObj.name == "close") {
            msg.msgEvent = msg_event.dialogCancel; 
            // Closing marks the message as cancelled but does not invoke the callback.
            finishWindow(); 
		} else if (gameObj.name == "min") {
			now = min;
			updateDisplayNumber ();
			coverDistanceToOne ();
			MaskWindow.UnlockUI();
		}else if (gameObj.name == "max") {
			now = max ;
			updateDisplayNumber();
			coverDistanceToOne ();
			MaskWindow.UnlockUI();
		} else if (gameObj.name == "add") {
			addNumber();
			MaskWindow.UnlockUI();
		} else if (gameObj.name == "reduce") {
			reduceNumber();
			MaskWindow.UnlockUI();
		}
		if (gameObj.name == "buttonOk") {
			//执行引导
			GuideManager.Instance.doGuide();
            finishWindow();
			//把most交给下一级处理--
			callback(msg);

		}
	}

	public void onSliderChange() {
		int newValue;
		// The slider value is scaled by max and rounded, e.g. 0.34 with max 10 gives 3; changeNum
		// then clamps it to the range min to max.
		newValue = Mathf.RoundToInt (slider.value * max);
		changeNum (newValue);
		coverDistanceToOne ();
	}

	//把数值限制在最小最大值之间
	private void changeNum(int newValue) {
		if(newValue > max){
			newValue = max;
		}
		if (newValue < min) {
			newValue = min;
		}

		now = newValue;

		updateDisplayNumber ();

	}

	private void updateDisplayNumber(){
		numberText.text = now+string.Empty;
        if (now == max)
        {
            // Keeps the slider at its end whenever the count reaches the maximum.
            slider.value = 1;
        }

		msg.msgNum = now;

	}
}
