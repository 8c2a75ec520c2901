/*
 * Moves the camera each frame to follow the Player, choosing a clamped follow formula from type,
 * GameManager.isZoom and GameManager.stage, and always setting z to -10. ShakeCamera and Change
 * raise isShake, which stops Update from writing the position so the shake is not overwritten.
 * Finish clears isShake again; ShakeCamera's tween calls it when the shake ends.
 */
using UnityEngine;
using DG.Tweening;

public class CameraFollow : MonoBehaviour
{
	public GameObject Player;
	public Vector3 offset;
	public bool isShake;
	/// <summary>
	/// Selects the follow mode: 0, 1 and 3 have their own branches, while 2 or any other value
	/// takes the final stage-based branch.
	/// </summary>
	public int type;
	bool isJumpComplete = false;

	#region Follow

	void Update()
	{
		// Zoom is read fresh every frame, so every clamp bound below tracks a zoom change on the
		// next Update.
		float z = GetComponent<tk2dCamera>().ZoomFactor;
		if (Player != null && !isShake && !isJumpComplete)
		{
			if (type == 0)
			{
				if(GameManager.isZoom)
				{
			// The clamp window narrows as zoom drops: z = 1 gives x from 0 to 5.1, while z = 0.83
			// gives (1 - 0.83) / 0.17 = 1, so 1 to 4.1; y sits one unit above the player, held
			// within 0 to 8.
			transform.position = new Vector3(Mathf.Clamp(Player.transform.position.x - offset.x, (1 - z) / 0.17f, 5.1f - (1 - z) / 0.17f),
				Mathf.Clamp(Player.transform.position.y + 1, 0, 8), -10 );
				}
				else{
					transform.position = new Vector3(Mathf.Clamp(Player.transform.position.x - offset.x, (1 - z) / 0.13f, 5.2f - (1 - z) / 0.13f),
				Mathf.Clamp(Player.transform.position.y + 1, 0, 8), -10 );
				}
			}
			else if (type == 1)
			{
				// camera boss
				transform.position = new Vector3(transform.position.x, 0.92f, -10);
			}
			else if (type == 3)
			{
				// camera boss
				if(GameManager.isZoom)
				{
					if(GameManager.stage<30)
					{
						// Dividing player x by 1.5 makes the camera move slower than the player;
						// the x window stays 1.62 wide and shifts right as zoom rises, and y is
						// held within z/2 to 15 - z/2, so z = 1 gives 0.5 to 14.5.
						transform.position = new Vector3(Mathf.Clamp(Player.transform.position.x / 1.5f, z / 3.47f, 1.62f + z / 3.47f), Mathf.Clamp((Player.transform.position.y + 1) / 1.3f, z / 2, 15 - z / 2), -10);
					}else{
						transform.position = new Vector3(Mathf.Clamp((Player.transform.position.x + 1) / 1.6f,  z / 1.067f,  z / 1.067f + 1.75f), Mathf.Clamp((Player.transform.position.y + 1) / 1.3f, z / 2, 15 - z / 2), -10);
					}
				}
				else
				{
					transform.position = new Vector3(Mathf.Clamp((Player.transform.position.x + 2) / 1.5f, z / 5.5f, 4.5f + z / 5.5f), Mathf.Clamp((Player.transform.position.y + 1) / 1.3f, z / 2, 15 - z / 2), -10);
				}
			}
			else
			{
				// Here x is divided by 2 or 1.8 and y by 2.5; zoomed bounds split the stages into
				// below 9, below 20 and the rest, while unzoomed bounds split them at 30 and fix y
				// to 0 to 15.
				if(GameManager.isZoom)
				{
					if(GameManager.stage<9)
					{
						transform.position = new Vector3(Mathf.Clamp(Player.transform.position.x / 2, z/8, 1.2f + z/8 ), Mathf.Clamp((Player.transform.position.y + 1) / 2.5f, z / 2, 15 - z / 2), -10);
					}
					else if(GameManager.stage < 20)
					{
						transform.position = new Vector3(Mathf.Clamp((Player.transform.position.x + 2) / 1.8f, z/0.63f, 1.4f + z/0.63f), Mathf.Clamp((Player.transform.position.y + 1) / 2.5f, z / 2, 15 - z / 2), -10);
					}
					else
					{
						transform.position = new Vector3(Mathf.Clamp(Player.transform.position.x / 2, z/11, 1.3f + z/11 ), Mathf.Clamp((Player.transform.position.y + 1) / 2.5f, z / 2, 15 - z / 2), -10);
					}
				}
				else
				{
					if(GameManager.stage<30)
					{
						transform.position = new Vector3(Mathf.Clamp((Player.transform.position.x + 3) / 1.8f, z / 1.25f, 3.5f + z / 1.25f), Mathf.Clamp((Player.transform.position.y + 1) / 2.5f, 0, 15), -10);
					}
					else
					{
						transform.position = new Vector3(Mathf.Clamp((Player.transform.position.x - 3) / 1.8f, -z/0.423f,  -(z/0.038f-1.5f)), Mathf.Clamp((Player.transform.position.y + 1) / 2.5f, 0, 15), -10);
					}
				}
			}
		}
	}
	#endregion

	/// <summary>
	/// Clearing isJumpComplete lets Update's follow logic run again.
	/// </summary>
	private void BackShake()
	{
		isJumpComplete = false;
	}

	public void ShakeCamera()
	{
		isShake = true;
		// Shakes for 0.2 s at strength 0.25, with 20 vibrations and randomness 40, fading out;
		// Finish on completion clears isShake, and Update does not follow again until that
		// happens.
		transform.DOShakePosition(0.2f, 0.25f, 20, 40, false, true).SetEase(Ease.Linear).OnComplete(Finish);
	}
	public void Finish()
	{
		isShake = false;
	}
	/// <summary>
	/// Raises isShake without a tween, so following stays off until Finish is called.
	/// </summary>
	public void Change()
	{
		isShake = true;
	}
}
