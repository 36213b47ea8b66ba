using UnityEngine;

namespace GameBase.MonoSingle
{
    /// <summary>
    /// Instance is the live component; when there is none, a new GameObject holding it is made and
    /// kept across scene loads.
    /// </summary>
    public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    GameObject go = new GameObject(typeof(T).Name);
                    instance = go.AddComponent<T>();
                    DontDestroyOnLoad(go);
                }
                return instance;
            }
        }
    }
}
