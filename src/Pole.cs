/*
 * On a Ball collision, passes this pole's area and first contact point to GoalDetermine, plays a
 * hit sound, and zeroes the keeper's touch flag.
 */
using UnityEngine;

public class Pole : MonoBehaviour {
  public Area _myPole;

  void OnCollisionEnter(Collision other) {
    if (other.gameObject.tag.Equals("Ball")) {
      GoalDetermine.share.hitPole(_myPole, other.contacts[0].point);
      if (SoundManager.share != null) {
        //play sound FX hit bar
        SoundManager.share.playSoundSFX(SOUND_NAME.Ball_Hit_Bar);
      }
      GoalKeeper.share._isTouchedTheBall = 0;
    }
  }
}
