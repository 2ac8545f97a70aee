using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A round's first tap pops the dots in reach of the tap, then those in reach of a popped dot.
/// </summary>
public sealed class Spawner : Singleton<Spawner>, IPointerDownHandler
{
    private const int BASE_COUNT = 30;
    private const float REACH = .15f;

    void Start ()
    {
        Flow.NewRound();
    }

    protected override void OnRefresh ()
    {
        while (transform.childCount > 0) DestroyImmediate(transform.GetChild(0).gameObject);
        for (int n = 0; n < BASE_COUNT + DotCountUI.GetCount(); n++) AddOneMore();
    }

    public void AddOneMore ()
    {
        GameObject dot = new GameObject("Dot");
        dot.transform.SetParent(transform);
        dot.AddComponent<Dot>().position = new Vector2(Random.value, Random.value);
    }

    public void OnPointerDown (PointerEventData data)
    {
        if (Flow.GetState() != Flow.State.NOTHING_DONE) return;
        Flow.StartChainReaction();

        List<Vector2> blasts = new List<Vector2> { data.position };
        for (int b = 0; b < blasts.Count; b++)
        {
            for (int c = transform.childCount - 1; c >= 0; c--)
            {
                Dot dot = transform.GetChild(c).GetComponent<Dot>();
                if (Vector2.Distance(dot.position, blasts[b]) > REACH) continue;
                blasts.Add(dot.position);
                Flow.Pop(dot);
                DestroyImmediate(dot.gameObject);
            }
        }

        Flow.EndChainReaction();
    }
}
