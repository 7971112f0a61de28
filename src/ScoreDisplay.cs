/*
 * Each frame shows GameController's score, formatted with ScoreFormat, between two fixed strings.
 * If the game uses no score it hides its parent instead.
 */
using UnityEngine;
using TMPro;

public class ScoreDisplay : MonoBehaviour
{
    TextMeshProUGUI t;
    public string TextBecoreScore = string.Empty;
    public string TextAfterScore = string.Empty;

    private void Start()
    {
        t = GetComponent<TextMeshProUGUI>();
    }

    private void Update()
    {
        if (GameController.obj.UsesScore)
        {
            t.text = TextBecoreScore + GameController.obj.Score.ToString(GameController.obj.ScoreFormat) + TextAfterScore;
        }
        else
        {
            // Deactivating the parent also stops this Update.
            transform.parent.gameObject.SetActive(false);
        }
    }
}
