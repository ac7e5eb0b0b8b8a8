using UnityEngine;

public class ScoreEffect : MonoBehaviour
{
	float Point;
	public GUISkin PointSkin;
	public GUISkin PointSkinShadow;
	float nextTime;
	float timeLoop = 2;
	float GetHitEffect;
	public Color theColor;
	float targY;
	
	Vector3 PointPosition;
	
	void Start()
	{
   		nextTime = Time.time;
	}

	void OnGUI()
	{
		Vector3 enemy_position = Camera.main.camera.WorldToScreenPoint(PointPosition);
		GetHitEffect = GetHitEffect + Time.deltaTime * 60;
		// GetHitEffect grows by about 60 per second, so alpha rises until it passes 50 and then
		// falls ever faster.
		theColor.a = theColor.a - (GetHitEffect - 50) / 7;
		GUI.color = theColor;
			
		GUI.skin = PointSkinShadow;
		GUI.Label(new Rect(enemy_position.x+8, targY - 2, 80, 70), string.Empty + Point);
		
		GUI.skin = PointSkin;
		GUI.Label(new Rect(enemy_position.x+10, targY, 120, 120), string.Empty + Point);

	}
	
	void FixedUpdate()
	{
		targY -= Time.deltaTime * 200;
		
		if (Point <= 0)
		{
			Point = 0;
		}
		
		if (Time.time > nextTime + timeLoop)
		{
			Destroy(gameObject);
		}
	}
	
	public void updateScore (float theData)
	{
		Point = theData;
		
		PointPosition = transform.position;
		Vector3 enemy_position = Camera.main.camera.WorldToScreenPoint(PointPosition);
		// The start height is half the anchor's screen y; FixedUpdate then lowers targY by 200 per
		// second.
		targY = enemy_position.y / 2;
	}
}
