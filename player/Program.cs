using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using UnityEngine;
using UnityEngine.Experimental.Networking;
using UnityEngine.UI;
using Albeza.Connectors;

/// <summary>
/// Plays the engine's part: runs frames of the scene and turns lines of standard input into
/// marker sightings, button presses and requests.
/// </summary>
public static class Program
{
    private const float _frameTime = 1.0f / 60.0f;
    private const int _maxRequestFrames = 300;

    private static bool _isQuitting = false;
    private static bool _isAnswered = false;

    public static void Main()
    {
        Application.quitting += () => _isQuitting = true;
        Scene __scene = new Scene();
        Engine.RunFrame(_frameTime);
        string __line;
        while (!_isQuitting && (__line = Console.ReadLine()) != null)
        {
            Execute(__scene, __line);
            Console.WriteLine(Describe(__scene));
        }
    }

    public static void Execute(Scene p_scene, string p_line)
    {
        string[] __words = p_line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (__words.Length == 0) return;
        switch (__words[0])
        {
            case "wait": RunFrames(Frames(__words[1])); break;
            case "see": See(p_scene, __words); break;
            case "click": Click(p_scene, __words[1]); break;
            case "checkhost": HttpConnector.instance.internetCheckHost = __words[1]; break;
            case "get": Request(HttpConnector.instance.Get(__words[1], Answer)); break;
            case "delete": Request(HttpConnector.instance.Delete(__words[1], Answer)); break;
            case "post": Request(HttpConnector.instance.Post(__words[1], Rest(__words, 2), Answer)); break;
            case "header": Request(HttpConnector.instance.Post(__words[1], __words[2], __words[3], Rest(__words, 4), Answer)); break;
            case "form": Request(HttpConnector.instance.Post(__words[1], Fields(__words), Answer)); break;
            case "put": Request(HttpConnector.instance.Put(__words[1], Rest(__words, 2), Answer)); break;
            case "putfile": Request(HttpConnector.instance.Put(__words[1], File.ReadAllBytes(__words[2]), Answer)); break;
            case "store": Utilities.ShowAppInStore(__words[1]); break;
            default: Console.WriteLine("unknown command: " + __words[0]); break;
        }
    }

    public static string Describe(Scene p_scene)
    {
        MarkerStateType __stateType = p_scene.markerStateMachine.GetActivatedStateType();
        string __panel = __stateType == MarkerStateType.PROCURANDO ? "-" : p_scene.panels[__stateType].transform.localScale.x.ToString("0.00", CultureInfo.InvariantCulture);
        return string.Format(CultureInfo.InvariantCulture, "state {0} | ring {1} fill {2:0.00} alpha {3:0.00} | panel {4} | menu {5} canvas {6} button x {7:0}",
            __stateType, p_scene.loadingCircleBase.gameObject.activeSelf ? "shown" : "hidden", p_scene.loadingFillCircle.fillAmount,
            p_scene.loadingCircleCanvasGroup.alpha, __panel, p_scene.menuState.isEnabled ? "on" : "off",
            p_scene.menuCanvas.activeSelf ? "shown" : "hidden", p_scene.menuButtons[0].rectTransform.anchoredPosition3D.x);
    }

    private static void See(Scene p_scene, string[] p_words)
    {
        ARMarker __marker;
        if (!p_scene.markers.TryGetValue(p_words[1], out __marker))
        {
            Console.WriteLine("unknown marker: " + p_words[1]);
            return;
        }
        __marker.transform.position = new Vector3(Number(p_words[2]), Number(p_words[3]), Number(p_words[4]));
        int __frames = p_words.Length > 5 ? Frames(p_words[5]) : 1;
        for (int i = 0; i < __frames; ++i)
        {
            if (i == 0) p_scene.markerStateMachine.gameObject.SendMessage("OnMarkerFound", __marker);
            p_scene.markerStateMachine.gameObject.SendMessage("OnMarkerTracked", __marker);
            Engine.RunFrame(_frameTime);
        }
    }

    private static void Click(Scene p_scene, string p_button)
    {
        Button __button;
        string __name = p_button == "close" || p_button == "video" ? p_scene.markerStateMachine.GetActivatedStateType() + "." + p_button : p_button;
        if (p_scene.buttons.TryGetValue(__name, out __button)) __button.onClick.Invoke();
        else Console.WriteLine("unknown button: " + p_button);
    }

    private static void Request(bool p_isSent)
    {
        if (!p_isSent)
        {
            Console.WriteLine("not sent");
            return;
        }
        _isAnswered = false;
        for (int i = 0; i < _maxRequestFrames && !_isAnswered; ++i)
        {
            Thread.Sleep(TimeSpan.FromSeconds(_frameTime));
            Engine.RunFrame(_frameTime);
        }
    }

    private static void Answer(UnityWebRequest p_request)
    {
        _isAnswered = true;
        Console.WriteLine("answer " + p_request.responseCode + " isError " + p_request.isError + " error " + p_request.error + " body " + p_request.downloadHandler.text);
    }

    private static Dictionary<string, string> Fields(string[] p_words)
    {
        Dictionary<string, string> __fields = new Dictionary<string, string>();
        for (int i = 2; i < p_words.Length; ++i)
        {
            string[] __pair = p_words[i].Split('=', 2);
            __fields[__pair[0]] = __pair.Length > 1 ? __pair[1] : string.Empty;
        }
        return __fields;
    }

    private static string Rest(string[] p_words, int p_start)
    {
        return string.Join(" ", p_words, p_start, p_words.Length - p_start);
    }

    public static void RunFrames(int p_frames)
    {
        for (int i = 0; i < p_frames; ++i) Engine.RunFrame(_frameTime);
    }

    private static int Frames(string p_seconds)
    {
        return Math.Max(1, (int)Math.Round(Number(p_seconds) / _frameTime));
    }

    private static float Number(string p_text)
    {
        return float.Parse(p_text, CultureInfo.InvariantCulture);
    }
}
