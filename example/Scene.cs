using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scene as the engine would load it, the player's commands, and the screen.
/// </summary>
public static class Scene
{
    public static void Load ()
    {
        Make("Currency").With<Text>().With<Currency>();
        Make("DotCount").With<Button>().Label("Cost").Label("Stage").With<DotCountUI>();
        Make("DotHarvest").With<Button>().Label("Cost").Label("Stage").With<DotHarvestUI>();
        Make("IdleEarnings").With<Button>().Label("Cost").Label("Stage").With<IdleEarningsUI>();

        GameObject jauge = Make("Jauge").With<Jauge>(), score = Make("ScoreBox", jauge), best = Make("BestScoreBox", jauge);
        Image fill = Make("Fill", jauge).AddComponent<Image>();
        fill.fillAmount = 0;
        Serialize(jauge.GetComponent<Jauge>(), ("goalText", NewText("Goal", jauge)), ("instruction", NewText("Instruction", jauge)),
            ("fill", fill), ("scoreBox", score.transform), ("scoreText", NewText("Score", score)),
            ("bestScoreBox", best.transform), ("bestScoreText", NewText("BestScore", best)));

        Make("LevelUp").With<Animation>().With<LevelUp>();
        Make("BoardCleaned").With<Animation>().With<BoardCleaned>();
        Make("Board").With<Spawner>();
        Panel("RecapBoard").Label("Text", "Tap for the next round").With<RecapBoard>();
        Panel("UAPage").Label("Text", "UA page").With<UAPage>();

        GameObject overlay = Panel("IdleEarningsOverlay").Label("Text");
        Make("Collect", overlay).With<Button>().Label("Text", "Collect");
        GameObject collectX2 = Make("CollectX2", overlay).With<Button>().With<Image>().Label("Text", "x2");
        Make("Video", collectX2).With<Image>();
        Make("Spinner", collectX2).With<Spinner>();
        overlay.With<IdleEarningsOverlay>();

        GameObject premium = Make("Premium").With<Button>().With<Image>();
        Make("Light", premium).With<Image>();
        premium.Label("Title", "Premium: no ads").Label("Desc").With<PremiumButton>();

        GameObject vibrations = Make("Vibrations").With<Button>().Label("Title", "Vibrations");
        Make("OnIcon", vibrations).With<Image>();
        Make("OffIcon", vibrations).With<Image>();
        vibrations.Label("State").With<VibrationsButton>();

        Make("GameCenter").With<Button>().With<GameCenterButton>();
        Make("RestorePurchases").With<Button>().With<RestorePurchasesButton>();

        // caps is set before Awake, which waits for the object to be active.
        GameObject title = Make("Title");
        title.SetActive(false);
        title.AddComponent<TextMesh>().text = "Tap the board\\nto start a chain reaction";
        Serialize(title.AddComponent<TextMeshTranslation>(), ("caps", true));
        title.SetActive(true);
    }

    private static GameObject Make (string name, GameObject parent = null)
    {
        GameObject gameObject = new GameObject(name);
        gameObject.transform.SetParent(parent?.transform);
        return gameObject;
    }

    private static GameObject With<T> (this GameObject gameObject) where T : Component, new()
    {
        gameObject.AddComponent<T>();
        return gameObject;
    }

    private static Text NewText (string name, GameObject parent)
    {
        return Make(name, parent).AddComponent<Text>();
    }

    private static GameObject Label (this GameObject parent, string name, string text = "")
    {
        NewText(name, parent).text = text;
        return parent;
    }

    private static GameObject Panel (string name)
    {
        GameObject panel = Make(name);
        CanvasGroup group = panel.AddComponent<CanvasGroup>();
        group.alpha = 0;
        group.interactable = group.blocksRaycasts = false;
        return panel;
    }

    private static void Serialize (Component component, params (string field, object value)[] fields)
    {
        foreach ((string field, object value) f in fields) component.GetType().GetField(f.field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(component, f.value);
    }

    public static GameObject Find (string name)
    {
        return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    private static float Number (string word)
    {
        return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN;
    }

    public static string Command (string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float[] numbers = words.Skip(words.FirstOrDefault() == "tap" ? 2 : 1).Select(Number).Concat(new[] { .5f, .5f }).ToArray();
        string answer = "";
        if (line.Trim() is "pause" or "resume") Engine.Pause(line.Trim() == "pause");
        else if (words.Length == 2 && words[0] == "wait" && numbers[0] >= 0)
        {
            for (int n = 1; n < numbers[0] / Engine.DELTA; n++) Engine.Frame();
        }
        else if (words.Length is 2 or 4 && words[0] == "tap" && numbers.Min() >= 0 && Find(words[1]) is GameObject target)
        {
            Engine.Tap(target, new Vector2(numbers[0], numbers[1]));
        }
        else answer = "Commands: tap NAME [X Y] (X Y on the board, 0 to 1), wait SECONDS, pause, resume\n";
        Engine.Frame();
        return answer + Screen();
    }

    public static string Screen ()
    {
        string screen = "----\n" + string.Concat(Engine.objects.Where(o => o.transform.parent == null).Select(o => Print(o, "")));
        return VoodooSauce.banner ? screen + "[banner]\n" : screen;
    }

    // An active object and its children, with the states the jobs change; not a hidden panel's
    // children nor the board's dots.
    private static string Print (GameObject o, string indent)
    {
        if (!o.activeInHierarchy) return "";
        RectTransform rect = (RectTransform) o.transform;
        Image image = o.GetComponent<Image>();
        bool hidden = o.GetComponent<CanvasGroup>() is { alpha: 0 };
        string line = indent + o.name;
        if (o.GetComponent<Text>() is Text text) line += " \"" + text.text + "\"";
        if (o.GetComponent<TextMesh>() is TextMesh mesh) line += " \"" + mesh.text + "\"";
        if (o.GetComponent<Button>() is { enabled: false } or { interactable: false }) line += " greyed";
        if (image != null) line += image.enabled ? " #" + string.Concat(new[] { image.color.r, image.color.g, image.color.b }.Select(c => ((int) MathF.Round(c * 255)).ToString("x2"))) : " off";
        if (image?.fillAmount < 1) line += " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
        if (rect.anchorMin.x == rect.anchorMax.x) line += " at " + rect.anchorMin.x.ToString("0.00", CultureInfo.InvariantCulture);
        if (o.GetComponent<Animation>() is { isPlaying: true }) line += " playing";
        if (hidden) return line + " hidden\n";
        if (o.GetComponent<Spawner>() != null) return line + " " + rect.childCount + " dots\n";
        return line + "\n" + string.Concat(Enumerable.Range(0, rect.childCount).Select(c => Print(rect.GetChild(c).gameObject, indent + "  ")));
    }
}
