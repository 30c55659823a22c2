/*
 * Static state shared by scripts across scenes: death flag, life timer, and the start counter that
 * Menu uses to choose which scene to leave to.
 */
using UnityEngine;

public class Global {
	
	public static float DistFinish = -1000;
	public static string username=string.Empty;
	public static string stat=string.Empty;
	public static bool Dead=false;
	public static float SpeedCar=0;
	public static float TimeLife=0;
	public static Transform car;
	public static int language = 0;
	public static int idRecPr = 0;
}
