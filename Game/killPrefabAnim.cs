/*
 * Destroys its object Seconds after Start runs; Unity runs Start as a coroutine here because it
 * returns IEnumerator.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class killPrefabAnim : MonoBehaviour
{
	public float Seconds;

	public virtual IEnumerator Start ()
	{
		yield return new WaitForSeconds(Seconds);
		Destroy(gameObject);
	}
}
