/*
 * Draws a fixed on-screen panel with Unity's immediate-mode GUI, whose buttons each look up the
 * scene object named "IDNET" and call a method on it by name through SendMessage, passing text
 * typed into the panel as the argument. OnGUI runs several times per frame, so the typed text
 * lives in fields between calls.
 */
using UnityEngine;

public class IDNETSample : MonoBehaviour
{
	/// <summary>
	/// Filled again by GameObject.Find on every click, so it requires an active object named
	/// "IDNET" in the scene at that moment.
	/// </summary>
	private GameObject IDNETObject;
	/// <summary>
	/// The text-field fields must keep their values across OnGUI calls, because GUI.TextField only
	/// returns the edited text and keeps none itself.
	/// </summary>
	private string Submitkey = string.Empty;
	private string Submitvalue  = string.Empty;
	private string Retrievekey = string.Empty;
	private string RemoveKey = string.Empty;
	private string PostScore = "0";
	
	void Awake()
	{
	}
    void OnGUI()
    {
        GUI.Box(new Rect(10, 10, 120, 400), "IDNET");
            
        if (GUI.Button(new Rect(20, 40, 100, 20), "Login"))
		{
		  IDNETObject = GameObject.Find("IDNET");
		  IDNETObject.SendMessage("login");
	    }
		
		if (GUI.Button(new Rect(20, 70, 100, 20), "Register"))
		{
		  IDNETObject = GameObject.Find("IDNET");
		  IDNETObject.SendMessage("register");
		}
		
		
		// submitting key/values
		GUI.Label(new Rect(10, 85, 70, 20), "SubmitKey");
		GUI.Label(new Rect(85, 85, 40, 20), "data");
		Submitkey = GUI.TextField(new Rect(20, 100, 50, 20), Submitkey);
		Submitvalue = GUI.TextField(new Rect(80, 100, 40, 20), Submitvalue);
		if(GUI.Button(new Rect(10, 130, 120, 20), "Submit Key-data")){
		  // SendMessage carries one argument, so key and value travel together as a string array
		  // with the key at index 0.
		  string[] pairs = {Submitkey,Submitvalue};
		  IDNETObject = GameObject.Find("IDNET");
		  IDNETObject.SendMessage("submit", pairs);
		}
		
		GUI.Label(new Rect(37, 145, 100, 20), "Retrieve-key");
		Retrievekey = GUI.TextField(new Rect(20, 160, 100, 20), Retrievekey);
		if (GUI.Button(new Rect(20, 190, 100, 20), "Retrieve Value"))
		{
		  IDNETObject = GameObject.Find("IDNET");
		  IDNETObject.SendMessage("retrieve", Retrievekey);
		}
		
		// Read every repaint, so it shows the current PlayerPrefs string under "value", or an
		// empty box while that key is unset.
		GUI.Box(new Rect(20, 210, 100, 20), PlayerPrefs.GetString("value"));
		
		GUI.Label(new Rect(37, 225, 100, 20), "Remove-key");
		RemoveKey = GUI.TextField(new Rect(20, 240, 100, 20), RemoveKey);
		if (GUI.Button(new Rect(20, 270, 100, 20), "Remove Key"))
		{
		  IDNETObject = GameObject.Find("IDNET");
		  IDNETObject.SendMessage("remove", RemoveKey);
		}
		
		GUI.Label(new Rect(50, 285, 100, 20), "Score");
		PostScore = GUI.TextField(new Rect(20, 300, 100, 20), PostScore);
		if (GUI.Button(new Rect(20, 330, 100, 20), "Post Score"))
		{
			// Empty, non-numeric or out-of-range text sends nothing.
			int theScore;
			// Typing "42" sends the int 42 rather than the text.
			if (int.TryParse(PostScore, out theScore))
			{
				IDNETObject = GameObject.Find("IDNET");
				IDNETObject.SendMessage("postscore", theScore);
			}
		}
		
		if (GUI.Button(new Rect(20, 360, 100, 20), "Leaderboard"))
		{
		  IDNETObject = GameObject.Find("IDNET");
		  // Sent with no argument.
		  IDNETObject.SendMessage("leaderboard");
		}
    }
	void Update()
	{
	}
}
