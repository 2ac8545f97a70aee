/*
 * Plays the board-cleared animation, then disables itself and shows the recap board once the
 * animation stops.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class BoardCleaned : Singleton<BoardCleaned>
{
    private Animation anim;

    protected override void Awake ()
    {
        base.Awake();
        anim = GetComponent<Animation>();
        // Disabled until Play, so Update cannot show the recap early.
        enabled = false;
    }

    public void Play ()
    {
        enabled = true;
        anim.Play();
    }

    void Update ()
    {
        if (anim.isPlaying) return;
        enabled = false;
        Singleton<RecapBoard>.i.Show();
    }
}
