/*
 * Turns the release of one pad button into one menu or settings action, chosen per component by
 * task. It is polled every frame, with a half-second cooldown between actions.
 */
using UnityEngine;

public class PadButtonClick : MonoBehaviour {
	public enum taskEnum { start,pause,store, toggleMusic,toggleSound};
	public taskEnum task;

	public PadController padC;
	
	 public ControllerButtons button;
	
	void Start () {
		counter = 0;
	}
	
	// Update is called once per frame
	void Update () {
		counter += Time.deltaTime;
		// counter keeps growing while nothing fires and resets only after an accepted release, so
		// actions are at least 0.5 s apart.
		if (!padC.isReleased(button) || counter <= 0.5f) return;
		counter = 0;
		switch (task) {
		case taskEnum.start:
		case taskEnum.store:
			if (pw.Menus[0].activeSelf) GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
			break;
		case taskEnum.pause:
			// Pause fires only while no menu in pw.Menus is active.
			if (!System.Array.Exists(pw.Menus, menu => menu.activeSelf)) GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
			break;
		case taskEnum.toggleMusic:
			// Flips 1 to 0; any other stored value, including a missing key read as 0, becomes 1.
			PlayerPrefs.SetInt("MusicVolume", PlayerPrefs.GetInt("MusicVolume") == 1 ? 0 : 1);
			break;
		case taskEnum.toggleSound:
			PlayerPrefs.SetInt("SoundVolume", PlayerPrefs.GetInt("SoundVolume") == 1 ? 0 : 1);
			break;
		}
	}
	
	public PadWrapper pw;
	private float counter;
}
