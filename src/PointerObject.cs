/*
 * Draws an on-screen icon over tracked units. Pointer keeps a fixed pool of slots: AddUnit fills
 * the first empty one and does nothing when all are taken, and RemoveUnit frees the first slot
 * holding the unit. A slot shows its icon only for a live unit within 70 units of the pickup whose
 * bounds overlap the main camera's view.
 */
using UnityEngine;

public class Pointer : MonoBehaviour
{
		public static Pointer instance;
		public PointerObject[] pointerObjects;

		private void Awake() {
				instance = this;
		}

		public void AddUnit(UnitBase unit) {
				foreach (PointerObject pointerObject in pointerObjects) {
						if (pointerObject.myUnit == null) {
								pointerObject.SetMyUnit(unit);
								break;
						}
				}
		}

		public void RemoveUnit(UnitBase unit) {
				foreach (PointerObject pointerObject in pointerObjects) {
						if (pointerObject.myUnit == unit) {
								pointerObject.RemoveMyUnit();
								break;
						}
				}
		}
		
		void Update() {
				foreach (PointerObject pointerObject in pointerObjects) {
						pointerObject.RadarRefresh();
				}
		}
}

public class PointerObject : MonoBehaviour
{
		public SpriteRenderer myIcon;
		private Renderer ren;
		public UnitBase myUnit;
		private float lastRadarUpdate;

		public void SetMyUnit(UnitBase unit) {
				myUnit = unit;
				// The first renderer under the unit is cached for the view test in SetPosition.
				ren = myUnit.GetComponentInChildren<Renderer>();
		}

		public void RemoveMyUnit() {
				myUnit = null;
				ren = null;
		}
		
		/// <summary>
		/// Shows the icon of a live unit as SetPosition does: only in range and in view.
		/// </summary>
		public void RadarRefresh() {
				if (myUnit != null && myUnit.aiAction != AIAction.DEAD) {
					lastRadarUpdate = Time.time;
						SetPosition();
				}
		}
		private void SetPosition() {
				if (myUnit != null) {
						// A point 3 units above the unit goes into the gameplay camera's viewport,
						// then back out through the GUI camera at depth 2, so the icon sits over
						// the unit on screen.
						Vector3 iconPosition = CameraLook.instance.camera.WorldToViewportPoint(myUnit.transform.position + Vector3.up*3);
						iconPosition = GUICamera.instance.camera.ViewportToWorldPoint(iconPosition);
						iconPosition.z = 2;
						transform.position = iconPosition;
                        transform.rotation = Quaternion.identity;
						if (Vector3.Distance(myUnit.transform.position, PickupController.instance.pickup.transform.position) < 70) {
								myIcon.enabled = IsVisibleFrom(ren);
						}
						else {
								myIcon.enabled = false;
						}
				}
		}

		/// <summary>
		/// Tests the renderer's bounding box against Camera.main's frustum, so partial overlap
		/// counts and occlusion is not checked.
		/// </summary>
		public bool IsVisibleFrom(Renderer renderer) {
				 Plane[] planes = GeometryUtility.CalculateFrustumPlanes(Camera.main);
				 return GeometryUtility.TestPlanesAABB(planes, renderer.bounds);
		}

		// Update is called once per frame
		private void Update() {
				// A slot that is empty or holds a dead unit hides its icon every frame.
				if (myUnit != null && myUnit.aiAction != AIAction.DEAD) {
						SetPosition();
				}
				else {
						myIcon.enabled = false;
				}
		}
}
