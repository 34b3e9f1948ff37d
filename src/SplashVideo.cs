using UnityEngine;
using UnityEngine.UI;


public class SplashVideo : MonoBehaviour {

    public string sceneToLoad;

    /// <summary>
    /// Playback pauses the game until the movie ends or is tapped, then the scene loads.
    /// </summary>
    void Start()
    {
        // Start movie playback using suggested settings
        Handheld.PlayFullScreenMovie("Vital.mp4", Color.black, FullScreenMovieControlMode.CancelOnInput);
        // Load new level after playback
        Application.LoadLevel(sceneToLoad);
    }
}
