public abstract class Singleton<T> : Neuron where T : Singleton<T>
{
    public static T i;

    protected override void Awake ()
    {
        base.Awake();
        i = (T) this;
    }
}
