/*
 * Shows the current chain reaction's score as a filling bar against the level goal, with a marker
 * at the best score. OnRefresh resets the bar and re-lays the goal and marker, OnDotPopped feeds
 * the chain score in, and Update eases the displayed fill toward the target. The best score and
 * the new-best flag are static, the best score is saved, and the flag is cleared on the next
 * refresh after the score is passed to GameCenterButton.
 */
using UnityEngine;
using UnityEngine.UI;

public class Jauge : Singleton<Jauge>
{
    private static int bestScore;

    [SerializeField] private Text goalText;
    [SerializeField] private Text instruction;
    [SerializeField] private RectTransform scoreBox;
    [SerializeField] private Text scoreText;
    [SerializeField] private RectTransform bestScoreBox;
    [SerializeField] private Text bestScoreText;
    [SerializeField] private Image fill;
    
    private static bool isNewBest;
    
    private float targetCompletion;
    private int nextGoal;
    
    protected override void Awake ()
    {
        base.Awake();
        
        bestScore = Data.LoadInt("bestScore", 0);
    }

    void Start ()
    {
        OnRefresh();
    }

    protected override void OnRefresh ()
    {
        // if any chain reaction was interupted,
        // the best score has not been sent to game center,
        // thus let's send it.
        if (isNewBest) GameCenterButton.SendScore(bestScore);
        isNewBest = false;
        
        fill.color = Utility.HexToColor("d95d10");
        
        nextGoal = Level.GetGoal();
        goalText.text = nextGoal.ToString();
        instruction.text = string.Format(Translator.Translate("Pop {0} dots to level up"), nextGoal);

        bestScoreText.text = bestScore.ToString();
        
        // The marker sits at best divided by goal across the width, clamped: best 30 with goal 40
        // gives 0.75, and best 50 pins it at 1.
        float c = Mathf.Clamp01(bestScore / (float) nextGoal);
        
        bestScoreBox.anchorMin = new Vector2(c, bestScoreBox.anchorMin.y);
        bestScoreBox.anchorMax = new Vector2(c, bestScoreBox.anchorMax.y);
        
        SetScore(0);
    }

    protected override void OnDotPopped (Dot dot)
    {
        int score = Flow.GetChainReaction().score;
        // Only a strictly higher score triggers the new-best notification; a tie keeps the old
        // best.
        if (score > bestScore) Neuron.NewBestScore(score);
        SetScore(score);
    }
    
    protected override void OnRetrieveGameCenterScore (int score)
    {
        // Equal or higher retrieved scores are adopted and saved, and the bar's current score is
        // left as it is.
        if (score < bestScore) return;
        
        bestScore = score;

        Data.SaveInt("bestScore", bestScore);

        fill.color = Utility.HexToColor("d95d10");

        nextGoal = Level.GetGoal();
        goalText.text = nextGoal.ToString();
        instruction.text = string.Format(Translator.Translate("Pop {0} dots to level up"), nextGoal);

        bestScoreText.text = bestScore.ToString();
        
        float c = Mathf.Clamp01(bestScore / (float) nextGoal);
        
        bestScoreBox.anchorMin = new Vector2(c, bestScoreBox.anchorMin.y);
        bestScoreBox.anchorMax = new Vector2(c, bestScoreBox.anchorMax.y);
    }

    public static int GetBestScore ()
    {
        return bestScore;
    }
    
    public static bool IsNewBestScore ()
    {
        return isNewBest;
    }

    protected override void OnNewBestScore (int score)
    {
        bestScore = score;

        isNewBest = true;
        
        // The fill keeps this color until OnRefresh or a retrieved score sets it back.
        fill.color = Utility.HexToColor("00b1e5");
        
        Data.SaveInt("bestScore", bestScore);
    }

    private void SetScore (int score)
    {
        targetCompletion = Mathf.Clamp01(score/ (float)nextGoal);
        scoreText.text = score.ToString();
    }

    void Update ()
    {
        float x = fill.fillAmount;
        // Closes 10 × deltaTime of the remaining gap each frame: at 60 fps that is about a sixth,
        // so the bar settles within a fraction of a second.
        x += (targetCompletion - x) * 10 * Time.deltaTime;
        fill.fillAmount = x;
        
        scoreBox.anchorMin = new Vector2(x, bestScoreBox.anchorMin.y);
        scoreBox.anchorMax = new Vector2(x, bestScoreBox.anchorMax.y);
    }
}
