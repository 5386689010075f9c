/*
 * Plays a launch animation and hides the player graphic, fires missilePrefab from launchPoint
 * delayToLaunch + 0.4 seconds later, then shows the graphic again delayToLaunch seconds after
 * firing; with the default 0.5 the missile leaves at 0.9 s and the graphic returns at 1.4 s.
 */
using UnityEngine;

public class MissileLauncherBehaviour : MonoBehaviour 
{

    public GameObject graphicPlayer;
    public Animator launcherAnimator;
    public GameObject missilePrefab;
    public Transform launchPoint;
    public float distanceToLockTarget = 0.5f;
    public float delayToLaunch = 0.5f;
    public void StartLaunch()
    {
        launcherAnimator.gameObject.SetActive(true);
        launcherAnimator.SetTrigger("startLaunch");
        Invoke("LaunchMisile", (delayToLaunch + 0.4f));
        SetEnablePlayerTo(false);
    }
    public void EndLaunch()
    {
        SetEnablePlayerTo(true);
    }
    public void SetEnablePlayerTo(bool b)
    {
        graphicPlayer.SetActive(b);
    }
    private void LaunchMisile()
    {
        SoundController.PlaySound(GameSounds.MISSILELAUNCH);
        Instantiate(missilePrefab, launchPoint.position, launchPoint.rotation);
        Invoke("EndLaunch", delayToLaunch);
    }
}
