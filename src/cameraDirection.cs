/*
 * Each frame, moves the camera toward one of two anchor transforms and switches which of two
 * lights is on; initPos, set through changeStatus, picks the anchor. Start reads stored
 * preferences: sameView 1 makes the camera snap instead of ease, and gameView 1 forces sameView to
 * 0. The bottom panel turns 180 degrees when sameView is 1 or Multiplayer is 0.
 */
using UnityEngine;

public sealed class MonoPInvokeCallbackAttribute : System.Attribute
{
  public MonoPInvokeCallbackAttribute(System.Type type) {
  }
}

public class cameraDirection : MonoBehaviour {

	public bool initPos;

	public Transform initCamPos;
	public Transform finalCamPos;
	public Transform finalCamPosSame;

	private int sameView;
	private int multi;

	private int gameView;

	public GameObject bottomPanel;


	public GameObject light1;
	public GameObject light2;
	// Use this for initialization
	void Start () 
	{
		initPos = true;
		sameView = PlayerPrefs.GetInt ("sameView");
		multi = PlayerPrefs.GetInt ("Multiplayer");
		gameView = PlayerPrefs.GetInt ("gameView");

		if (gameView == 1)
		{
			sameView = 0;
		}

		if (sameView == 1 || multi == 0)
		{
			bottomPanel.transform.Rotate (0f, 0f, -180f);
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		changePosition ();
	}

	void changePosition () 
	{
		if (initPos) 
		{
			light1.SetActive (false);
			light2.SetActive (true);

			if (sameView == 0)
			{
				// A factor of 5*deltaTime at 60 fps is about 0.083, so each frame covers roughly
				// 8% of the remaining gap. The camera eases toward the target without exactly
				// reaching it.
				transform.position = Vector3.Slerp (transform.position, initCamPos.position, 5 * Time.deltaTime);
				transform.rotation = Quaternion.Slerp (transform.rotation, initCamPos.rotation, 5 * Time.deltaTime);
			}
			else
			{
				transform.position = initCamPos.position;
				transform.rotation = initCamPos.rotation;
			}

		} 

		else 
		{
			light1.SetActive (true);
			light2.SetActive (false);

			if (sameView == 0)
			{
				transform.position = Vector3.Slerp (transform.position, finalCamPos.position, 5 * Time.deltaTime);
				transform.rotation = Quaternion.Slerp (transform.rotation, finalCamPos.rotation, 5 * Time.deltaTime);
			}
			else
			{
				transform.position = finalCamPos.position;
				// Position comes from finalCamPos but rotation from finalCamPosSame.
				transform.rotation = finalCamPosSame.rotation;
			}

		}
	}

	/// <summary>
	/// True sends the camera to initCamPos with light2 on; false sends it to the final anchor with
	/// light1 on.
	/// </summary>
	public void changeStatus (bool status) 
	{
		initPos = status;
	}
}
