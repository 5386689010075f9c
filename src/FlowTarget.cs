using UnityEngine;

/// <summary>
/// Moves toward target every frame and destroys its own GameObject once within 0.1 units. With no
/// target it stays still.
/// </summary>
public class FlowTarget : MonoBehaviour {
    
    public Transform target;
    /// <summary>
    /// This is distance per frame, because MoveTowards here is not scaled by Time.deltaTime.
    /// </summary>
    public float speed; 
    
    
    
    // Update is called every frame, if the MonoBehaviour is enabled.
    private void Update()
    {

        //verifica a existencia do target
        if (target)
        {

            //promove o movimento do objeto usando como base o target e a velocidade dada pelo usuario
            transform.position = Vector3.MoveTowards(transform.position, target.position, speed);

            //verifica se a distancia entre o target e o objeto é menor que 0.1 se for:
            if (Vector3.Distance(transform.position, target.position) <= 0.1)
            {

                // Destroi o objeto na cena por completo
                Destroy(gameObject);
            }
        }



    }

}
