/*
 * Runs UICopyIntorPanel through the base show flow with no setup of its own.
 */
using UnityEngine;

public class UICopyIntorLogic : UIBaseLogic<UICopyIntorPanel>
{
	protected override void InitPanel()
	{
	}
}
