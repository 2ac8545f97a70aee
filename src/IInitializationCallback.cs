public interface IInitializationCallback
{
    void OnInitialized ();
}
