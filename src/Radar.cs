/*
 * Draws a minimap with the immediate-mode GUI. Start sizes the radar as a square fraction of
 * screen width, picks its screen center and builds a solid 3x3 texture for each blip color. For
 * any type but Textured it also paints a ring background. Each OnGUI call searches the scene by
 * tag for every active blip group and draws those in range around the center object. Last it draws
 * the center marker and a heading texture turned by camera and player yaw.
 */
using UnityEngine;

public class Radar : MonoBehaviour 
{
	public enum RadarTypes
	{
		Textured,Round,Transparent
	}

	public enum RadarLocations
	{
		TopLeft,TopCenter,TopRight,
		BottomLeft,BottomCenter,BottomRight,
		Left,Center,Right,
		Custom
	}
	
	public RadarLocations radarLocation = RadarLocations.BottomCenter;
    public Vector2 radarLocationCustom;
	public RadarTypes radarType = RadarTypes.Round;
	
	public Color radarBackgroundA = new Color(255.0f,255.0f,0.0f);
	public Color radarBackgroundB = new Color(0.0f,255.0f,255.0f);
	public float radarSize = 0.2f;//Given size of Radar, i.e in relation to Screen.width
	/// <summary>
	/// Pixels per world unit for blip offsets. It also sets the range, which is (_radarWidth - 2) *
	/// 0.5 / radarZoom world units.
	/// </summary>
	public float radarZoom = 0.2f;
	public Texture2D radarTexture;
	public bool radarCenterActive = false;
	public Texture2D radarCentreTexture;
	public string radarCenterTag = "";
	public Color radarCenterColor = new Color(255.0f,255.0f,255.0f);//Center Object(By Tag) - i.e Player

	public bool radarBlip1Active = false;
	public string radarBlip1Tag = "";
	public Color radarBlip1Color = new Color(255.0f,255.0f,0.0f);//All in this group(By Tag)

	public bool radarBlip2Active = false;
	public string radarBlip2Tag = "";
	public Color radarBlip2Color = new Color(0.0f,255.0f,0.0f);//All in this group(By Tag)

	public bool radarBlip3Active = false;
	public string radarBlip3Tag = "";
	public Color radarBlip3Color = new Color(255.0f,0.0f,0.0f);//All in this group(By Tag)

	public bool radarBlip4Active = false;
	public string radarBlip4Tag = "";
	public Color radarBlip4Color = new Color(255.0f,0.0f,255.0f);//All in this group(By Tag)



	private GameObject _centerObject;
	
	//RADAR LOCATION
	private int _radarWidth;//Will be derived from radar size
	private int _radarHeight;//Will be taken equal to radar width
	private Vector2 _radarCenter;//Position for radar on screen
	private Texture2D _radarCenterTexture;
	private Texture2D _radarBlip1Texture;
	private Texture2D _radarBlip2Texture;
	private Texture2D _radarBlip3Texture;
	private Texture2D _radarBlip4Texture;
	public GameObject PlayerCamera;
	private bool chkZoom;
	GameObject[] gos;
	void Start () 
	{
		
		// Example: a 1000-pixel-wide screen with radarSize 0.2 gives a 200-pixel square.
		_radarWidth = (int) (Screen.width * radarSize);
		_radarHeight = _radarWidth;

		setRadarLocation();

		chkZoom = false;

		_radarCenterTexture = new Texture2D(3, 3, TextureFormat.RGB24,false);
		_radarBlip1Texture = new Texture2D(3, 3, TextureFormat.RGB24,false);
		_radarBlip2Texture = new Texture2D(3, 3, TextureFormat.RGB24,false);
		_radarBlip3Texture = new Texture2D(3, 3, TextureFormat.RGB24,false);
		_radarBlip4Texture = new Texture2D(3, 3, TextureFormat.RGB24,false);

		CreateBlipTexture(_radarCenterTexture, radarCenterColor);
		CreateBlipTexture(_radarBlip1Texture, radarBlip1Color);
		CreateBlipTexture(_radarBlip2Texture, radarBlip2Color);
		CreateBlipTexture(_radarBlip3Texture, radarBlip3Color);
		CreateBlipTexture(_radarBlip4Texture, radarBlip4Color);

		if (radarType != RadarTypes.Textured)
		{
			radarTexture = new Texture2D(_radarWidth, _radarHeight, TextureFormat.RGB24, false);
			CreateRoundTexture(radarTexture, radarBackgroundA, radarBackgroundB);
		}
		
		GameObject[] g = GameObject.FindGameObjectsWithTag(radarCenterTag);
		// The first object with radarCenterTag becomes the reference point; if none has the tag, g
		// is empty and this index throws.
		_centerObject = g[0];
		
		
		
	}


	
	void OnGUI () 
	{
		
		if (radarType != RadarTypes.Transparent)
		{
			Rect r = new Rect(_radarCenter.x - _radarWidth / 2, _radarCenter.y - _radarHeight / 2, _radarWidth, _radarHeight);
			GUI.DrawTexture(r, radarTexture);
		}
		
		if(radarBlip1Active)
		{
			// The tag search runs again on every GUI event, so new or destroyed objects show up
			// with no registration.
			gos = GameObject.FindGameObjectsWithTag(radarBlip1Tag);
			chkZoom = false;
			foreach(GameObject g in gos)
			{
				drawBlip(g, _radarBlip1Texture);			
				
			}			
			
		}
		if(radarBlip2Active)
		{
			gos = GameObject.FindGameObjectsWithTag(radarBlip2Tag);
			chkZoom = false;
			foreach(GameObject g in gos)
			{
				drawBlip(g, _radarBlip2Texture);			
				
			}			
			
		}
		if(radarBlip3Active)
		{
			gos = GameObject.FindGameObjectsWithTag(radarBlip3Tag);
			chkZoom = false;
			foreach(GameObject g in gos)
			{
				// Group 3 only draws objects with this exact name, which Unity gives an
				// instantiated copy of a prefab named Tank_01.
				if(g.name == "Tank_01(Clone)")
				{
					drawBlip(g, _radarBlip3Texture);	
				}		
				
			}			
			
		}
		if(radarBlip4Active)
		{
			gos = GameObject.FindGameObjectsWithTag(radarBlip4Tag);
			chkZoom = false;
			foreach(GameObject g in gos)
			{
				drawBlip(g, _radarBlip4Texture);			
				
			}			
			
		}
		if (radarCenterActive)
		{
			Rect r = new Rect(_radarCenter.x -1.5f, _radarCenter.y - 1.5f, 8.0f, 8.0f);
			Rect rs = new Rect(_radarCenter.x -25f, _radarCenter.y -65f, 50.0f, 70.0f);
			GUI.DrawTexture(r, _radarCenterTexture);
			GameObject player = GameObject.FindGameObjectWithTag ("Player");
			// RotateAroundPivot changes GUI.matrix for the rest of this OnGUI call, so only the
			// heading texture drawn after it turns. The angle is camera yaw minus player yaw minus
			// 180 degrees.
			GUIUtility.RotateAroundPivot(PlayerCamera.transform.eulerAngles.y - player.transform.eulerAngles.y -180f, new Vector2(_radarCenter.x, _radarCenter.y));
			GUI.DrawTexture(rs, radarCentreTexture);

		}
		
		
	}
	/// <summary>
	/// Maps an object's x–z offset from the center object to a screen point: dx and dz are center
	/// minus object, scaled by radarZoom, and the blip goes at center.x + dx, center.y - dz.
	/// Example: with zoom 0.2, an object 100 units further along +x gets dx = -20 and is drawn 20
	/// pixels left of center. Nothing is drawn if the center object is gone.
	/// </summary>
	void drawBlip(GameObject go, Texture2D blipTexture)
	{
		
		if (_centerObject)
		{
			Vector3 playerPos = _centerObject.transform.position;
			Vector3 hubPos = go.transform.position;
			
			float distance = Vector3.Distance(playerPos, hubPos);
			
			float dx = playerPos.x - hubPos.x;
			float dz = playerPos.z - hubPos.z;
			
			
			dx *= radarZoom;
			dz *= radarZoom;
			

			// The range uses full 3D distance, height included. A 200-pixel radar with zoom 0.2
			// gives 198 * 0.5 / 0.2 = 495 units.
			if (distance <= (_radarWidth-2) * 0.5 / radarZoom)
			{
				
				chkZoom = true;
				
				Rect r = new Rect(_radarCenter.x - dx * -1f - 1.5f, _radarCenter.y + dz * -1f - 1.5f, 8.0f, 8.0f);
				GUI.DrawTexture(r, blipTexture);
				
				
				
			}
		}
	}
	
	/// <summary>
	/// Fills all nine pixels of the 3x3 texture with one color; Apply uploads the change.
	/// </summary>
	void CreateBlipTexture(Texture2D tex, Color c)
	{
		Color[] pix = new Color[9] { c, c, c, c, c, c, c, c, c };

		tex.SetPixels(pix, 0);
		tex.Apply();
	}
	
	/// <summary>
	/// Clears the texture to black, then draws four filled circles from largest to smallest, each
	/// one covering the middle of the last, which leaves rings. Radii are multiples of wid =
	/// _radarWidth / 8, with color a on even steps and b on odd ones. A 200-pixel radar gets radii
	/// 100 (a), 75 (b), 50 (a), 25 (b), and its corners stay black.
	/// </summary>
	void CreateRoundTexture(Texture2D tex, Color a, Color b)
	{
		Color col = new Color(0.0f, 0.0f, 0.0f);
		
		int wid = _radarWidth/2/4;
		
		for(int i = 0; i < _radarWidth; i++)
		{
			for (int l = 0; l < _radarWidth; l++)
			{
				tex.SetPixel(i, l, col);
			}
		}
		
		
		for(int i = 4; i > 0; i--)
		{
			if(i % 2 == 0)
				col = a;
			else
				col = b;
			DrawFilledCircle(tex, _radarWidth/2, _radarHeight/2, ((i) * wid), col);
		}
		
		
		
		tex.Apply();
	}
	
	/// <summary>
	/// Fills column by column: for each x offset from -r to r - 1 it takes the half height h =
	/// sqrt(r² - x²) and sets pixels from -h to h - 1 around (cx, cy).
	/// </summary>
	void DrawFilledCircle(Texture2D tex, int cx, int cy, int r, Color c)
	{
		for (int circleX = -r; circleX < r; circleX++)
		{
			int circleHalfHeight = (int) Mathf.Sqrt(r * r -circleX * circleX);
			for (int circleY = -circleHalfHeight; circleY < circleHalfHeight; circleY++)
				tex.SetPixel(circleX + cx, circleY + cy, c);
		}
	
	}
	
	/// <summary>
	/// GUI coordinates start at the top left, so Top positions use half the radar height as y and
	/// Bottom ones subtract it from Screen.height. Custom takes radarLocationCustom as the center
	/// unchanged.
	/// </summary>
	void setRadarLocation()
	{
		if(radarLocation == RadarLocations.TopLeft)
		{
			_radarCenter = new Vector2(_radarWidth / 2, _radarHeight / 2);
		}
		else if (radarLocation == RadarLocations.TopCenter)
		{
			_radarCenter = new Vector2(Screen.width / 2, _radarHeight / 2);
		}
		else if (radarLocation == RadarLocations.TopRight)
		{
			_radarCenter = new Vector2(Screen.width - _radarWidth / 2, _radarHeight / 2);
		}
		else if (radarLocation == RadarLocations.Left)
		{
			_radarCenter = new Vector2(_radarWidth / 2, Screen.height / 2);
		}
		else if (radarLocation == RadarLocations.Center)
		{
			_radarCenter = new Vector2(Screen.width / 2, Screen.height / 2);
		}
		else if (radarLocation == RadarLocations.Right)
		{
			_radarCenter = new Vector2(Screen.width - _radarWidth / 2, Screen.height / 2);
		}
		else if (radarLocation == RadarLocations.BottomLeft)
		{
			_radarCenter = new Vector2(_radarWidth / 2, Screen.height - _radarHeight / 2);
		}
		else if (radarLocation == RadarLocations.BottomCenter)
		{
			_radarCenter = new Vector2(Screen.width / 2, Screen.height - _radarHeight / 2);
		}
		else if (radarLocation == RadarLocations.BottomRight)
		{
			_radarCenter = new Vector2(Screen.width - _radarWidth / 2, Screen.height - _radarHeight / 2);
		}
		else if (radarLocation == RadarLocations.Custom)
		{
			_radarCenter = radarLocationCustom;
		}
	}
}
