/*
 * Six possible dialog outcomes, numbered from zero in declared order.
 */
using UnityEngine;


public enum AndroidDialogResult
{
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
}
