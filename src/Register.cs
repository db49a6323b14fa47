/*
 * Register screen. Update copies the username and password input fields into fields every frame.
 * CreateUser posts them as usernamePost and passwordPost to createUserURL using WWWForm, and
 * BacktoLogin swaps back to the login panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Register : MonoBehaviour
{
	private void Start()
	{
		// Both panels are cached in Start, because Find could not return whichever one is later
		// inactive.
		this.registerpanel = GameObject.Find("RegisterPanel");
		this.loginpanel = GameObject.Find("LoginPanel");
	}

	private void Update()
	{
		this.usernametoset = GameObject.Find("RegisterUsername").GetComponent<InputField>().text;
		this.passwordtoset = GameObject.Find("RegisterPassword").GetComponent<InputField>().text;
	}

	public void BacktoLogin()
	{
		this.registerpanel.SetActive(false);
		this.loginpanel.SetActive(true);
	}

	public void CreateUser()
	{
		WWWForm wwwform = new WWWForm();
		wwwform.AddField("usernamePost", this.usernametoset);
		wwwform.AddField("passwordPost", this.passwordtoset);
		// The request is started but not kept, so its response is never read.
		new WWW(this.createUserURL, wwwform);
	}

	private GameObject loginpanel;

	private GameObject registerpanel;

	private string usernametoset;

	private string passwordtoset;

	private string createUserURL = "http://localhost/pubg_crate_clicker/usercreate.php";
}
