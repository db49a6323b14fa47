/*
 * Fetches a news string once at startup and splits it on '|', logging the first piece as header
 * and the second as text, or the error or raw reply when fewer than two pieces come back.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class News : MonoBehaviour {
    string NewsURL = "http://localhost/pubg_crate_clicker/news.php";
    string[] newsarray;
    // Use this for initialization
    IEnumerator Start () {
        WWW www = new WWW(NewsURL);
        yield return www;
        string newsheader = www.text;
        newsarray = newsheader.Split('|');
        if (newsarray.Length > 1)
        {
            Debug.Log("Header : " + newsarray[0] + " Text : " + newsarray[1]);
        }
        else
        {
            Debug.Log(www.error ?? newsheader);
        }


    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
