/*
 * Empty MonoBehaviour component that adds no fields or behaviour of its own.
 */
using System.Collections;using UnityEngine;





public class qb_ObjectContainer : MonoBehaviour {
}
