using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public sealed class UAPage : Singleton<UAPage>
{
    public void Show ()
    {
        CanvasGroup canvasGroup = GetComponent<CanvasGroup>();
        canvasGroup.alpha = 1;
        canvasGroup.interactable = true;
        canvasGroup.blocksRaycasts = true;
    }
}
