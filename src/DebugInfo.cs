/*
 * Shows the level time and a smoothed frame time and FPS readout in a text mesh, only while the
 * debug config's debugMode is on; otherwise Awake hides the text and Update and SetText return
 * early.
 */
using UnityEngine;

public class DebugInfo : MonoSingleton<DebugInfo>
{
	public tk2dTextMesh	debugText;

	
	protected float					deltaTime = 0.0f;

	float msec;
	float fps;


	void Awake()
	{
		Assert.IsAssigned(debugText);
		
		debugText.SetActive( AutoSerializedAsset<ConfigDebug>.Asset.debugMode );
	}

	Timer _updateTimer = new Timer();

	// Update is called once per frame
	void Update()
	{
		if ( !AutoSerializedAsset<ConfigDebug>.Asset.debugMode ) return;

		// Running average with weight 0.1 that undoes timeScale to follow real frame time: at
		// timeScale 2 a Time.deltaTime of 0.033 counts as 0.0167, and a timeScale of 0 skips the
		// division.
		deltaTime += ((Time.timeScale == 0 ? Time.deltaTime : Time.deltaTime / Time.timeScale) - deltaTime) * 0.1f;
		
		_updateTimer.Delay(0.3f, () =>
		{
			msec = deltaTime * 1000.0f;
			fps = 1.0f / deltaTime;
		}, null);
		
		string text = "WaveTime: " + MonoSingleton<Levels.LevelController>.GetInstance().levelTime.ToString("0.00") + "\n" + string.Format("{0:0.0} ms ({1:0.} FPS)", msec, fps);
		SetText(text);

	}
	
	public void SetText(string _text)
	{
		if ( !AutoSerializedAsset<ConfigDebug>.Asset.debugMode ) return;
		
		if(debugText == null || _text == null) return;

		debugText.text = _text;
	}
}
