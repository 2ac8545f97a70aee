/*
 * Pays income for time spent away. On start and on resume it compares the clock with a saved
 * timestamp and multiplies the minutes away, capped at a week, by IdleEarningsUI's per-minute
 * rate. It then shows the overlay with a plain collect and a doubled collect, the doubled one
 * behind a rewarded video. While the overlay is hidden, FixedUpdate re-saves the timestamp
 * periodically, and both collect paths save it too. The CanvasGroup's interactable flag doubles as
 * the overlay-open state.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(CanvasGroup))]
public sealed class IdleEarningsOverlay : Singleton<IdleEarningsOverlay>
{
    private CanvasGroup canvasGroup;
    private Text text;
    private Button collect;
    private Button collectX2;
    private Spinner collectX2Spinner;
    private int nextSaveIn;
    private unlimited pendingEarnings;
    private Image collectX2Image;
    private Color collectX2Color;

    protected override void Awake ()
    {
        base.Awake();
        canvasGroup = GetComponent<CanvasGroup>();
        // Children are read by index: text is 0, collect is 1, doubled collect is 2, and the
        // spinner is child 2 of that button. Reordering the hierarchy breaks these lookups.
        text = transform.GetChild(0).GetComponent<Text>();
        collect = transform.GetChild(1).GetComponent<Button>(); collect.onClick.AddListener(Collect);
        collectX2 = transform.GetChild(2).GetComponent<Button>(); collectX2.onClick.AddListener(CollectX2);
        collectX2Image = collectX2.GetComponent<Image>();
        collectX2Color = collectX2Image.color;
        collectX2Spinner = collectX2.transform.GetChild(2).GetComponent<Spinner>();
        nextSaveIn = 60;
    }
    
    void Start ()
    {
        CheckOfflineEarnings();
    }

    void FixedUpdate ()
    {
        nextSaveIn --;
        
        // Saves every 60 fixed steps (1.2 s at Unity's default step) and skips while the overlay
        // is open, so the stored time still marks when play stopped.
        if (nextSaveIn > 0 || canvasGroup.interactable) return;
        
        nextSaveIn = 60;
        
        Data.SaveFloat("lastPlayForOfflineEarnings", (float) (System.DateTime.Now.ToOADate() - 43213));
    }

    private void CheckOfflineEarnings ()
    {
        float now = (float) (System.DateTime.Now.ToOADate() - 43213);
        // OADate differences are in days, so multiplying by 1440 gives minutes, and the offset is
        // subtracted on every save and load, so it cancels. With no saved time the default is now,
        // which gives 0. Example: 2 hours away is 0.0833 × 1440 = 120 minutes.
        float delta = (now - Data.LoadFloat("lastPlayForOfflineEarnings", now))*1440;

        if (delta <= 1) return;

        if (delta > 10080) delta = 10080; // 1 week limit

        pendingEarnings = IdleEarningsUI.GetEarningsByMinute() * delta;
        pendingEarnings.value = Mathf.Round(pendingEarnings.value*100)*.01f; // two digits precision for displaying
        string txt = Translator.Translate("While you were offline, you earned {0}!");
        // The amount is spliced in where "{0}" sits in the translated sentence, so it can be
        // wrapped in a color tag.
        int i = txt.IndexOf("{0}");
        text.text = string.Format("{0}<color=#f9c802>${1}</color>{2}", txt.Substring(0,i), pendingEarnings.ToString(), txt.Substring(i+3));
        canvasGroup.alpha = 1;
        canvasGroup.interactable = true;
        canvasGroup.blocksRaycasts = true;
        DeactivateX2();
    }

    private void Collect ()
    {
        Currency.Add(pendingEarnings);
        pendingEarnings = new unlimited(0);
        canvasGroup.alpha = 0;
        canvasGroup.interactable = false;
        canvasGroup.blocksRaycasts = false;
        Data.SaveFloat("lastPlayForOfflineEarnings", (float) (System.DateTime.Now.ToOADate() - 43213));
    }

    private void CollectX2 ()
    {
        VoodooSauce.ShowRewardedVideo(ValidateCollectX2);
    }

    private void ValidateCollectX2 (bool completed)
    {
        if (completed)
        {
            Currency.Add(pendingEarnings*2);
            pendingEarnings = new unlimited(0);
            canvasGroup.alpha = 0;
            canvasGroup.interactable = false;
            canvasGroup.blocksRaycasts = false;
            Analytics.SendEvent("Reward:Offline X2");
            Data.SaveFloat("lastPlayForOfflineEarnings", (float) (System.DateTime.Now.ToOADate() - 43213));
        }
        else DeactivateX2();
    }

    private void OnApplicationPause (bool pause)
    {
        if (pause) return;
        CheckOfflineEarnings();
    }

    void Update ()
    {
        // Polls every frame for a video. The component stays enabled, so FixedUpdate keeps saving
        // the time.
        if (VoodooSauce.IsRewardedVideoAvailable()) ActivateX2();
    }

    private void ActivateX2 ()
    {
        collectX2.enabled = true;
        collectX2Image.color = collectX2Color;
        collectX2Spinner.Hide();
    }

    private void DeactivateX2 ()
    {
        enabled = true;
        collectX2.enabled = false;
        collectX2Image.color = Utility.HexToColor("828080");
        collectX2Spinner.Show();
    }
}
