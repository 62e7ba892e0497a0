/*
 * Plays landing-gear show and hide clips on one Animation component through a lazily found scene
 * instance. The static ShowHideLandingGear plays clips only when the request differs from a shared
 * static state, which Start resets to shown.
 */
using UnityEngine;
using ParkingGame.Gameplay;

public class LandingGearAnimation : MonoBehaviour 
{
		
   private static LandingGearAnimation instance;
   public Animation LandingGearAnim;
   /// <summary>
   /// Shared by every instance and compared with each request before any clip plays.
   /// </summary>
   static public LandingGearState landingGearState;

   public static LandingGearAnimation Instance
   {
      get
      {
         // Searches the scene only while nothing is cached, and stays null if no such component
         // exists.
         if ( instance == null )
         {
            instance = FindObjectOfType( typeof( LandingGearAnimation ) ) as LandingGearAnimation;
         }
         return instance;
      }
   }

   void Start ()
   {
      landingGearState = LandingGearState.isShow;
   }

   public static void ShowHideLandingGear( LandingGearState animationLandingGear )
   {
      Instance.showHideLandingGear( animationLandingGear );
   }

   void showHideLandingGear( LandingGearState animationLandingGear )
   {

      // Repeated requests do nothing; for example, hiding twice plays HideGear once.
      if ( animationLandingGear == landingGearState )
         return;

      landingGearState = animationLandingGear;

      switch ( animationLandingGear )
      {
         case LandingGearState.isShow:
            switch ( LandingGearAnim.name )
            {
               case "ConcordAnims":
                  LandingGearAnim.Play( "GearShow" );
                  break;
            }
            // ShowGear plays only while a GameManager instance exists, and hiding has no such
            // check.
            if ( GameManager.Instance )
            {
               LandingGearAnim.Play( "ShowGear" );
            }
            break;
         case LandingGearState.isHide:
            switch ( LandingGearAnim.name )
            {
               case "ConcordAnims":
                  LandingGearAnim.Play( "GearHide" );
                  break;
            }
            LandingGearAnim.Play( "HideGear" );
            break;
      }
   }

   /// <summary>
   /// Plays the named clip directly, without checking or changing landingGearState.
   /// </summary>
   public void ConcordAnim_dziub1()
   {
      LandingGearAnim.Play( "dziub1" );
   }

   public void ConcordAnim_dziub2()
   {
      LandingGearAnim.Play( "dziub2" );
   }
}
