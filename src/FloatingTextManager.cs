using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a short text, such as the points of an eaten animal, at a screen position. The copy floats
/// along the given direction and is removed after the given duration.
/// </summary>
public class FloatingTextManager : MonoSingleton<FloatingTextManager>
{
    public GameObject textPrefab;
    public float speed = 150f;

    public void Show(string text, int fontSize, Vector3 position, Vector3 direction, float duration)
    {
        GameObject go = Instantiate(textPrefab);
        go.transform.SetParent(transform);
        go.transform.position = position;
        Text floatingText = go.GetComponent<Text>();
        floatingText.text = text;
        floatingText.fontSize = fontSize;
        StartCoroutine(Float(go.transform, direction));
        Destroy(go, duration);
    }

    IEnumerator Float(Transform floatingText, Vector3 direction)
    {
        // A destroyed transform reads as null, which ends the movement.
        while (floatingText != null)
        {
            floatingText.position += direction * speed * Time.deltaTime;
            yield return null;
        }
    }
}
