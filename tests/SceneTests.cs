/*
 * Drives a whole Scene with Program.Execute commands (see a marker, click a button, wait some
 * seconds) and Program.RunFrames, then checks the marker state machine, canvases, panels, loading
 * circle and menu button positions. xUnit builds a fresh instance, and so a fresh Scene, for every
 * test, and the constructor runs one frame before the test body. Output, shared with
 * HttpConnectorTests, captures printed lines such as the movie played or the URL opened.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SceneTests
{
    private Scene _scene = new Scene();

    public SceneTests()
    {
        Program.RunFrames(1);
    }

    [Fact]
    public void CloseMarkerSeenForASecondOpensItsPanel()
    {
        Program.Execute(_scene, "see MARCADOR_1 0 0 0.5 1");

        Assert.Equal(MarkerStateType.MARCADOR_1, State());
        Assert.True(_scene.canvases[MarkerStateType.MARCADOR_1].activeSelf);
        Assert.False(_scene.loadingCircleBase.gameObject.activeSelf);
    }

    [Fact]
    public void MarkerLostAfterOneFrameCancelsTheLoad()
    {
        // Without a trailing number the marker is only reported; 24 frames later the loading
        // circle is still shown.
        Program.Execute(_scene, "see MARCADOR_1 0 0 0.5");
        Program.RunFrames(24);
        Assert.True(_scene.loadingCircleBase.gameObject.activeSelf);

        // A second with no new sightings counts the marker as lost: the circle hides, its fill and
        // alpha drop to 0 and the machine stays in PROCURANDO.
        Program.Execute(_scene, "wait 1");

        Assert.False(_scene.loadingCircleBase.gameObject.activeSelf);
        Assert.Equal(0.0f, _scene.loadingFillCircle.fillAmount);
        Assert.Equal(0.0f, _scene.loadingCircleCanvasGroup.alpha);
        Assert.Equal(MarkerStateType.PROCURANDO, State());
    }

    [Fact]
    public void MarkerCountedMostOpensAndTiesGoToTheEarlierOne()
    {
        Program.Execute(_scene, "see MARCADOR_1 0 0 0.5");
        Program.Execute(_scene, "see MARCADOR_2 0 0 0.5 1");
        Assert.Equal(MarkerStateType.MARCADOR_2, State());

        // The second half starts over on a new Scene and runs one frame before messages arrive.
        _scene = new Scene();
        Program.RunFrames(1);
        GameObject __receiver = _scene.markerStateMachine.gameObject;
        // Messages go straight to the state machine's object: MARCADOR_2 is found first, then both
        // are tracked once per frame for 60 frames. With equal counts MARCADOR_1 wins although it
        // was found second.
        __receiver.SendMessage("OnMarkerFound", _scene.markers["MARCADOR_2"]);
        __receiver.SendMessage("OnMarkerFound", _scene.markers["MARCADOR_1"]);
        for (int i = 0; i < 60; ++i)
        {
            __receiver.SendMessage("OnMarkerTracked", _scene.markers["MARCADOR_2"]);
            __receiver.SendMessage("OnMarkerTracked", _scene.markers["MARCADOR_1"]);
            Program.RunFrames(1);
        }
        Assert.Equal(MarkerStateType.MARCADOR_1, State());
    }

    [Fact]
    public void CloseIsIgnoredWhileThePanelOpensThenReturnsToSearching()
    {
        Program.Execute(_scene, "see MARCADOR_1 0 0 0.5 0.8");
        // Clicked while the panel is still opening, close has no effect: 0.6 seconds later the
        // panel is at full scale.
        Program.Execute(_scene, "click close");
        Program.Execute(_scene, "wait 0.6");
        Assert.Equal(1.0f, _scene.panels[MarkerStateType.MARCADOR_1].transform.localScale.x);

        Program.Execute(_scene, "click close");
        Program.Execute(_scene, "wait 0.2");
        // Closing takes more than 0.2 and at most 0.3 seconds: still MARCADOR_1 at 0.2, PROCURANDO
        // with scale 0 after 0.3.
        Assert.Equal(MarkerStateType.MARCADOR_1, State());
        Program.Execute(_scene, "wait 0.1");

        Assert.Equal(MarkerStateType.PROCURANDO, State());
        Assert.Equal(0.0f, _scene.panels[MarkerStateType.MARCADOR_1].transform.localScale.x);
    }

    [Fact]
    public void VideoButtonPlaysThePanelsVideo()
    {
        int __playedCount = 0;
        int __finishedCount = 0;
        _scene.markerStateMachine.onPlayedVideo += () => __playedCount++;
        _scene.markerStateMachine.onFinishedVideo += () => __finishedCount++;
        Program.Execute(_scene, "click MARCADOR_2");

        // onPlayedVideo fires during the click itself; onFinishedVideo only after one more frame.
        string __output = Output(() => Program.Execute(_scene, "click video"));
        Assert.Equal((1, 0), (__playedCount, __finishedCount));
        Program.RunFrames(1);

        Assert.Contains("Handheld.PlayFullScreenMovie MARCADOR_2.mp4", __output);
        Assert.Equal((1, 1), (__playedCount, __finishedCount));
    }

    [Fact]
    public void MenuSlidesInIgnoringClicksDuringTheSlideAndSlidesOut()
    {
        Program.Execute(_scene, "click menu");
        // Checked 0.1 seconds in, mid-slide; the menu and back clicks that follow are ignored, so
        // one frame later the button has moved further and the menu is still enabled.
        Program.Execute(_scene, "wait 0.1");
        float __x = ButtonPosition("MARCADOR_1").x;
        Program.Execute(_scene, "click menu");
        Program.Execute(_scene, "click back");
        Program.RunFrames(1);
        Assert.True(ButtonPosition("MARCADOR_1").x > __x);
        Assert.True(_scene.menuState.isEnabled);

        Program.Execute(_scene, "wait 0.7");
        // By 0.8 seconds after the first click the slide has ended at these positions.
        Assert.Equal(new[] { 448.0f, 448.0f, -70.0f, -186.0f }, new[] { ButtonPosition("MARCADOR_1").x, ButtonPosition("MARCADOR_2").x, ButtonPosition("config").y, ButtonPosition("exit").x });

        Program.Execute(_scene, "click back");
        // Sliding out takes more than 0.5 and at most 0.8 seconds: the canvas is still shown at
        // 0.5, and at 0.8 the menu is disabled, hidden and its buttons are at the listed
        // positions.
        Program.Execute(_scene, "wait 0.5");
        Assert.True(_scene.menuCanvas.activeSelf);
        Program.Execute(_scene, "wait 0.3");

        Assert.False(_scene.menuState.isEnabled);
        Assert.False(_scene.menuCanvas.activeSelf);
        Assert.Equal(new[] { -440.0f, -440.0f, 58.0f, 202.0f }, new[] { ButtonPosition("MARCADOR_1").x, ButtonPosition("MARCADOR_2").x, ButtonPosition("config").y, ButtonPosition("exit").x });
    }

    [Fact]
    public void MenuMarkerButtonOpensItsPanelAndAnUnknownTagChangesNothing()
    {
        // A tag with no marker leaves the machine in PROCURANDO.
        _scene.menuState.OnButtonClick("MARCADOR_9");
        Assert.Equal(MarkerStateType.PROCURANDO, State());

        Program.Execute(_scene, "click MARCADOR_2");

        Assert.Equal(MarkerStateType.MARCADOR_2, State());
        Assert.True(_scene.canvases[MarkerStateType.MARCADOR_2].activeSelf);
    }

    [Fact]
    public void ConfigOpensAndroidSettingsOnlyOnAndroidAndClosesTheMenu()
    {
        // Application.platform is static, so the loop sets each platform in turn and the last line
        // leaves it as Android for later tests.
        foreach (RuntimePlatform __platform in new[] { RuntimePlatform.Android, RuntimePlatform.LinuxPlayer })
        {
            Application.platform = __platform;
            Program.Execute(_scene, "click menu");
            Program.Execute(_scene, "wait 0.7");
            string __output = Output(() => Program.Execute(_scene, "click config"));
            Program.Execute(_scene, "wait 0.7");

            // Only the Android pass prints the preferences call; on both platforms config closes
            // the menu.
            Assert.Equal(__platform == RuntimePlatform.Android, __output.Contains("currentActivity.launchPreferencesActivity"));
            Assert.False(_scene.menuState.isEnabled);
            Assert.False(_scene.menuCanvas.activeSelf);
        }
        Application.platform = RuntimePlatform.Android;
    }

    [Fact]
    public void ExitFadesTheScreenThenQuits()
    {
        bool __hasQuit = false;
        Action __onQuit = () => __hasQuit = true;
        // Application.quitting is static, so the handler is removed again once the wait is over.
        Application.quitting += __onQuit;

        Program.Execute(_scene, "click exit");
        // The quit comes more than 0.45 and at most 0.55 seconds after the click.
        Program.Execute(_scene, "wait 0.45");
        Assert.False(__hasQuit);
        Program.Execute(_scene, "wait 0.1");
        Application.quitting -= __onQuit;

        Assert.True(__hasQuit);
    }

    private MarkerStateType State()
    {
        return _scene.markerStateMachine.GetActivatedStateType();
    }

    private Vector3 ButtonPosition(string p_name)
    {
        return _scene.buttons[p_name].image.rectTransform.anchoredPosition3D;
    }

    /// <summary>
    /// Swaps Console.Out for a StringWriter while the action runs and restores it in finally, so an
    /// exception or failed assert inside still leaves the console as it was; returns everything
    /// written meanwhile.
    /// </summary>
    public static string Output(Action p_action)
    {
        TextWriter __console = Console.Out;
        StringWriter __writer = new StringWriter();
        Console.SetOut(__writer);
        try
        {
            p_action();
        }
        finally
        {
            Console.SetOut(__console);
        }
        return __writer.ToString();
    }
}
