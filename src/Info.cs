/*
 * Marks a GameObject as the panel for one InfoEnum value, which InformationCont reads.
 */
using UnityEngine;

public class Info : MonoBehaviour
{

	public InfoEnum info;
}
