using UnityEngine;
using UnityEngine.UI;

public class GameOverController : MonoBehaviour 
{
    public Text maxDistanceText;
    public Text bestDistanceText;
    public string distanceName;
    
	/// <summary>
	/// "Distance" is the stored record and "CurrentDistance" the run's result. Values from 1000
	/// upward show in km with one decimal, so 1250 reads as 1.3 Km.
	/// </summary>
	void Start() 
    {
        //Mostrando o recorde de distancia

        if (SecurePlayerPrefs.GetInt("Distance") >= 1000)
        {
            maxDistanceText.text = "Novo Recorde: " + (SecurePlayerPrefs.GetInt("Distance") / 1000f).ToString("0.0") + " Km";
        }
        else
        {
            maxDistanceText.text = "Novo Recorde: " + SecurePlayerPrefs.GetInt("Distance").ToString() + " m";
        }

        if (SecurePlayerPrefs.GetInt("CurrentDistance") >= 1000)
        {
            bestDistanceText.text = distanceName + ": " + (SecurePlayerPrefs.GetInt("CurrentDistance") / 1000f).ToString("0.0") + " Km";
        }
        else
        {
            bestDistanceText.text = distanceName + ": " + SecurePlayerPrefs.GetInt("CurrentDistance").ToString() + " m";
        }

        // The record is saved as the run passes it, so the new-record label shows when this run
        // holds the stored record; its text is filled in either way.
        if (SecurePlayerPrefs.GetInt("CurrentDistance") >= SecurePlayerPrefs.GetInt("Distance"))
        {
            maxDistanceText.enabled = true;
        }
        else
        {
            maxDistanceText.enabled = false;
        }
	}
}
