/*
 * Activates a random number of distinct children of the animales object. Start picks the target
 * count, using a smaller range when this object is named Enemies and GameManager's score is at
 * most 4500. The first Update then switches on children at random indices in one frame, and
 * usedValues makes each index count only once.
 */
using System.Collections.Generic;
using UnityEngine;

public class ManagerAnimales : MonoBehaviour
{
    public GameObject animales;
    private int numeroAnimales;

    public int minAnimActivos = 5;
    public int maxAnimActivos = 10;

    public int numeroAnimalesActivos;
    private int contadorArray;
    private bool repetido;
    void Start()
    {
        numeroAnimales = 0;
    
        if(this.name == "Enemies" && GameManager.Instance.score <= 4500) {
            minAnimActivos = 4;
            maxAnimActivos = 6;
        }
        // Integer Random.Range excludes the maximum, so the defaults give 5 to 9 and the Enemies
        // case gives 4 or 5.
        numeroAnimalesActivos = Random.Range(minAnimActivos, maxAnimActivos);
    }

    List<int> usedValues = new List<int>();
    void Update()
    {
        if(numeroAnimales < numeroAnimalesActivos) {

            int z = Random.Range(0, animales.transform.childCount);
            animales.transform.GetChild(z).transform.gameObject.SetActive(true);
            usedValues.Add(z);
            numeroAnimales++;
            while(numeroAnimales < numeroAnimalesActivos) {
                 z = Random.Range(0, animales.transform.childCount);

                    if(!usedValues.Contains(z)) {
                        usedValues.Add(z);
                        animales.transform.GetChild(z).transform.gameObject.SetActive(true);
                        numeroAnimales++;
                    
                }
            }
        }
            
    }
}
