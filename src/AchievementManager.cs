/*
 * Builds the achievement list when the scene starts and shows a popup whenever one is newly
 * unlocked. Each entry is created from LogroPrefab, stored in logrosDictionary under its title,
 * placed under a category object found by name, and filled with title, description, points and
 * sprite. GanarLogro asks the stored Achievment to unlock; only on success does it spawn a
 * logrosVisual copy, refresh the points text and run Fade, which shows the popup and then destroys
 * it. An achievement's dependencies must be created before it, because CrearLogro looks them up by
 * title. CambiarCategoria swaps the scroll content and hands the active state from one category
 * button to another.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class AchievementManager : MonoBehaviour
{
    /// <summary>
    /// Backing field for the lazy lookup below. Achievment reaches the manager through it,
    /// including from its constructor while CrearLogro is still running.
    /// </summary>
    private static AchievementManager Instance;
    public static AchievementManager instance
    {
        get
        {
            if (Instance == null)
            {
                Instance = FindObjectOfType<AchievementManager>();
            }
            return Instance;
        }
    }

    /// <summary>
    /// Keyed by title. Dictionary.Add throws ArgumentException on a duplicate title, so every title
    /// passed to CrearLogro must be unique.
    /// </summary>
    public Dictionary<string, Achievment> logrosDictionary = new Dictionary<string, Achievment>();
    public GameObject LogroPrefab;
    /// <summary>
    /// Length in seconds of each fade ramp in Fade. It gives a rate of 1/2 = 0.5 alpha per second.
    /// </summary>
    private int tiempoFade = 2;
    public Sprite[] Imagenes;
    public ScrollRect scrollRect;

    /// <summary>
    /// The category button whose list is shown now. Start sets it to the object named
    /// "ButtonItems".
    /// </summary>
    private ButtonManager BotonActivo;

    public GameObject logrosVisual;
    public GameObject MenuLogros;
    public Sprite imagenDesbloqueada;

    public Text textoPuntos;


    // Use this for initialization
    void Start()
    {
        BotonActivo = GameObject.Find("ButtonItems").GetComponent<ButtonManager>();

        // "Teclas" is created last because its dependencies D, S and A must already be keys. The
        // last argument indexes Imagenes, so it needs at least two sprites.
        CrearLogro("Items", "D", "Pulsa D", 30, 0);
        CrearLogro("Items", "S", "Pulsa S", 30, 1);
        CrearLogro("Items", "A", "Pulsa A", 30, 0);
        CrearLogro("Items", "Teclas", "Pulsa todas las teclas", 200, 1, new string[] { "D", "S", "A" });

        GameObject[] objetos = GameObject.FindGameObjectsWithTag("Logro");

        foreach (var item in objetos)
            item.SetActive(true);

        // Click flips the starting button, so if its image shows the neutral sprite it lights up
        // and shows its list.
        BotonActivo.Click();

        // The menu is hidden only after setup, because GameObject.Find in SetLogroInfo finds
        // active objects only, so every category parent must still be active while entries are
        // placed.
        MenuLogros.SetActive(false);

    }

    public void ActivarMenuLogros()
    {
        MenuLogros.SetActive(!MenuLogros.activeSelf);
    }
    public void GanarLogro(string titulo)
    {
        // The popup appears only on a fresh unlock. An already unlocked achievement, or one with a
        // locked dependency, shows nothing. A title that is not a key throws KeyNotFoundException.
        if (logrosDictionary[titulo].GanarLogro())
        {
            GameObject nuevoLogro = Instantiate(logrosVisual);
            SetLogroInfo("CanvasLogroVisual", nuevoLogro, titulo);

            // The "Puntos" total has already been raised by GuardarLogro inside the call above, so
            // this shows the new total.
            textoPuntos.text = "Puntos: " + PlayerPrefs.GetInt("Puntos");

            StartCoroutine(Fade(nuevoLogro)); 
        }

    }

    /// <summary>
    /// For each dependency title, this entry becomes that dependency's Child and is added to its
    /// own dependency list. A dependency that is later given another child keeps only the last one.
    /// </summary>
    public void CrearLogro(string parent, string titulo, string descripcion, int puntos,int SpriteIndex, string[] dependencias = null)
    {
        GameObject nuevoLogro = Instantiate(LogroPrefab);
        Achievment logro = new Achievment(titulo,descripcion,puntos,SpriteIndex , nuevoLogro);
        logrosDictionary.Add(titulo, logro);



        SetLogroInfo(parent, nuevoLogro, titulo);


        if (dependencias != null)
        {
            foreach (string dependencia in dependencias)
            {
                Achievment dependenciaRef = logrosDictionary[dependencia];
                dependenciaRef.Child = titulo;

                logro.AddDependencias(logrosDictionary[dependencia]);
            }
        }
    }



    public void SetLogroInfo(string parent, GameObject Logro, string titulo)
    {

        // GameObject.Find must find an active object with this name, or .transform throws
        // NullReferenceException.
        Logro.transform.SetParent(GameObject.Find(parent).transform);
        Logro.transform.localScale = new Vector3(1, 1, 1);

        // The prefab's children must be in this order: 0 title text, 1 description text, 2 points
        // text, 3 image.
        Logro.transform.GetChild(0).GetComponent<Text>().text = titulo;
        Logro.transform.GetChild(1).GetComponent<Text>().text = logrosDictionary[titulo].descripcion;
        Logro.transform.GetChild(2).GetComponent<Text>().text = logrosDictionary[titulo].puntos.ToString();

        
        Logro.transform.GetChild(3).GetComponent<Image>().sprite = Imagenes[logrosDictionary[titulo].spriteIndex];


    }


   /// <summary>
   /// The new button is clicked on, then the old one is clicked off. If the same button is passed
   /// again it is toggled twice and ends as it was.
   /// </summary>
   public void CambiarCategoria(GameObject boton)
    {
        ButtonManager botonManager = boton.GetComponent<ButtonManager>();
        scrollRect.content = botonManager.listaLogros.GetComponent<RectTransform>();
        botonManager.Click();



        BotonActivo.Click();

        BotonActivo = botonManager;

    }

    /// <summary>
    /// Makes two passes: the first ramps alpha from 0 to 1 in about tiempoFade seconds and then
    /// holds for 2 s; the second ramps from 1 to 0 and holds for another 2 s. Then the popup is
    /// destroyed, about 8 s in all. Both the ramps and WaitForSeconds use scaled time, so a
    /// timeScale of 0 stalls it.
    /// </summary>
    IEnumerator Fade(GameObject Logro)
    {
        CanvasGroup cG = Logro.GetComponent<CanvasGroup>();
        float rate = 1.0f / tiempoFade;
        int StartAlpha = 0;
        int EndAlpha = 1;
        for (int i = 0; i < 2; i++)
        {

       
            float progreso = 0.0f;

            while (progreso < 1.0)
            {
                cG.alpha = Mathf.Lerp(StartAlpha, EndAlpha, progreso);
                // With rate 0.5 at 30 fps, progress grows by about 0.0167 per frame, so a ramp
                // takes about 60 frames.
                progreso += rate * Time.deltaTime;
                yield return null;
            }

            yield return new WaitForSeconds(2);


            StartAlpha = 1;
            EndAlpha = 0;

     
        }
        Destroy(Logro);
        

    }
}
