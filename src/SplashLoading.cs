/*
 * Splash that shows the download progress of a scene, then loads that scene once it is downloaded
 * and the set delay, counted from Start, has passed.
 */
using UnityEngine;
using System.Collections;

public class SplashLoading : MonoBehaviour {
	public float	Delay;
	public GUIStyle	Style;
	
	public Rect		Rect;
	
	public string	SceneToLoad;
	
	bool		downloaded;
	float		startTime;
	
	void Start () {
		startTime = Time.time;
	}
	void OnGUI () {
		if (!downloaded){
			float download = Application.GetStreamProgressForLevel(SceneToLoad)*100f;
			if (download < 100){
				Menu.SetMatrix(MenuAlignment.MiddleCenter);
				GUI.Label(Rect, "Downloading: "+download.ToString("#00")+"%", Style);
			}
			else {
				downloaded = true;
				
				// Charges download time against the delay: a Delay of 3 with 1.2 s elapsed waits
				// 1.8 s more, while 5 s elapsed clamps it to 0.
				Delay = Delay - (Time.time - startTime);
				if (Delay < 0)
					Delay = 0;
				StartCoroutine(Loading());
			}
		}
	}
	IEnumerator Loading(){
		yield return new WaitForSeconds(Delay);
		Application.LoadLevel(SceneToLoad);
	}
}
