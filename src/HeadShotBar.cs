/*
 * Floating marker that follows a unit's head, and plays its animation forward once and then in
 * reverse each time SetText is called.
 */
using UnityEngine;

public class HeadShotBar : MonoBehaviour {
        public UnitBase myUnit;
        public GameObjectAnimation anim;
        private Vector3 healthBarHeight; 

        public static HeadShotBar CreateNewHeadShotBar(UnitBase unit) {
                GameObject go = ((GameObject)Instantiate(
                        Resources.Load("SniperEngine/Prefabs/HeadShotBar")));
                var headShot = go.GetComponent<HeadShotBar>();
                headShot.SetUnit(unit);
                return headShot;
        }

        public void SetText() {
                anim.AnimationFinished += HandleAnimationFinished;
                anim.Play();
        }

        private void HandleAnimationFinished(GameObjectAnimation obj) {
                // Unsubscribing before PlayReverse means the reverse run's finish does not start
                // another reverse, so each SetText gives one out-and-back.
                anim.AnimationFinished -= HandleAnimationFinished;
                obj.PlayReverse();
        }

        public void SetUnit(UnitBase unit) {
                myUnit = unit;
                healthBarHeight = new Vector3(0, myUnit.agent.height, 0);
        }

        void Update() {
                if (myUnit != null) {
                        // Raised agent.height times the unit's vertical scale above its pivot,
                        // e.g. 2 x 1.5 = 3 units; y is dropped from the look direction so the
                        // marker stays upright while facing away from the camera.
                        transform.position = myUnit.transform.position + Vector3.up * myUnit.agent.height * myUnit.transform.localScale.y;
						Vector3 barPos = new Vector3(transform.position.x,0,transform.position.z);
						Vector3 cameraPos = new Vector3(CameraLook.instance.camera.transform.position.x,0,CameraLook.instance.camera.transform.position.z);
						transform.rotation = Quaternion.LookRotation(barPos-cameraPos);
				}
		}
}
