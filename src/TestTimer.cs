using UnityEngine;

/// <summary>
/// Counts the seconds played; Inlevelrank spaces the full-screen ads by it.
/// </summary>
public class TestTimer : MonoBehaviour
{
	public static float time1;
	public static TestTimer instance;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		time1 += Time.deltaTime;
	}

	public void ResetTimer()
	{
		time1 = 0;
	}
}
