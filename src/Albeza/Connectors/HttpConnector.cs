using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using UnityEngine;
using UnityEngine.Experimental.Networking;

namespace Albeza.Connectors
{
    /// <summary>
    /// Http connector &quot;client&quot;.
    /// Wrapper that takes care of handling all the HTTP verbs: GET, POST, PUT and DELETE.
    /// Asynchronous execution, given that the requests are made via coroutines.
    /// Can use form fields or postData to make those POST requests.
    /// </summary>
    public class HttpConnector : MonoBehaviour
    {
        //Singleton
        #region Singleton

        private static HttpConnector _instance;

        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static HttpConnector instance
        {
            get
            {
                // Unity overloads null checks for components, so a destroyed instance also counts
                // as null here and a fresh GameObject is created on the next access.
                if (_instance == null)
                {
                    var _gameObject = new GameObject("HttpConnector");
                    _instance = _gameObject.AddComponent<HttpConnector>();
                    // Keeping the object across scene loads lets coroutines started on it finish
                    // even if the scene changes while a request is in flight.
                    DontDestroyOnLoad(_gameObject);
                }

                return _instance;
            }
        }

        #endregion

        /// <summary>
        /// Host name whose lookup tells whether the internet is reachable.
        /// </summary>
        public string internetCheckHost = "www.google.com";

        /// <summary>
        /// Checks the internet connection. Returns a boolean if the device has access internet.
        /// </summary>
        /// <returns><c>true</c>, if internet was available, <c>false</c> othewise.</returns>
        public bool CheckInternetConnection()
        {
            // The DNS lookup runs synchronously on the calling thread, so every request method
            // waits for it to resolve or fail before its coroutine starts. Only name resolution is
            // tested; the request URL itself is never checked here.
            try
            {
                Dns.GetHostEntry(internetCheckHost);
                return true;
            }
            catch (Exception _e)
            {
                // Any failure of the lookup, whatever the exception type, is treated as no
                // connection.
                Debug.Log("Error! There is no internet connection available. Exception: " + _e);
            }
            return false;
        }

        #region Connection Handlers
        /// <summary>
        /// Gets the specified GET call.
        /// </summary>
        /// <param name="p_url">URL this GET call will be directed to.</param>
        /// <param name="p_callbackFinish">The event/action to be triggered once the request is ended.</param>
        /// <see cref="http://docs.unity3d.com/ScriptReference/Networking.UnityWebRequest.Get.html"/>
        public bool Get(string p_url, Action<UnityWebRequest> p_callbackFinish)
        {
            // True means only that the coroutine was started, not that the request succeeded; on
            // false no request is made and the callback is never invoked.
            if (CheckInternetConnection())
            {
                StartCoroutine(HandlerGet(p_url, p_callbackFinish));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Posts the specified POST call. Requires two parameters: the URL that the POST call will be directed to and the POST data of type string.
        /// </summary>
        /// <param name="p_url">URL that the POST call will be directed to.</param>
        /// <param name="p_postData">POST Data, in the form of a string. On the server-side, this string can only be decoded by JSON or through HTTPStreamReader.</param>
        /// <param name="p_callbackFinish">The event/action to be triggered once the request is ended.</param>
        /// <see cref="http://docs.unity3d.com/ScriptReference/Networking.UnityWebRequest.Post.html"/>
        public bool Post(string p_url, string p_postData, Action<UnityWebRequest> p_callbackFinish)
        {
            if (CheckInternetConnection())
            {
                StartCoroutine(HandlerPost(p_url, p_postData, p_callbackFinish));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Posts the specified POST call. Requires two parameters: the URL that the POST call will be directed to and the POST data of type string.
        /// </summary>
        /// <param name="p_url">URL that the POST call will be directed to.</param>
        /// <param name="p_customRequestHeaderName">Custom request header name.</param>
        /// <param name="p_customRequestHeaderValue">Custom request header value.</param>
        /// <param name="p_postData">POST Data, in the form of a string. On the server-side, this string can only be decoded by JSON or through HTTPStreamReader.</param>
        /// <param name="p_callbackFinish">The event/action to be triggered once the request is ended.</param>
        /// <see cref="http://docs.unity3d.com/ScriptReference/Networking.UnityWebRequest.Post.html"/>
        public bool Post(string p_url, string p_customRequestHeaderName, string p_customRequestHeaderValue, string p_postData, Action<UnityWebRequest> p_callbackFinish)
        {
            if (CheckInternetConnection())
            {
                StartCoroutine(HandlerPost(p_url, p_customRequestHeaderName, p_customRequestHeaderValue, p_postData, p_callbackFinish));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Posts the specified POST call. Requires two parameters: the URL that the POST call will be directed to and POST data via form fields using a dictionary.
        /// </summary>
        /// <param name="p_url">URL that the POST call will be directed to.</param>
        /// <param name="p_formFields">Form field to send to the server. On the server-side, you can decode this with Request.Form["key"].</param>
        /// <param name="p_callbackFinish">The event/action to be triggered once the request is ended.</param>
        /// <see cref="http://docs.unity3d.com/ScriptReference/Networking.UnityWebRequest.Post.html"/>
        public bool Post(string p_url, Dictionary<string, string> p_formFields, Action<UnityWebRequest> p_callbackFinish)
        {
            if (CheckInternetConnection())
            {
                StartCoroutine(HandlerPost(p_url, p_formFields, p_callbackFinish));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Put the specified PUT call. Requires two parameters: the URL that the PUT call will be directed to and the body data of type string.
        /// </summary>
        /// <param name="p_url">URL that the PUT call will be directed to.</param>
        /// <param name="p_bodyData">PUT Data, in the form of a string. On the server-side, this string can only be decoded by JSON or through HTTPStreamReader.</param>
        /// <param name="p_callbackFinish">The event/action to be triggered once the request is ended.</param>
        /// <see cref="http://docs.unity3d.com/ScriptReference/Networking.UnityWebRequest.Put.html"/>
        public bool Put(string p_url, string p_bodyData, Action<UnityWebRequest> p_callbackFinish)
        {
            if (CheckInternetConnection())
            {
                StartCoroutine(HandlePut(p_url, p_bodyData, p_callbackFinish));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Put the specified PUT call. Requires two parameters: the URL that the PUT call will be directed to and the body data, in the form of a bynary array.
        /// </summary>
        /// <param name="p_url">URL that the PUT call will be directed to.</param>
        /// <param name="p_bodyData">An array of bytes that will be uploaded to the server via PUT call, as BDY.</param>
        /// <param name="p_callbackFinish">The event/action to be triggered once the request is ended.</param>
        /// <see cref="http://docs.unity3d.com/ScriptReference/Networking.UnityWebRequest.Put.html"/>
        public bool Put(string p_url, byte[] p_bodyData, Action<UnityWebRequest> p_callbackFinish)
        {
            if (CheckInternetConnection())
            {
                StartCoroutine(HandlePut(p_url, p_bodyData, p_callbackFinish));
                return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes the specified DELETE call.
        /// </summary>
        /// <param name="p_url">URL that the DELETE call will be directed to.</param>
        /// <param name="p_callbackFinish">The event/action to be triggered once the request is ended.</param>
        /// <see cref="http://docs.unity3d.com/ScriptReference/Networking.UnityWebRequest.Delete.html"/>
        public bool Delete(string p_url, Action<UnityWebRequest> p_callbackFinish)
        {
            if (CheckInternetConnection())
            {
                StartCoroutine(HandleDelete(p_url, p_callbackFinish));
                return true;
            }
            return false;
        }

        private System.Collections.IEnumerator HandlerGet(string p_url, Action<UnityWebRequest> p_callbackFinish)
        {
            UnityWebRequest _webRequest = UnityWebRequest.Get(p_url);
            // Yielding the send operation suspends the coroutine until the request completes, so
            // the lines below run on a later frame.
            yield return _webRequest.Send();

            // isError reports transport failures such as DNS or connection errors; an HTTP error
            // status like 404 leaves it false, so callers must inspect responseCode themselves.
            if (_webRequest.isError)
            {
                Debug.Log(_webRequest.error);
            }

            // The callback runs after both success and failure and receives the same request
            // object, so it must check the error state itself. With a null callback the result is
            // only logged on error.
            if (p_callbackFinish != null)
            {
                p_callbackFinish(_webRequest);            
            }
            _webRequest.Dispose();
        }

        private System.Collections.IEnumerator HandlerPost(string p_url, string p_postData, Action<UnityWebRequest> p_callbackFinish)
        {
            UnityWebRequest _webRequest = UnityWebRequest.Post(p_url, p_postData);
            yield return _webRequest.Send();

            if (_webRequest.isError)
            {
                Debug.Log(_webRequest.error);
            }

            if (p_callbackFinish != null)
            {
                p_callbackFinish(_webRequest);
            }
            _webRequest.Dispose();

        }

        private System.Collections.IEnumerator HandlerPost(string p_url, string p_customRequestHeaderName, string p_customRequestHeaderValue, string p_postData, Action<UnityWebRequest> p_callbackFinish)
        {
            // Post with a string form-URL-encodes the data and sets a form Content-Type header;
            // the raw handler assigned below replaces that encoded body.
            UnityWebRequest _webRequest = UnityWebRequest.Post(p_url, p_postData);

            // The string is sent as its plain UTF-8 bytes without escaping; for example {"n":1}
            // becomes 7 bytes and a single é becomes 2.
            UploadHandler _uploadHandler = new UploadHandlerRaw(System.Text.Encoding.UTF8.GetBytes(p_postData));
            // Header and upload handler must both be set before Send. The custom header can
            // override the form Content-Type that Post set, for example to declare a JSON body.
            _webRequest.SetRequestHeader(p_customRequestHeaderName, p_customRequestHeaderValue);
            _webRequest.uploadHandler = _uploadHandler;

            yield return _webRequest.Send();

            if (_webRequest.isError)
            {
                Debug.Log(_webRequest.error);
            }

            if (p_callbackFinish != null)
            {
                p_callbackFinish(_webRequest);
            }
            _webRequest.Dispose();
        }

        private System.Collections.IEnumerator HandlerPost(string p_url, Dictionary<string, string> p_formFields, Action<UnityWebRequest> p_callbackFinish)
        {
            // Each dictionary entry becomes one form field, readable on the server by its key.
            UnityWebRequest _webRequest = UnityWebRequest.Post(p_url, p_formFields);
            yield return _webRequest.Send();

            if (_webRequest.isError)
            {
                Debug.Log(_webRequest.error);
            }

            if (p_callbackFinish != null)
            {
                p_callbackFinish(_webRequest);
            }
            _webRequest.Dispose();
        }

        private System.Collections.IEnumerator HandlePut(string p_url, string p_bodyData, Action<UnityWebRequest> p_callbackFinish)
        {
            // The string body is uploaded as its UTF-8 bytes.
            UnityWebRequest _webRequest = UnityWebRequest.Put(p_url, p_bodyData);
            yield return _webRequest.Send();

            if (_webRequest.isError)
            {
                Debug.Log(_webRequest.error);
            }

            if (p_callbackFinish != null)
            {
                p_callbackFinish(_webRequest);
            }
            _webRequest.Dispose();
        }

        private System.Collections.IEnumerator HandlePut(string p_url, byte[] p_bodyData, Action<UnityWebRequest> p_callbackFinish)
        {
            // The byte array is uploaded unchanged as the request body.
            UnityWebRequest _webRequest = UnityWebRequest.Put(p_url, p_bodyData);
            yield return _webRequest.Send();

            if (_webRequest.isError)
            {
                Debug.Log(_webRequest.error);
            }

            if (p_callbackFinish != null)
            {
                p_callbackFinish(_webRequest);
            }
            _webRequest.Dispose();
        }

        private System.Collections.IEnumerator HandleDelete(string p_url, Action<UnityWebRequest> p_callbackFinish)
        {
            UnityWebRequest _webRequest = UnityWebRequest.Delete(p_url);
            yield return _webRequest.Send();

            if (_webRequest.isError)
            {
                Debug.Log(_webRequest.error);
            }

            if (p_callbackFinish != null)
            {
                p_callbackFinish(_webRequest);
            }
            _webRequest.Dispose();
        }
        #endregion
    }
}
