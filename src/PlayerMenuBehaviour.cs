/*
 * Sets the Animator's Start bool delayToStartAnim seconds after Start, through Invoke, so the menu
 * animation begins after that delay.
 */
using UnityEngine;

public class PlayerMenuBehaviour : MonoBehaviour 
{
    private Animator anim;
    private AudioSource source;
    public float delayToStartAnim;
    public float delayToStopAudio;

	void Start () 
    {
        anim = GetComponent<Animator>();
        source = GetComponent<AudioSource>();
        Invoke("StartAnim", delayToStartAnim);
        
	}


    private void StartAnim()
    {
        anim.SetBool("Start", true);
    }
}
