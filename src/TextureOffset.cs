using UnityEngine;

public class TextureOffset : MonoBehaviour
{
    public Renderer rend;
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        rend = GetComponent<Renderer>();
        player = GameObject.FindGameObjectWithTag("Player");
    }

    // Update is called once per frame
    void Update()
    {
        // Needs a PowerBar on the object tagged Player. Reading rend.material gives this renderer
        // its own material copy, so the offset affects only this object.
        if (player.GetComponent<PowerBar>().isPowerMax)
        {
            rend.material.SetTextureOffset("_DiffuseTexture", new Vector2(0f, 0.25f));
        }
        else
        {
            rend.material.SetTextureOffset("_DiffuseTexture", new Vector2(0f, 0f));
        }
    }
}
