/*
 * Plays a timed splash of a sprite, a caption and a sound clip. Start applies the sprite, size,
 * text and audio settings; SetUp hides the image and stores the callback, and Play resets the
 * timeline. Update advances progress through five phases: initial delay, linear fade-in, sustain,
 * linear fade-out and ending delay. It plays the clip once past AudioDelay and calls the callback
 * when the timeline ends. SplashController chains two of these.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class Logo : MonoBehaviour
{
    [Header("Settings")]
    [Header("Image")]
    public Sprite LogoSprite;
    [Range(0f, 1f)]
    public float LogoScale = 1f;

    [Header("Text")]
    public string Text = "http://website.url";

    [Header("Animation")]
    public float TimeInitialDelay = 0.5f;
    public float TimeFadingIn = 1f;
    public float TimeSustain = 1f;
    public float TimeFadingOut = 1f;
    public float TimeEndingDelay = 0.5f;

    [Header("Audio")]
    public AudioClip Audio;
    [Range(0f, 1f)]
    public float Volume = 1f;
    public float AudioDelay;

    private bool hasPlayedAudio;

    [Header("Scene References")]
    public CanvasGroup img;
    public AudioSource audioSource;
    public Image image;
    public TextMeshProUGUI text;

    [Header("Variables")]
    public float progress;
    public System.Action Callback;
    public bool IsPlaying;

    private void Start()
    {
        image.sprite = LogoSprite;
        RectTransform rt = img.GetComponent<RectTransform>();

        // The rect takes the sprite's pixel size, then LogoScale shrinks it uniformly.
        rt.sizeDelta = new Vector2(LogoSprite.rect.width, LogoSprite.rect.height);
        rt.localScale = Vector2.one * LogoScale;
        text.text = Text;

        audioSource.clip = Audio;
        // Volume is squared, so a Volume of 0.5 plays at 0.25.
        audioSource.volume = Volume * Volume;
    }

    private void Update()
    {
        if (IsPlaying)
        {
            progress += Time.deltaTime;

            // hasPlayedAudio makes the clip start only once per Play, on the first frame past
            // AudioDelay.
            if (progress > AudioDelay && !hasPlayedAudio)
            {
                hasPlayedAudio = true;
                audioSource.Play();
            }

            if (progress < TimeInitialDelay)
            {
                img.alpha = 0f;
            }
            if (progress >= TimeInitialDelay && progress < (TimeInitialDelay + TimeFadingIn))
            {
                // With the defaults (0.5 s delay, 1 s fade), a progress of 1.0 gives an alpha of
                // 0.5.
                img.alpha = (progress - TimeInitialDelay) / TimeFadingIn;
            }
            if (progress >= (TimeInitialDelay + TimeFadingIn) && progress < (TimeInitialDelay + TimeFadingIn + TimeSustain))
            {
                img.alpha = 1f;
            }
            if (progress >= (TimeInitialDelay + TimeFadingIn + TimeSustain) && progress < (TimeInitialDelay + TimeFadingIn + TimeSustain + TimeFadingOut))
            {
                // With the defaults this phase spans 2.5 to 3.5 seconds, and 3.0 gives (3.5 - 3.0)
                // / 1 = 0.5.
                img.alpha = Mathf.Abs(((TimeInitialDelay + TimeFadingIn + TimeSustain + TimeFadingOut) - progress) / TimeFadingOut);
            }
            if (progress >= (TimeInitialDelay + TimeFadingIn + TimeSustain + TimeFadingOut) && progress < (TimeInitialDelay + TimeFadingIn + TimeSustain + TimeFadingOut + TimeEndingDelay))
            {
                img.alpha = 0f;
            }
            if (progress >= (TimeInitialDelay + TimeFadingIn + TimeSustain + TimeFadingOut + TimeEndingDelay))
            {
                // With the defaults this runs once progress reaches 4.0; IsPlaying is cleared so
                // it runs once per Play.
                Callback.Invoke();
                img.alpha = 0f;
                IsPlaying = false;
            }
        }
    }

    public void SetUp(System.Action callback)
    {
        // Keeps the logo hidden until Play starts the timeline.
        img.alpha = 0f;
        Callback = callback;
    }
    public void Play()
    {
        hasPlayedAudio = false;
        progress = 0f;
        IsPlaying = true;
    }
}
