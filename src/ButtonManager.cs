/*
 * Toggles a category button between its neutral and lit sprites and shows or hides its achievement
 * list to match. Any sprite other than neutral counts as lit, so the next Click turns it off.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonManager : MonoBehaviour
{

    public GameObject listaLogros;
    public Sprite neutral, encendido;

    private Image imagen;

    private void Awake()
    {
        imagen = GetComponent<Image>();
    }

    public void Click()
    {
        if(imagen.sprite == neutral)
        {
            imagen.sprite = encendido;
            listaLogros.SetActive(true);
        }
        else
        {
            imagen.sprite = neutral;
            listaLogros.SetActive(false);
        }
    }

}
