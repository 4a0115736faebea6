/*
 * Choices for how Chartboost ads treat the status bar; Ignore is the default zero value.
 */
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBStatusBarBehavior
	{
		Ignore,
		RespectButtons,
		Respect
	}
}
