/*
 * Runs the game's scenes end to end. Each test loads a scene registered by Scenes.Register,
 * advances time with Program.Wait or sends text commands through Program.Run, then checks the
 * scene's objects or the console log. The constructor captures Console output so audio and error
 * lines can be searched. It also sets the invariant culture, so the formatted score and the parsed
 * numbers read the same on any machine. Plot and Option reach into Ground by child index, so they
 * depend on that hierarchy's order.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The game's jobs, run through the example's own scenes and commands.
/// </summary>
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        Console.SetOut(output);
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Scenes.Register();
    }

    static Foundation Plot(int index)
    {
        return GameObject.Find("Ground").transform.GetChild(index).GetComponent<Foundation>();
    }

    static float Option(int plot, int option)
    {
        // Child 1 of a plot holds the building options, and each option's Image alpha is 1 when
        // highlighted and 0.01 otherwise.
        return Plot(plot).transform.GetChild(1).GetChild(option).GetComponent<Image>().color.a;
    }

    [Fact]
    public void SplashPlaysLogo1ThenLogo2ThenLoadsThePlayScene()
    {
        SceneManager.LoadScene("splash");
        CanvasGroup logo1 = GameObject.Find("Logo1").GetComponent<CanvasGroup>();

        // Expected timeline: at 0.25 s Logo1 is still clear, and at 1 s it shows 0.5 and holds
        // there until 3 s. By 4.1 s Logo2 is playing with no Ground yet, and by 8.1 s Ground
        // exists.
        Program.Wait(0.25f);
        Assert.Equal(0f, logo1.alpha);
        Program.Wait(0.75f);
        Assert.Equal(0.5f, logo1.alpha, 2);
        Program.Wait(2f);
        Assert.Equal(0.5f, logo1.alpha, 2);
        Program.Wait(1.1f);
        Assert.True(GameObject.Find("Logo2").GetComponent<Logo>().IsPlaying);
        Assert.Null(GameObject.Find("Ground"));
        Program.Wait(4f);

        Assert.NotNull(GameObject.Find("Ground"));
        // Single checks that Logo1's jingle is logged exactly once over the whole run.
        Assert.Single(output.ToString().Split('\n'), l => l.StartsWith("Audio: Logo1 plays Jingle1 at volume 1"));
        Assert.Contains("Audio: Logo2 plays Jingle2 at volume 0.25", output.ToString());
    }

    [Fact]
    public void EitherMouseButtonOrTheSkipButtonLoadsThePlaySceneAtOnce()
    {
        foreach (string skip in new[] { "button LMB", "button RMB", "click SkipButton" })
        {
            // The splash is reloaded for each input, so every skip starts from a fresh splash.
            SceneManager.LoadScene("splash");
            Program.Run(skip);
            Assert.NotNull(GameObject.Find("Ground"));
        }
    }

    [Fact]
    public void TheOverlayStaysOpaqueThenFadesAndHides()
    {
        SceneManager.LoadScene("scene");
        GameObject fader = GameObject.Find("Fader");

        Program.Wait(0.05f);
        Assert.Equal(1f, fader.GetComponent<CanvasGroup>().alpha);
        Program.Wait(0.95f);
        Assert.Equal(0.1f, fader.GetComponent<CanvasGroup>().alpha, 2);
        Program.Wait(0.1f);
        Assert.False(fader.activeSelf);
    }

    [Fact]
    public void LeftAndRightMoveTheSelectionAndRightOnTheLastPlotAddsOne()
    {
        SceneManager.LoadScene("scene");
        Program.Wait(0.02f);
        RectTransform ground = (RectTransform)GameObject.Find("Ground").transform;

        // Plots sit 300 units apart, and Ground shifts left by 300 for each step the selection
        // moves right.
        Assert.Equal(new[] { 0f, 300f, 600f }, Enumerable.Range(0, 3).Select(i => ((RectTransform)Plot(i).transform).anchoredPosition.x));
        Assert.True(Plot(0).IsSelected);
        Program.Run("key RightArrow");
        Assert.Equal(-300f, ground.anchoredPosition.x);
        Program.Run("key LeftArrow");
        // Two lefts from plot 1 stop at plot 0 instead of wrapping, which leaves Ground back at 0.
        Program.Run("key LeftArrow");
        Assert.True(Plot(0).IsSelected && !Plot(1).IsSelected);
        Assert.Equal(0f, ground.anchoredPosition.x);

        Program.Run("key RightArrow");
        Program.Run("key RightArrow");
        // The third right is pressed on the last plot. It adds a fourth plot at 900 but keeps plot
        // 2 selected, so Ground stays at -600.
        Program.Run("key RightArrow");
        Assert.Equal(4, ground.childCount);
        Assert.Equal(900f, ((RectTransform)Plot(3).transform).anchoredPosition.x);
        Assert.True(Plot(2).IsSelected && !Plot(3).IsSelected);
        Assert.Equal(-600f, ground.anchoredPosition.x);
    }

    [Fact]
    public void UpAndDownChooseABuildingAndReturnBuildsTheSelectedPlotOnce()
    {
        SceneManager.LoadScene("scene");
        Program.Wait(0.02f);

        Program.Run("key UpArrow");
        Assert.Equal(new[] { 1f, 0.01f, 0.01f }, new[] { Option(0, 0), Option(0, 1), Option(0, 2) });
        Program.Run("key DownArrow");
        // Three downs from option 0 stop at option 2 instead of wrapping. One up then gives option
        // 1, which Return builds as Commercial with the Shop sprite.
        Program.Run("key DownArrow");
        Program.Run("key DownArrow");
        Assert.Equal(new[] { 0.01f, 0.01f, 1f }, new[] { Option(0, 0), Option(0, 1), Option(0, 2) });
        Program.Run("key UpArrow");
        Program.Run("key Return");

        Assert.True(Plot(0).Built);
        Assert.Equal(BuildingType.Commercial, Plot(0).BuildingType);
        Assert.Equal("Shop", Plot(0).transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite.name);
        Assert.False(Plot(0).transform.GetChild(1).gameObject.activeSelf);
        Assert.False(Plot(1).Built);

        // A second Return on the already built plot leaves its type and sprite unchanged.
        Program.Run("key DownArrow");
        Program.Run("key Return");
        Assert.Equal(BuildingType.Commercial, Plot(0).BuildingType);
        Assert.Equal("Shop", Plot(0).transform.GetChild(0).GetChild(0).GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void TheScoreShowsInItsFormatAndItsPanelHidesWithoutOne()
    {
        SceneManager.LoadScene("scene");
        // Fetched before the score is switched off, so the same object can be checked once it
        // hides.
        GameObject panel = GameObject.Find("ScorePanel");
        Program.Wait(0.02f);
        Assert.Equal("Score: 1,234", GameObject.Find("Score").GetComponent<TextMeshProUGUI>().text);

        Program.Run("set GameController UsesScore false");
        Program.Wait(0.02f);
        Assert.False(panel.activeSelf);
    }

    [Fact]
    public void AnElementTakesItsCategoryColourKeepingItsAlphaAndOneWithoutAGraphicLogsAnError()
    {
        SceneManager.LoadScene("scene");
        // Bare has UIColorer but no Graphic, so instead of colouring it the run logs an error
        // naming it.
        new GameObject("Bare").AddComponent<UIColorer>();
        Program.Wait(0.02f);

        Color color = GameObject.Find("Panel").GetComponent<Image>().color;
        Assert.Equal(new[] { 0.2f, 0.4f, 0.6f, 0.8f }, new[] { color.r, color.g, color.b, color.a });
        Assert.Contains("Error: Element Bare has UIColorer but no Graphic to colour.", output.ToString());
    }

    [Fact]
    public void TheInputReadoutAddsTheJoysticksToTheAxes()
    {
        SceneManager.LoadScene("scene");
        Program.Wait(0.02f);
        Program.Run("axis Horizontal 0.5");
        Program.Run("axis MouseVertical -0.25");
        Program.Run("touch JoystickLeft 460 190");
        Program.Run("touch JoystickRight 1660 400");
        // The axes are reset only after the wait, and the readout still shows the sums. 1.5 fits
        // 0.5 plus a full joystick value of 1, and 0.75 fits -0.25 plus 1.
        Program.Wait(1f);
        Program.Run("axis Horizontal 0");
        Program.Run("axis MouseVertical 0");

        // Each readout line is "name: value". The text after ": " is parsed with the invariant
        // culture and rounded to three places to absorb float error.
        float[] values = GameObject.Find("DebugText").GetComponent<TextMeshProUGUI>().text.Split('\n').Select(l => float.Parse(l.Split(": ")[1])).ToArray();
        Assert.Equal(new[] { 1.5f, 0f, 0f, 0.75f }, values.Select(v => MathF.Round(v, 3)));
    }
}
