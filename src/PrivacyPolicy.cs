/*
 * Holds consent flags in static fields shared across scenes; NextSceneScInit fills them from
 * PlayerPrefs and SetPolicy writes them.
 */
using UnityEngine;

public class PrivacyPolicy {
	public static bool EClicense;
	public static bool ECView=false;
}
