/*
 * Tags a GameObject with an animal kind that other components can read.
 */
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class Animals : MonoBehaviour
{

	public EnumAnimals animalType;
}
