using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ShowTextItem : MonoBehaviour
{
    public Text showText;
    // Start is called before the first frame update
    void Start()
    {
        // Floats the notice to local (0.4, 227) over 2 seconds, then destroys it, so each notice
        // lives about two seconds.
        transform.DOLocalMove(new Vector3(0.4f, 227, 0), 2).OnComplete(()=> { Destroy(gameObject); });
    }

    // Update is called once per frame
    void Update()
    {
        
    }

  public void SetText(string str)
    {
        showText.text = str;
    }
}
