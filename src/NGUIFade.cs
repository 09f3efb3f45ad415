/*
 * Full-screen fade driven by an NGUI TweenAlpha. UIFadeIn and UIFadeOut are coroutines that wait
 * out the tween's duration, so callers can yield on them.
 */
using UnityEngine;
using System.Collections;

public class NGUIFade : MonoBehaviour
{
	public UI2DSprite sprt;
	public TweenAlpha alpha;

	public void UIFadeOn()
	{
		// The collider is enabled together with the sprite, and UIFadeOff turns both off again.
		sprt.GetComponent<Collider2D>().enabled = true;
		sprt.enabled = true;
	}
	public void UIFadeOff()
	{
		sprt.GetComponent<Collider2D>().enabled = false;
		sprt.enabled = false;
	}

	public IEnumerator UIFadeIn(float sec)
	{
		alpha.from = 1.0f;
		alpha.to = 0.0f;
		alpha.duration = sec;
		// Resetting before enabling restarts the tween from its start value even if it has run
		// before.
		alpha.ResetToBeginning();
		alpha.enabled = true;
		
		yield return new WaitForSeconds(sec);
	}
	public IEnumerator UIFadeOut(float sec)
	{
		alpha.from = 0.0f;
		alpha.to = 1.0f;
		alpha.duration = sec;
		alpha.ResetToBeginning();
		alpha.enabled = true;
		
		yield return new WaitForSeconds(sec);
	}
}
