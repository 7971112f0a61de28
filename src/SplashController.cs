/*
 * Chains two Logo animations: the callback of Logo1 plays Logo2, and the callback of Logo2 loads
 * the play scene. A left or right mouse click skips straight to that scene. Only Logo1 is started
 * here; Logo2 waits for the chain.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashController : MonoBehaviour
{
    [Header("Scene References")]
    public Logo Logo1;
    public Logo Logo2;

    private void Start()
    {
        Logo1.SetUp(() => { Logo2.Play(); });
        Logo2.SetUp(() => { OpenPlayScene(); });

        Logo1.Play();
    }
    private void Update()
    {
        if (Input.GetButtonDown(ButtonCodes.MOUSE_RIGHT) || Input.GetButtonDown(ButtonCodes.MOUSE_LEFT))
        {
            OpenPlayScene();
        }
    }
    public void OpenPlayScene()
    {
        SceneManager.LoadScene("scene");
    }
    public void INPUT_OpenPlayScene()
    {
        OpenPlayScene();
    }
}
