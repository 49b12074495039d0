/// <summary>
/// Slides a flash card 6 units to the right, then another 6 units to the right, and destroys it at
/// the end. Start picks a random woosh index and launches FlashCardIn. FlashCardIn plays the
/// matching clip, does the first move, pauses 0.4 seconds and then starts FlashCardOut, which does
/// the second move and the destroy.
/// </summary>
[System.Serializable]
public class FlashCard_Behaviour_JS : UnityEngine.MonoBehaviour {
    public UnityEngine.AudioClip audio_woosh1;
    public UnityEngine.AudioClip audio_woosh2;
    public UnityEngine.AudioClip audio_woosh3;
    public UnityEngine.AudioClip audio_woosh4;
    public int aClip;

    public void Start() {
        // Random.Range with int bounds excludes the upper bound, so the index is 0 to 3, one per
        // clip.
        int aClip = UnityEngine.Random.Range(0, 4);
        StartCoroutine_Auto( FlashCardIn(aClip));
    }

    public System.Collections.IEnumerator FlashCardIn(object aClip) {
		UnityEngine.Vector3 start = gameObject.transform.position;
		int speed = 9;
		UnityEngine.Vector3 end = start + new UnityEngine.Vector3(6f, 0f, 0f);
		if (object.Equals(aClip, 0))
            audio.PlayOneShot(audio_woosh1);
		else if (object.Equals(aClip, 1))
            audio.PlayOneShot(audio_woosh2);
		else if (object.Equals(aClip, 2))
            audio.PlayOneShot(audio_woosh3);
		else if (object.Equals(aClip, 3))
            audio.PlayOneShot(audio_woosh4);

        float t = 0;
        while (t < 1) {
            // At speed 9, t reaches 1 after about a ninth of a second. Lerp clamps t, so an
            // overshoot past 1 still lands exactly on end.
            t = t + UnityEngine.Time.deltaTime * speed;
			gameObject.transform.position = UnityEngine.Vector3.Lerp(start, end, t);
			yield return null;
		}

		yield return new UnityEngine.WaitForSeconds(0.4f);
		StartCoroutine_Auto(FlashCardOut());
    }

    public System.Collections.IEnumerator FlashCardOut() {
		UnityEngine.Vector3 start = gameObject.transform.position;
		int speed = 9;
		UnityEngine.Vector3 end = start + new UnityEngine.Vector3(6f, 0f, 0f);

        float t = 0;
        while (t < 1) {
            t = t + UnityEngine.Time.deltaTime * speed;
			gameObject.transform.position = UnityEngine.Vector3.Lerp(start, end, t);
			yield return null;
		}
		UnityEngine.Object.Destroy(gameObject);
    }
}
