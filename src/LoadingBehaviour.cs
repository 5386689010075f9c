using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;


/// <summary>
/// Fades in, loads the level chosen in ApplicationController asynchronously, then fades out.
/// timeToWaitFade times both fades.
/// </summary>
public class LoadingBehaviour : MonoBehaviour {

    



    #region Variables

    //Variavel que recebe o nome da fase
    public string nextLevel;

    //Variavel que indica o tempo para começar o fade
    public float timeToWaitFade;

    //Variavel que possui o refenrencia do animator
    public Animator fade;

    //Armazena uma referencia no loading data 
    private AsyncOperation async;

    public float progress;

    #endregion


    /// <summary>
    /// ApplicationController.instance must exist before this Awake runs, or this line throws.
    /// </summary>
    private void Awake()
    {

        //recebe a fase que o jogador escolheu
        nextLevel = ApplicationController.instance.levelToBeLoaded;
    }

    /// <summary>
    /// Start runs after Awake, so nextLevel already holds the chosen level.
    /// </summary>
    private void Start ()        
    {

        //carregar a fase de forma assincrona no caso o progresso do carregamento é acionado com uma curotina
        StartCoroutine(LoadLevel(nextLevel));

    }





    /// <summary>
    /// Only class functions are here
    /// </summary>

    #region Functions

    /// <summary>
    /// Carrega a proxima fase de forma assincrona
    /// </summary>
    IEnumerator LoadLevel(string levelName)
    {

        //aciona o trigger do animator para o fundo ficar escuro
        fade.SetTrigger("In");

        //verifica o tempo de duração do fade
        yield return new WaitForSeconds(timeToWaitFade);

        //carrega a cena de forma assincrona
        async = SceneManager.LoadSceneAsync (levelName);
        async.allowSceneActivation = false;

        //aguarda o fim do carregamento da cena, que fica retida em 0.9 ate ser ativada
        while (async.progress < 0.9f)
        {
            yield return null;
        }

        //acona o trigger do animator para o fundo ficar claro
        fade.SetTrigger("Out");

        //aciona a funcao um fadout na musica do loading
        SoundController.FadeOutMusic();

        // Waits for the Out fade plus 0.2 s, so a timeToWaitFade of 1 gives 1.2 s.
        yield return new WaitForSeconds(timeToWaitFade + 0.2f);

        async.allowSceneActivation = true;


    }
    #endregion

}
