using UnityEngine;

public class PadButtonClick : MonoBehaviour {
	/// <summary>
	/// Picks which game action this pad button stands for.
	/// </summary>
	public enum taskEnum { start,pause,store, toggleMusic,toggleSound};
	public taskEnum task;

	public PadController padC;
	
	 public ControllerButtons button;
	
	void Start () {
		counter = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public PadWrapper pw;
	private float counter;
}
