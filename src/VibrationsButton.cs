/*
 * Toggles the device vibration setting on click, then re-reads that setting to show either the on
 * or the off icon and an uppercased translated ON or OFF label.
 */
using UnityEngine;
using UnityEngine.UI;

public sealed class VibrationsButton : SingletonButton<VibrationsButton> {
    private Image onIcon = null;
    private Image offIcon = null;
    private Text desc = null;
    protected override void Awake() {
        base.Awake();
        // Children 1, 2 and 3 must hold these components in this order.
        onIcon = transform.GetChild(1).GetComponent<Image>();
        offIcon = transform.GetChild(2).GetComponent<Image>();
        desc = transform.GetChild(3).GetComponent<Text>();
        var rect = GetComponent<RectTransform>();
        // Moves only the right anchor to the parent's horizontal centre.
        rect.anchorMax = new Vector2(.5f, rect.anchorMax.y);
        SyncUI();
    }
    protected override void OnClick() {
        Device.SwitchVibrations();
        // Reads the state back rather than assuming the switch flipped it.
        SyncUI();
    }
    private void SyncUI() {
        if (Device.IsVibrationOn()) {
            onIcon.enabled = true;
            offIcon.enabled = false;
            desc.text = Translator.Translate("ON").ToUpper();
        } else {
            onIcon.enabled = false;
            offIcon.enabled = true;
            desc.text = Translator.Translate("OFF").ToUpper();
        }
    }
}
