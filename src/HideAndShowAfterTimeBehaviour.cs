using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows or hides objectToHide once after timeToMakeSomething seconds. canHide and canShow share
/// one timer, so it advances twice per frame when both are set.
/// </summary>
public class HideAndShowAfterTimeBehaviour : MonoBehaviour {
    
    #region Public Variables

    //public de tempo para montar algo
    public float timeToMakeSomething;

    //private de tempo para montar atual
    private float currentTimeToMakeSomething;

    //booleana para verificar se pode esconder algo
    public bool canHide;

    //booleana para verificar se pode mostrar algo
    public bool canShow;
    
    /// <summary>
    /// Must be assigned. When startScaling is set it also needs an Animator.
    /// </summary>
    public GameObject objectToHide;

    #endregion

    #region Animator

    /// <summary>
    /// Name of an Animator bool that Show sets to true. Nothing here sets it back to false.
    /// </summary>
    public string showParameterName;

    #endregion

    #region Bool para StartScaling

    public bool startScaling;

    #endregion
    
    // Update is called once per frame
    void Update () {

        //verifica se pode esconder algo
        if (canHide)
        {

            //incrementa a mais um valor em tempo
            currentTimeToMakeSomething += Time.deltaTime;

            //verifica se o tempo atual para montar algo é maior que o tempo
            if (currentTimeToMakeSomething > timeToMakeSomething)
            {


                //coloca o tempo atual igual a zero
                currentTimeToMakeSomething = 0;

                //chama a função hide
                Hide();

            }

            
        }
        
        

        //verifica se pode mostrar algo
        if (canShow) {

            //incrementa a mais um valor no tempo
            currentTimeToMakeSomething += Time.deltaTime;

            //verifica se o tempo atual para montar algo é maior que o tempo
            if (currentTimeToMakeSomething > timeToMakeSomething)
            {

                //coloca o tempo atual igual a zero
                currentTimeToMakeSomething = 0;

                //chama a função Show
                Show();

            }

        }
	}


    /// <summary>
    /// Clears canShow so the timer stops calling it. It can also be called directly.
    /// </summary>
    public void Show() {

        //torna a booleana canshow igual a falso
        canShow = false;

        //torna ativo o objeto para esconder por um determinado tempo
        objectToHide.SetActive(true);

        if (startScaling)
        {


            //seta o bool no animator para true ou seja que a botao tera uma escala em tempo de execução
            this.objectToHide.GetComponent<Animator>().SetBool(showParameterName, true);

        }

        
	}



    /// <summary>
    /// Clears canHide so the timer stops calling it. The object is deactivated, not destroyed.
    /// </summary>
    public void Hide() {


        //torna a booleana candhide igual a falso
        canHide = false;

        //torna inativo o objeto para montar por um determinado tempo
        objectToHide.SetActive(false);

    }





}
