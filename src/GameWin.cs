/*
 * Sizes the win screen's background, title, panel and home button from a 1280x800 design page, and
 * loads "Menu 1" when a left click starts inside the home button.
 */
using UnityEngine;

public class GameWin : MonoBehaviour
{
	public GUITexture Bg;
	public GUITexture Ttl;
	public GUITexture Panel; 

	public GUITexture Btn_Home;

	float GUIPageWidth = 1280;
	float GUIPageHeight= 800;
	
	// Use this for initialization
	void Start ()
	{
		// The background gets the full design size, so it is scaled to cover the whole screen.
		GuiTextureSizer(Bg, GUIPageWidth, GUIPageHeight);
		GuiTextureSizer(Ttl, 444, 78);
		GuiTextureSizer(Panel, 1008, 348);

		GuiTextureSizer(Btn_Home, 144, 83);

	}
	
	void GuiTextureSizer(GUITexture GUITextureName, float GUITextureWidth, float GUITextureHeight)
	{
		GUITextureName.pixelInset = new Rect(0, 0, Screen.width * (GUITextureWidth/GUIPageWidth), Screen.height * (GUITextureHeight/GUIPageHeight));
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Btn_Home.GetScreenRect().Contains(Input.mousePosition) && Input.GetMouseButtonDown(0))
		{
			Application.LoadLevel("Menu 1");
		}
	}
}
