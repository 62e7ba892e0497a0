/*
 * Named group that reparents added objects under itself and can destroy its whole GameObject at
 * once; Hide, Show, Freeze and UnFreeze only set private flags.
 */
using System.Collections;using UnityEngine;





public class qb_Group : MonoBehaviour {
    public string groupName;
    bool visible;
    bool frozen;

    public void AddObject(GameObject newObject) {
        newObject.transform.parent = transform;
    }

    public void Hide() {
        visible = false;
    }

    public void Show() {
        visible = true;
    }

    public void Freeze() {
        frozen = true;
    }

    public void UnFreeze() {
        frozen = false;
    }

    public void CleanUp() {
        DestroyImmediate(this.gameObject);
    }
}
