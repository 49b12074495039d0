/// <summary>
/// Floats a "+score" text label. Start puts it at z -3, picks a drift direction from its x
/// position, and lerps it there in about 0.67 seconds while Text3DLerp shrinks the font. Then it
/// destroys the object.
/// </summary>
[System.Serializable]
public class ScorePlusScript : UnityEngine.MonoBehaviour {
    public float TextSizeLerpRate;
    public int score;

    public System.Collections.IEnumerator Start() {
        UnityEngine.Vector3 curPos;
        curPos = transform.position;
        curPos.z = -3;
        transform.position = curPos;

        ((UnityEngine.TextMesh)GetComponent(typeof(UnityEngine.TextMesh))).text = ("+" + score);
        
        UnityEngine.Vector3 start = gameObject.transform.position;
        UnityEngine.Vector3 end = default(UnityEngine.Vector3);
        float speed = 1.5f;

		// At x 1.6 or more, the label is snapped to x 1.8 and drifts left and up; below 1.6 it
		// drifts right and up. Both cases also move it 3 units lower on z.
		if (gameObject.transform.position.x >= 1.6f) {
			UnityEngine.Vector3 curPos2;
			curPos2 = transform.position;
			curPos2.x = 1.8f;
			transform.position = curPos2;

			start = gameObject.transform.position;
			end = start + new UnityEngine.Vector3(-0.35f, 0.75f, -3f);
		}
		else if (gameObject.transform.position.x < 1.6f) 
			end = start + new UnityEngine.Vector3(0.35f, 0.75f, -3f);
		
		StartCoroutine_Auto( Text3DLerp());
		float t = 0f;
		while (t < 1) {
			t = t + UnityEngine.Time.deltaTime * speed;
			gameObject.transform.position = UnityEngine.Vector3.Lerp(start, end, t);
			yield return null;
		}
		UnityEngine.Object.Destroy(gameObject);
    }

    public System.Collections.IEnumerator Text3DLerp() {
        float t = 0;
        while (t < 1) {
            TextSizeLerpRate += UnityEngine.Time.deltaTime * 1.4f;
            ((UnityEngine.TextMesh)GetComponent(typeof(UnityEngine.TextMesh))).fontSize = ((int)UnityEngine.Mathf.Lerp(120f, 80f, TextSizeLerpRate));
            yield return null;
        }
    }
}
