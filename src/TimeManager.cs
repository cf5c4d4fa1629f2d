using UnityEngine;

public class TimeManager : MonoBehaviour
{
	// The desired level of time-dilation (small is slower)
	public float slowdownFactor = 0.05f;
	public float slowdownLength = 2f;
	void Update()
	{
        // With slowdownLength 2, timeScale rises 0.5 per real second, so recovery from 0.05 takes
        // 1.9 seconds.
        Time.timeScale += (1f / slowdownLength) * Time.unscaledDeltaTime;
        Time.timeScale = Mathf.Clamp(Time.timeScale, 0f, 1f);
    }
	// Slows time down to 'slowdownFactor'; Update brings it back over 'slowdownLength'
	public void DoSlowMotion()
	{
        Time.timeScale = slowdownFactor;
        // This keeps physics steps matched to the slowed time. At 0.05 the step is 0.001 seconds.
        Time.fixedDeltaTime = Time.timeScale * 0.02f;
	}
}
