using System;
using System.Net;
using System.Threading.Tasks;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class CheckInternet : MonoBehaviour
{
    public CheckInternet() {}
    public TextMesh internetText;
    private string answer;

    public virtual void Awake()
    {
        Task.Run(CheckForInternetConnection);
    }

    /// <summary>
    /// Runs on a worker thread from Awake, so scene start does not wait for the request; Update writes
    /// its answer into the text on the main thread.
    /// </summary>
    public virtual bool CheckForInternetConnection()
    {
        try 
        {
            using  var client = new WebClient();
            using var stream = client.OpenRead("http://www.google.com");
            {
                answer = "true";
                return true;
            }
        }
        catch (Exception)
        {
            // Any exception counts as offline.
            answer = "false";
            return false;
        }
    }

    public virtual void Update()
    {
        if (answer != null)
        {
            internetText.text = answer;
            answer = null;
        }
    }
    public virtual void Main() {}
}
