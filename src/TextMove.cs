/*
 * Logs 2D trigger entries on this object, with an extra message when the entering collider is
 * tagged "Ball"; stay and exit handlers only test that tag.
 */
using DG.Tweening;
using UnityEngine;

public class TextMove : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void OnTriggerEnter2D(Collider2D other)
	{
		// Runs for every collider entering the trigger, whatever its tag.
		Debug.Log("========11111111111111111111111111111111111111`==================other.tag=" + other.name);
		if (other.tag == "Ball")
		{
			Debug.Log("碰到啦");
		}
	}

	public void OnTriggerStay2D(Collider2D other)
	{
		if (other.tag == "Ball")
		{
		}
	}

	public void OnTriggerExit2D(Collider2D other)
	{
		if (other.tag == "Ball")
		{
		}
	}

	private float posY;

	private Vector3 scaleVs;

	private GameObject planeGameObject;
}
