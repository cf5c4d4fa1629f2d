using UnityEngine;

/// <summary>
/// Holds the selected skin, taken on start from the saved selection, for characterSelected to show.
/// </summary>
public class CharacterCreation : MonoBehaviour
{
    public static int skinSel;

    void Start()
    {
        GameData.Data.LoadSS();
        skinSel = GameData.Data.skinSeleccionadoDATA;
    }
}
