using UnityEngine;

public class GameStartFadeOut : MonoBehaviour
{
    CanvasGroup cg;
    /// <summary>
    /// Starting just above 1 keeps the overlay fully opaque for about the first 0.1 seconds before
    /// it fades.
    /// </summary>
    float timer = 1.1f;

    void Start()
    {
        cg = GetComponent<CanvasGroup>();
    }

    void Update()
    {
        timer -= Time.deltaTime;
        // Alpha follows the remaining time, giving a linear fade of about one second.
        cg.alpha = timer;

        if (cg.alpha <= 0.01f)
        {
            gameObject.SetActive(false);
        }
    }
}
