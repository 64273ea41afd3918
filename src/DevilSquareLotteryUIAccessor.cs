/*
 * Holds the lottery menu's Inspector references and plays its intro and closing tweens. Start
 * fades and scales Tween000 in, then after 0.45 s shows Tween111 and fades Tween222, Tween333 and
 * Tween444 in with staggered delays; PlayContentEffect plays Tween555 forward once a spin ends.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DevilSquareLotteryUIAccessor : UIAccessorBase
{
    public GameObject LotteryUI;
    public GameObject RstUI;
    public UILabel LotTimesLabel;

    public DevilSquareLotteryShowItem[] showItems;
    public DevilSquareLotteryRstItem[] rstItems;
    public GameObject ShowParent;
    public GameObject RstParent;
    public GameObject Zero;
    public GameObject NotZero;
    /// <summary>
    /// Hidden template that DevilSquareLotteryUI clones onto each won slot.
    /// </summary>
    public GameObject IsGetTemplate;    

    public BoxCollider OnceLotterBc;
    public BoxCollider AllLotteryBc;

    public GameObject TipRoot;
   
	public GameObject			    Tween000;
	public GameObject				Tween111;
	public GameObject				Tween222;
	public GameObject				Tween333; 
	public GameObject				Tween444;
    public TweenScale               Tween555;


    private IEnumerator Start()
    {
		Tween111.SetActive(false);
		
		UIWidget widget = Tween000.GetComponent<UIWidget>();
		
		if( widget != null )
		{
			widget.alpha = 0.0f;		
			TweenAlpha.Begin( Tween000, 0.45f, 1.0f );
		}	

        Tween000.transform.localScale = Vector3.one * 2.5f;
		TweenScale ts = TweenScale.Begin( Tween000, 0.45f, Vector3.one );	
		
		// The curve reaches 1.03 at 40% of the tween and 0.97 at 70% before settling at 1, giving
		// a small bounce as the panel shrinks from 2.5× to normal size.
		AnimationCurve curve = new AnimationCurve();		
		curve.AddKey( new Keyframe( 0.0f, 0.0f ) );
		curve.AddKey( new Keyframe( 0.4f, 1.03f ) );
		curve.AddKey( new Keyframe( 0.7f, 0.97f ) );
		curve.AddKey( new Keyframe( 1, 1.0f ) );		
		ts.animationCurve = curve;		
		
		
		yield return new WaitForSeconds( 0.45f );
		Tween111.SetActive(true);

        widget = Tween222.GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.alpha = 0.0f;
            TweenAlpha.Begin(Tween222, 0.25f, 1.0f);
        }	


        widget = Tween333.GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.alpha = 0.0f;
            // Delays of 0 s, 0.1 s and 0.2 s make the three widgets fade in one after another.
            TweenAlpha.Begin(Tween333, 0.25f, 1.0f).delay = 0.1f;
        }	

        widget = Tween444.GetComponent<UIWidget>();
        if (widget != null)
        {
            widget.alpha = 0.0f;
            TweenAlpha.Begin(Tween444, 0.25f, 1.0f).delay = 0.2f;
        }	
    }

    public void PlayContentEffect()
    {
        if (Tween555 != null)
            Tween555.PlayForward();
    }
}
