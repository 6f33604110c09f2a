/*
 * Applies skyColor as the skybox material's _Tint and lightColor as ambient light at start. With
 * editorTestMode on, it reapplies both every frame and also colours a directional light found by
 * name.
 */
using UnityEngine;

public class Sniper3DDayNightCycle : MonoBehaviour {
	
	public bool editorTestMode = false;
	
	public Color skyColor = Color.white;
	public Color lightColor = Color.white;
	// Use this for initialization
	void Start () {

		RenderSettings.skybox.SetColor("_Tint",skyColor);
 		RenderSettings.ambientLight = lightColor;
	}
	
	// Update is called once per frame
	void Update () {
		if(editorTestMode) {
			RenderSettings.skybox.SetColor("_Tint",skyColor);
 			RenderSettings.ambientLight = lightColor;
			GameObject.Find("DirectionalLightForIllumination").light.color = lightColor;
		}
	}
}
