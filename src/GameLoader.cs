using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
/// <summary>
/// Splash sequence: fades in over 1.5 s, holds to 2.5 s, fades out over 2.5 s, then loads the
/// scene, about 5 s in total.
/// </summary>
public class GameLoader : MonoBehaviour
{
    public Image splashImage; // define image
    /// <summary>
    /// Must match a scene name or build index in the build settings, or the load fails.
    /// </summary>
    public string loadLevel; // define a string called loadLevel
    // Use this for initialization
    IEnumerator Start()
    {
        // Alpha has to start at zero, or the fade in would begin from a fully visible image.
        splashImage.canvasRenderer.SetAlpha(0.0f); //sets the clarity of image to zero
        FadeIn(); // perform fade in method
        yield return new WaitForSeconds(2.5f); // wait for 2.5f seconds
        FadeOut(); // perform fade out method
        // Matches the 2.5 s fade-out so the scene loads once the image is fully clear.
        yield return new WaitForSeconds(2.5f); // wait for 2.5f seconds
        SceneManager.LoadScene(loadLevel);
    }

    void FadeIn()
    {
        splashImage.CrossFadeAlpha(1.0f, 1.5f, false); //call image's Crossfade function to create fade in effect
    }

    void FadeOut()
    {
        splashImage.CrossFadeAlpha(0.0f, 2.5f, false); //call image's Crossfade function to create fade out effect
    }
}
