/*
 * A UIVisitor that also carries an animation phase, starting at Ready.
 */
using UnityEngine;

public class UIAnimVisitor : UIVisitor {


	public enum Type
	{
		Ready = 0,
		Playing,
		End,
	}

	public Type mType = Type.Ready;
}
