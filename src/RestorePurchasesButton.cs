/// <summary>
/// Destroys its own game object in Awake without calling the base Awake; its click and
/// initialization handlers are empty.
/// </summary>
public sealed class RestorePurchasesButton : SingletonButton<RestorePurchasesButton>, IInitializationCallback {
    protected override void Awake() {
        DestroyImmediate(gameObject);
    }
    protected override void OnClick() {
    }
    public void OnInitialized() {
    }
}
