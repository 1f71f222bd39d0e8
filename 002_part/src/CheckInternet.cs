using System;
using System.Net;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class CheckInternet : MonoBehaviour
{
    public CheckInternet() {}
    public TextMesh internetText;

    public virtual void Awake()
    {
        CheckForInternetConnection();
    }

    /// <summary>
    /// Runs on the main thread from Awake, so scene start waits until the request opens or fails.
    /// </summary>
    public virtual bool CheckForInternetConnection()
    {
        try 
        {
            using  var client = new WebClient();
            using var stream = client.OpenRead("http://www.google.com");
            {
                internetText.text = "true";
                return true;
            }
        }
        catch (Exception)
        {
            // Any exception counts as offline.
            internetText.text = "false";
            return false;
        }
    }

    public virtual void Update() {}
    public virtual void Main() {}
}
