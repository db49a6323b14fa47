/*
 * Shows the login panel on start. On a login click it posts the typed credentials, treats a short
 * integer reply as the user's ID, then posts that ID to a stats endpoint. It stores the returned
 * integer in Values.BP and hides the login panel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Login : MonoBehaviour
{
    private GameObject loginpanel, registerpanel;
    private string inputusername, inputpassword;

    public int UserID;
    private int BP;

    string LoginURL = "http://localhost/pubg_crate_clicker/userlogin.php";
    string UserStatsURL = "http://localhost/pubg_crate_clicker/userstats.php";
    // Use this for initialization
    void Start()
    {
        // Both panels are looked up before either is deactivated, because Find cannot see inactive
        // objects afterwards.
        registerpanel = GameObject.Find("RegisterPanel");
        loginpanel = GameObject.Find("LoginPanel");
        registerpanel.SetActive(false);
        loginpanel.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void CreatenewUser()
    {
        registerpanel.SetActive(true);
        loginpanel.SetActive(false);
    }
    public void Loginbtn()
    {
        inputusername = GameObject.Find("Username").GetComponent<InputField>().text;
        inputpassword = GameObject.Find("Password").GetComponent<InputField>().text;
        // Runs as a coroutine so the two web requests can be awaited with yield.
        StartCoroutine(LogintoDB(inputusername, inputpassword));
    }
    public IEnumerator LogintoDB(string username, string password)
    {
        WWWForm form = new WWWForm();
        form.AddField("usernamePost", username);
        form.AddField("passwordPost", password);
      
        WWW www = new WWW(LoginURL, form);
        yield return www;
        // Ten characters is the length of Int32's largest value; a longer or non-numeric reply is
        // logged as the error, or as the raw text when there is none.
        if(www.text.Length <= 10 && Int32.TryParse(www.text, out UserID))
        {
            WWWForm formstats = new WWWForm();
            formstats.AddField("UserIDPost", UserID);
            WWW wwwstats = new WWW(UserStatsURL, formstats);
            yield return wwwstats;
            // A non-numeric stats reply is only logged, and the login panel stays visible.
            if (Int32.TryParse(wwwstats.text, out BP))
            {
                Values.BP = BP;
                Debug.Log("You have " +BP + " BP");
                GameObject.Find("LoginPanel").SetActive(false);
            }
            else
            {
                Debug.Log(wwwstats.text);
            }
        }
        else
        {
            Debug.Log(www.error ?? www.text);
        }
    }


}
