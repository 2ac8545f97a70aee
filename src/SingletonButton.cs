using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Button))]
public abstract class SingletonButton<T> : Singleton<T> where T : SingletonButton<T>
{
    protected Button button;

    protected override void Awake ()
    {
        base.Awake();
        button = GetComponent<Button>();
        button.onClick.AddListener(OnClick);
    }

    protected abstract void OnClick ();
}
