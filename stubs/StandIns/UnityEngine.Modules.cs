// Stand-in for Unity's UI, event, scene and networking modules (UnityEngine.UI, UnityEngine.Events,
// UnityEngine.SceneManagement, UnityEngine.Networking): only what the game's scripts and the host call.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            calls.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            calls.RemoveAll(listener => listener == call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in calls.ToArray()) call();
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            calls.Add(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray()) call(arg0);
        }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }

    public class Toggle : MonoBehaviour
    {
        public UnityEvent<bool> onValueChanged = new UnityEvent<bool>();
        bool on;

        /// <summary>Setting a new value calls onValueChanged, as a tap does.</summary>
        public bool isOn
        {
            get { return on; }
            set
            {
                if (on == value) return;
                on = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = Host.activeScene };
        }

        /// <summary>Loads at the end of the frame: objects not kept are destroyed and the host builds the scene.</summary>
        public static void LoadScene(string sceneName)
        {
            Host.pendingScene = sceneName;
        }
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text = string.Empty;
    }

    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    /// <summary>A real HTTP GET through HttpClient.</summary>
    public class UnityWebRequest : IDisposable
    {
        string url;
        public DownloadHandler downloadHandler = new DownloadHandler();
        public string error;
        public bool isHttpError;
        public bool isNetworkError;

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest { url = uri };
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            return new UnityWebRequestAsyncOperation { task = Send() };
        }

        async Task Send()
        {
            try
            {
                HttpResponseMessage response = await WWW.client.GetAsync(url);
                downloadHandler.text = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode)
                {
                    isHttpError = true;
                    error = "HTTP/1.1 " + (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                isNetworkError = true;
                error = e.Message;
            }
        }

        /// <summary>The reply is read whole in Send, so nothing is left to release.</summary>
        public void Dispose()
        {
        }
    }
}
