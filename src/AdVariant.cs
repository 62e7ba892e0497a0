/*
 * Three ad variants numbered 0 to 2; standard is the default.
 */
using UnityEngine;

public enum AdVariant
{
	standard,
	background,
	main_menu
}
