using UnityEngine;

public class Dot : MonoBehaviour
{
    /// <summary>
    /// On the board, 0 to 1 on each axis.
    /// </summary>
    public Vector2 position;
}
