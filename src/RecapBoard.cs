using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(CanvasGroup))]
public sealed class RecapBoard : Singleton<RecapBoard>, IPointerDownHandler
{
    public void Show ()
    {
        SetShown(true);
    }

    public void OnPointerDown (PointerEventData data)
    {
        SetShown(false);
        Flow.NewRound();
    }

    private void SetShown (bool shown)
    {
        CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
        canvasGroup.alpha = shown ? 1 : 0;
        canvasGroup.interactable = shown;
        canvasGroup.blocksRaycasts = shown;
    }
}
