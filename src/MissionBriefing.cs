/*
 * Declares a component with no members of its own.
 */
using System;
using UnityEngine;
using ParkingGame;
using Random = UnityEngine.Random;

public class MissionBriefing : MonoBehaviour
{
}
