/*
 * Holds one achievement's data, its list entry and its dependencies, and stores its state in
 * PlayerPrefs: "Puntos" keeps a running total and a key equal to the name holds 1 for unlocked.
 * The constructor loads the saved state at once, which goes through AchievementManager.instance.
 * GanarLogro unlocks only when every dependency is unlocked, then passes on to its Child through
 * the manager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Achievment : MonoBehaviour
{

    private string Nombre;
   private string Descripcion;
    private bool Desbloqueado;
    private int Puntos;
   private int SpriteIndex;
   private GameObject LogroRef;

   private List<Achievment> dependecias = new List<Achievment>();

    public Achievment(string Nombre, string Descripcion, int Puntos, int SpriteIndex, GameObject LogroRef)
    {
        this.Nombre = Nombre;
        this.Descripcion = Descripcion;
        this.Desbloqueado = false;
        this.Puntos = Puntos;
        this.SpriteIndex = SpriteIndex;
        this.LogroRef = LogroRef;

        // This runs last because it needs Nombre and LogroRef to be set already.
        CargarLogro();
    }

    public string nombre
    {
        get { return Nombre; }
        set { Nombre = value; }
    }
    public string descripcion
    {
        get { return Descripcion; }
        set { Descripcion = value; }
    }
    public bool desbloqueado
    {
        get { return Desbloqueado; }
        set { Desbloqueado = value; }
    }
    public int puntos
    {
        get { return Puntos; }
        set { Puntos = value; }
    }
    public int spriteIndex
    {
        get { return SpriteIndex; }
        set { SpriteIndex = value; }
    }

    /// <summary>
    /// Only one dependent title is stored. AchievementManager.CrearLogro writes it.
    /// </summary>
    private string child;
    public string Child
    {
        get { return child; }
        set { child = value; }
    }


    public void AddDependencias(Achievment dependencia)
    {
        dependecias.Add(dependencia);
    }


    public bool GanarLogro()
    {

        // Exists returns true if any dependency is still locked. An empty list returns false, so
        // an achievement with no dependencies unlocks on its first call. Example: with D and S
        // unlocked but A locked, "Teclas" fails.
        if (!Desbloqueado && !dependecias.Exists(x => !x.Desbloqueado))
        {
            LogroRef.GetComponent<Image>().sprite = AchievementManager.instance.imagenDesbloqueada;
            GuardarLogro(true);

            // This is a cascade. After the last of D, S and A unlocks, the manager retries
            // "Teclas", which now passes.
            if (child != null)
                AchievementManager.instance.GanarLogro(child);

            return true;

        }
        return false;
    }

    public void GuardarLogro(bool valor)
    {

       
        Desbloqueado = valor;

        // Each call adds this achievement's points to the running total. On fresh prefs, D, S, A
        // and Teclas give 30+30+30+200 = 290.
        int Puntacion = PlayerPrefs.GetInt("Puntos");
        PlayerPrefs.SetInt("Puntos", Puntacion + Puntos);

        PlayerPrefs.SetInt(Nombre, valor ? 1 : 0);
        PlayerPrefs.Save();
    }
    public void CargarLogro()
    {
        // A missing key reads as 0, so the achievement loads as locked.
        Desbloqueado = PlayerPrefs.GetInt(Nombre) == 1;
        if (Desbloqueado)
        {

          

            AchievementManager.instance.textoPuntos.text = "Puntos: " + PlayerPrefs.GetInt("Puntos");
            
            LogroRef.GetComponent<Image>().sprite = AchievementManager.instance.imagenDesbloqueada;
        }
    }
}
