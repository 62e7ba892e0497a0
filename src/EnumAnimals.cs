/*
 * Twenty animal kinds, numbered 0 to 19 by position.
 */
using UnityEngine;

public enum EnumAnimals
{
	Beaver,//0
	Bloodger,//1
	Boar,//2
    Boulder,//3
    Centaur,//4
    Cerberus,//5
    Deer,//6
    Deergantua,//7
    Duck,//8
    Bear,//9
    Lagomorph,//10
    /// <summary>
    /// Inserting a member shifts every later value.
    /// </summary>
    NoImage,//11
    ManBearPig,//12
    Stag,//13
    Wolf,//14
    LandRover,//15
    WolfWhite,//16
    BearWhite,//17
    Unicorn,//18
    Zombie//19
}
