/*
 * Sets the application's target frame rate on wake and prepares a white, top-left text style sized
 * from the screen height. It also measures the size a widest-case "FPS: 999 / 999" label would
 * need. On start it reads a max_frame_rate setting from the settings database asynchronously.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

[DisallowMultipleComponent]
public class FPSDisplay : MonoBehaviour
{
	private bool resetFrameRate;
	
	[SerializeField]
	private Text label;
	
	private readonly GUIStyle style = new GUIStyle();

	private string text;
	
	private int frameCount;
	
	private float deltaTime;

	private readonly StringBuilder builder = new StringBuilder();
	
	private const string fpsFormat = "FPS: {0:F0} / {1}";

	public int TargetFrameRate = 60;

	private Vector2 size;

    private void Awake()
    {
	    Application.targetFrameRate = TargetFrameRate;
	    
	    float fontSize = Screen.height;
	    style.alignment = TextAnchor.UpperLeft;
	    // The font size is 4% of the screen height. At 1080 pixels, 1080 * 2 / 50 = 43.2, which is
	    // cast down to 43.
	    style.fontSize = (int)((fontSize * 2) / 50);
	    style.normal.textColor = Color.white;
	    size = style.CalcSize(new GUIContent($"{string.Format(fpsFormat, 999, 999)}"));
    }

    private async void Start()
    {
	    var path = DbUtil.Url("Config/Settings.sqlite");
	    var query = "select value from settings where key = 'max_frame_rate'";
	    await DbUtil.ReadAsync(path, query, reader =>
	    {
		    // Parses the setting's text straight into TargetFrameRate and raises resetFrameRate
		    // only when the parse succeeds.
		    if (int.TryParse(reader.GetString(0), out TargetFrameRate))
		    {
			    resetFrameRate = true;
		    }
	    });
    }

}
