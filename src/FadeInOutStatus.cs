/*
 * Fade modes, plain or triggered after a collision, in any combination.
 */
using UnityEngine;

public enum FadeInOutStatus { 
	In, Out, InOut, 
	In_OutAfterCollision, InAfterCollision, 
	OutAfterCollision, InOutAfterCollision };
