/*
 * A static flag that lets the menu splash play only once per launch.
 */
using UnityEngine;

public static class isFirstRunGlobal
{
	 public static bool isFirstOnRun = true;
}
