using UnityEngine;

/// <summary>
/// A track piece prefab. GameManager places the next piece lenght units further along z.
/// </summary>
public class Piece : MonoBehaviour
{
    public float lenght = 30f;
}
