/*
 * Measures frame rate by counting frames until more than updateInterval seconds of real time have
 * passed, then dividing by the time elapsed. The latest reading is drawn as an on-screen label,
 * and Start sets the target rate to 60.
 */
using System;

[Serializable]
public class FPS : UnityEngine.MonoBehaviour
{
	public float updateInterval;
	private double lastInterval;
	private int frames;
	public float fps0;
	public UnityEngine.Touch touch;

	public FPS()
	{
		this.updateInterval = 0.5f;
	}

	public void Start()
	{
		UnityEngine.Application.targetFrameRate = 60;
	}

	public void Update()
	{
		this.frames++;
		float realtimeSinceStartup = UnityEngine.Time.realtimeSinceStartup;
		if (!(realtimeSinceStartup <= this.lastInterval + (double)this.updateInterval))
		{
			// 31 frames over 0.52 seconds gives about 59.615.
			this.fps0 = (float)((double)this.frames / ((double)realtimeSinceStartup - this.lastInterval));
			// Resetting the count and the interval start together keeps each reading covering only
			// its own window.
			this.frames = 0;
			this.lastInterval = realtimeSinceStartup;
		}
	}

	public void OnGUI()
	{
		UnityEngine.GUI.color = UnityEngine.Color.white;
		UnityEngine.GUILayout.Label(Boo.Lang.Runtime.RuntimeServices.op_Addition("fp: ", this.fps0.ToString("f3")), new UnityEngine.GUILayoutOption[0]);
	}

	public void Main()
	{
	}
}
