using UnityEngine;

public class Spinner : MonoBehaviour
{
    public void Show ()
    {
        gameObject.SetActive(true);
    }

    public void Hide ()
    {
        gameObject.SetActive(false);
    }
}
