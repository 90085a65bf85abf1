// Stand-in for Unity's UnityWebRequest, making real requests through HttpClient.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine.Experimental.Networking
{
    public class UnityWebRequest : IDisposable
    {
        private static HttpClient _client = new HttpClient();

        private string _url;
        private string _method;
        private Dictionary<string, string> _headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public UploadHandler uploadHandler = null;
        public DownloadHandler downloadHandler = new DownloadHandler();
        public bool isError = false;
        public string error = null;
        public long responseCode = 0;

        private UnityWebRequest(string p_url, string p_method, byte[] p_body)
        {
            _url = p_url;
            _method = p_method;
            if (p_body != null) uploadHandler = new UploadHandlerRaw(p_body);
        }

        public static UnityWebRequest Get(string p_url)
        {
            return new UnityWebRequest(p_url, "GET", null);
        }

        public static UnityWebRequest Post(string p_url, string p_postData)
        {
            return Form(p_url, WebUtility.UrlEncode(p_postData));
        }

        public static UnityWebRequest Post(string p_url, Dictionary<string, string> p_formFields)
        {
            List<string> __pairs = new List<string>();
            foreach (KeyValuePair<string, string> __field in p_formFields)
            {
                __pairs.Add(WebUtility.UrlEncode(__field.Key) + "=" + WebUtility.UrlEncode(__field.Value));
            }
            return Form(p_url, string.Join("&", __pairs));
        }

        public static UnityWebRequest Put(string p_url, string p_bodyData)
        {
            return Put(p_url, Encoding.UTF8.GetBytes(p_bodyData));
        }

        public static UnityWebRequest Put(string p_url, byte[] p_bodyData)
        {
            return new UnityWebRequest(p_url, "PUT", p_bodyData);
        }

        public static UnityWebRequest Delete(string p_url)
        {
            return new UnityWebRequest(p_url, "DELETE", null);
        }

        private static UnityWebRequest Form(string p_url, string p_encodedData)
        {
            UnityWebRequest __request = new UnityWebRequest(p_url, "POST", Encoding.UTF8.GetBytes(p_encodedData));
            __request.SetRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            return __request;
        }

        public void SetRequestHeader(string p_name, string p_value)
        {
            _headers[p_name] = p_value;
        }

        public AsyncOperation Send()
        {
            return new AsyncOperation(SendAsync());
        }

        public void Dispose()
        {
        }

        private async Task SendAsync()
        {
            try
            {
                HttpRequestMessage __request = new HttpRequestMessage(new HttpMethod(_method), _url);
                if (uploadHandler != null) __request.Content = new ByteArrayContent(uploadHandler.data);
                foreach (KeyValuePair<string, string> __header in _headers)
                {
                    if (!__request.Headers.TryAddWithoutValidation(__header.Key, __header.Value) && __request.Content != null)
                    {
                        __request.Content.Headers.Remove(__header.Key);
                        __request.Content.Headers.TryAddWithoutValidation(__header.Key, __header.Value);
                    }
                }
                HttpResponseMessage __response = await _client.SendAsync(__request);
                responseCode = (long)__response.StatusCode;
                downloadHandler.text = await __response.Content.ReadAsStringAsync();
            }
            catch (Exception __exception)
            {
                isError = true;
                error = __exception.Message;
            }
        }
    }
}
