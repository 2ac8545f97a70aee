/*
 * Inert button: its object destroys itself on Awake, and sending a score does nothing.
 */
using UnityEngine;

public sealed class GameCenterButton : SingletonButton<GameCenterButton>
{
    protected override void Awake ()
    {
        DestroyImmediate(gameObject);
    }
    
    protected override void OnClick ()
    {
    }

    public static void SendScore (int score)
    {
    }
}
