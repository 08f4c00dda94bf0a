/*
 * Lets the player pick a support amount between a minimum and a maximum in fixed steps, and passes
 * it to a callback on OK. The slider alone holds the amount: the buttons only set its position,
 * and its onChange handler snaps that position to a step, clamps it and updates the shown number.
 */
using UnityEngine;

public class SwordConventionSupportWindow : WindowBase
{
    public UITexture _icon;
    public UISprite _qualityBg;
    public UISlider _slider;
    public UILabel _showLabel;
    public UILabel _tipsLabel;

    private CallBack<int> _onOkCallback;
    private int _minNum;
    private int _maxNum;
    private int _stepNum;

    private int _currentNum;

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init(PrizeSample prize, int minNum, int maxNum, int currentNum, int stepNum, CallBack<int> onOK)
    {
        _minNum = minNum;
        _maxNum = maxNum;
        _stepNum = stepNum;
        _currentNum = currentNum;

        ResourcesManager.Instance.LoadAssetBundleTexture(prize.getIconPath(), _icon);
        _qualityBg.spriteName = QualityManagerment.qualityIDToIconSpriteName(prize.getQuality());
        _showLabel.text = _currentNum.ToString();
        _tipsLabel.text = Language("SwordConventionTips04", SwordConventionManagement.Instance.MinSupportNum, SwordConventionManagement.Instance.Currency.getPrizeName());
        _onOkCallback = onOK;
        _slider.value = CoverToSliderValue(_currentNum);
        // Clearing first stops repeated Init calls from adding several handlers.
        _slider.onChange.Clear();
        _slider.onChange.Add(new EventDelegate(() =>
        {
            var pos = (int)(_slider.value * _maxNum);
            // Rounds up to a step and clamps. With max 1000, step 100 and min 100, a slider value
            // of 0.437 gives 437, then 500, and the slider moves to 0.5.
            var dest = Mathf.Clamp(Mathf.CeilToInt((float)pos / _stepNum) * _stepNum, _minNum, _maxNum);
            _slider.value = CoverToSliderValue(dest);
            _currentNum = dest;
            _showLabel.text = _currentNum.ToString();
        }));
    }

    protected override void begin()
    {
        base.begin();
        MaskWindow.UnlockUI();
    }

    //按钮响应函数
    public override void buttonEventBase(GameObject gameObj)
    {
        switch (gameObj.name)
        {
            case "CloseBtn":
                finishWindow();
                break;
            case "MinBtn":
                _slider.value = CoverToSliderValue(_minNum);
                MaskWindow.UnlockUI();
                break;
            case "MaxBtn":
                _slider.value = CoverToSliderValue(_maxNum);
                MaskWindow.UnlockUI();
                break;
            case "AddBtn":
                // Going past either end is clamped by CoverToSliderValue and the snapping handler.
                _slider.value = CoverToSliderValue(_currentNum + _stepNum);
                MaskWindow.UnlockUI();
                break;
            case "ReduceBtn":
                _slider.value = CoverToSliderValue(_currentNum - _stepNum);
                MaskWindow.UnlockUI();
                break;
            case "OkBtn":
                if (_onOkCallback != null)
                {
                    // The callback gets the last snapped amount before the window closes.
                    _onOkCallback(_currentNum);
                }
                finishWindow();
                break;
        }
    }


    /// <summary>
    /// Maps an amount to a 0 to 1 slider position as value / max. Amounts below the minimum, and
    /// ratios that come out as 0, use the minimum's position.
    /// </summary>
    private float CoverToSliderValue(int value)
    {
        if (value < _minNum)
        {
            return CoverToSliderValue(_minNum);
        }

        float dest = Mathf.Clamp01(value / (float)_maxNum);
        if (dest == 0)
        {
            return CoverToSliderValue(_minNum);
        }

        return dest;
    }
}
