/*
 * After a chain reaction that Level counts as a level-up, plays the level-up animation half a
 * second later.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class LevelUp : Singleton<LevelUp>
{
    private Animation anim;
    
    protected override void Awake ()
    {
        base.Awake();
        anim = GetComponent<Animation>();
    }

    protected override void OnEndChainReaction ()
    {
        if (Level.IsLevelUp() == false) return;
        Invoke("Play", .5f);
    }

    private void Play ()
    {
        anim.Play();
    }
}
