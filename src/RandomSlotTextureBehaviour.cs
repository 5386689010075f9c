/*
 * At start, gives the renderer's main texture a random entry from the array; integer Random.Range
 * never returns Length, so the index stays valid.
 */
using UnityEngine;

public class RandomSlotTextureBehaviour : MonoBehaviour {
    public Texture[] textures;
    MeshRenderer myRenderer;
    void Start () {
        if (this.GetComponent<MeshRenderer>() != null)
        {
            myRenderer = this.GetComponent<MeshRenderer>();
        }

        myRenderer.material.SetTexture("_MainTex", textures[Random.Range(0, textures.Length)]);
    }
}
