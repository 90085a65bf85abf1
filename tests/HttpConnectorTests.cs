/*
 * Exercises HttpConnector.instance against a real HttpListener on a free loopback port. Serve
 * echoes each request as its method, content type and body, separated by single spaces, so each
 * test reads from downloadHandler.text what the connector actually sent. xUnit builds and disposes
 * a new instance for each test, so every test gets its own listener and port, and the constructor
 * resets internetCheckHost, which one test changes on the shared connector.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.Experimental.Networking;
using Albeza.Connectors;
using Xunit;

public class HttpConnectorTests : IDisposable
{
    private HttpListener _listener = new HttpListener();
    private string _url = "http://127.0.0.1:" + FreePort() + "/";

    public HttpConnectorTests()
    {
        HttpConnector.instance.internetCheckHost = "localhost";
        _listener.Prefixes.Add(_url);
        _listener.Start();
        // The listener must be started before Serve calls GetContext, which blocks and so runs on
        // a pool thread.
        Task.Run(Serve);
    }

    public void Dispose()
    {
        _listener.Close();
    }

    [Fact]
    public void GetAndDeleteReachTheServerAndA404IsNoError()
    {
        UnityWebRequest __get = Send((p_callback) => HttpConnector.instance.Get(_url, p_callback));
        UnityWebRequest __delete = Send((p_callback) => HttpConnector.instance.Delete(_url, p_callback));
        UnityWebRequest __missing = Send((p_callback) => HttpConnector.instance.Get(_url + "missing", p_callback));

        // With no body and no Content-Type the echo holds two spaces, since a null ContentType
        // adds nothing in Serve.
        Assert.Equal((200L, false, "GET  "), (__get.responseCode, __get.isError, __get.downloadHandler.text));
        Assert.Equal("DELETE  ", __delete.downloadHandler.text);
        // A 404 status still counts as a completed request: isError stays false.
        Assert.Equal((404L, false), (__missing.responseCode, __missing.isError));
    }

    [Fact]
    public void PostSendsAFormStringARawBodyUnderItsHeaderAndFormFields()
    {
        UnityWebRequest __string = Send((p_callback) => HttpConnector.instance.Post(_url, "a b&é", p_callback));
        UnityWebRequest __header = Send((p_callback) => HttpConnector.instance.Post(_url, "Content-Type", "application/json", "{\"n\":\"é\"}", p_callback));
        Dictionary<string, string> __fields = new Dictionary<string, string> { { "name", "a b" }, { "id", "7" } };
        UnityWebRequest __form = Send((p_callback) => HttpConnector.instance.Post(_url, __fields, p_callback));

        // Form encoding of "a b&é": the space becomes +, & becomes %26 and é becomes its two UTF-8
        // bytes, %C3%A9.
        Assert.Equal("POST application/x-www-form-urlencoded a+b%26%C3%A9", __string.downloadHandler.text);
        Assert.Equal("POST application/json {\"n\":\"é\"}", __header.downloadHandler.text);
        Assert.Equal("POST application/x-www-form-urlencoded name=a+b&id=7", __form.downloadHandler.text);
    }

    [Fact]
    public void PutSendsTheStringOrTheBytesAsTheBody()
    {
        UnityWebRequest __string = Send((p_callback) => HttpConnector.instance.Put(_url, "a b é", p_callback));
        UnityWebRequest __bytes = Send((p_callback) => HttpConnector.instance.Put(_url, new byte[] { 104, 105 }, p_callback));

        // PUT sets no content type, hence the double space, and the string arrives without form
        // encoding.
        Assert.Equal("PUT  a b é", __string.downloadHandler.text);
        Assert.Equal("PUT  hi", __bytes.downloadHandler.text);
    }

    [Fact]
    public void WithoutConnectionNothingIsSentAndNoCallbackRuns()
    {
        // Names under .invalid never resolve, so the connection check fails and every method must
        // return false without sending.
        HttpConnector.instance.internetCheckHost = "no-such-host.invalid";
        bool __isCalledBack = false;
        Action<UnityWebRequest> __callback = (p_request) => __isCalledBack = true;

        Assert.False(HttpConnector.instance.Get(_url, __callback));
        Assert.False(HttpConnector.instance.Post(_url, "a", __callback));
        Assert.False(HttpConnector.instance.Post(_url, "Content-Type", "text/plain", "a", __callback));
        Assert.False(HttpConnector.instance.Post(_url, new Dictionary<string, string>(), __callback));
        Assert.False(HttpConnector.instance.Put(_url, "a", __callback));
        Assert.False(HttpConnector.instance.Put(_url, new byte[0], __callback));
        Assert.False(HttpConnector.instance.Delete(_url, __callback));
        Program.RunFrames(10);
        Assert.False(__isCalledBack);
    }

    [Fact]
    public void TransportFailureSetsIsErrorAndStillCallsBack()
    {
        // A second free port with nothing listening makes the connection fail, which must set
        // isError and a non-empty error and still call back.
        UnityWebRequest __request = Send((p_callback) => HttpConnector.instance.Get("http://127.0.0.1:" + FreePort() + "/", p_callback));

        Assert.True(__request.isError);
        Assert.False(string.IsNullOrEmpty(__request.error));
    }

    [Fact]
    public void ShowAppInStoreOpensTheMarketPageOfTheApp()
    {
        string __output = SceneTests.Output(() => Utilities.ShowAppInStore("com.example.app"));

        Assert.Contains("Application.OpenURL market://details?id=com.example.app", __output);
    }

    /// <summary>
    /// Requires the call to return true, then polls: each round sleeps 10 ms for the server thread
    /// and runs one frame so the connector can deliver the request. After 500 rounds, about five
    /// seconds, Assert.NotNull fails the test.
    /// </summary>
    private static UnityWebRequest Send(Func<Action<UnityWebRequest>, bool> p_send)
    {
        UnityWebRequest __answer = null;
        Assert.True(p_send((p_request) => __answer = p_request));
        for (int i = 0; i < 500 && __answer == null; ++i)
        {
            Thread.Sleep(10);
            Program.RunFrames(1);
        }
        Assert.NotNull(__answer);
        return __answer;
    }

    /// <summary>
    /// Closing the listener in Dispose makes the blocked GetContext throw, which ends this task.
    /// </summary>
    private void Serve()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext __context = _listener.GetContext();
            string __body = new StreamReader(__context.Request.InputStream, Encoding.UTF8).ReadToEnd();
            byte[] __answer = Encoding.UTF8.GetBytes(__context.Request.HttpMethod + " " + __context.Request.ContentType + " " + __body);
            __context.Response.StatusCode = __context.Request.Url.AbsolutePath == "/missing" ? 404 : 200;
            __context.Response.OutputStream.Write(__answer, 0, __answer.Length);
            __context.Response.Close();
        }
    }

    /// <summary>
    /// Port 0 lets the system choose an unused loopback port, which is read and released for the
    /// listener to take.
    /// </summary>
    private static int FreePort()
    {
        TcpListener __listener = new TcpListener(IPAddress.Loopback, 0);
        __listener.Start();
        int __port = ((IPEndPoint)__listener.LocalEndpoint).Port;
        __listener.Stop();
        return __port;
    }
}
