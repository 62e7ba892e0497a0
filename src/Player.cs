/*
 * Keeps the player's cash, writes it to PlayerPrefs under "Cash" on every change and raises
 * eventCashChanged with the new value. Instance lazily creates a GameObject holding a Player.
 * Awake then loads the saved amount, which defaults to 50000 when nothing is saved yet.
 */
using UnityEngine;

public class Player : MonoBehaviour {

    private static Player ins;
    /// <summary>
    /// Awake runs inside AddComponent on the new active GameObject, so the saved cash is loaded
    /// before Instance returns.
    /// </summary>
    public static Player Instance {
        get {
            if (ins == null) {
                GameObject go = new GameObject("Player");
                go.AddComponent(typeof(Player));
                ins = go.GetComponent<Player>();
            }
            return ins;
        }
    }

    private float cash;

    void Awake() {
        Initialization();        
    }

    public event System.Action<float> eventCashChanged;
    private void OnCashChanged (float cash) {
        Debug.Log("OnCashChanged");
        if (eventCashChanged != null) {
            eventCashChanged(Cash);
        }
    }

    public float Cash {
        get {
            return cash;
        }
        // Every assignment, including the load in Initialization, notifies listeners and saves the
        // value again.
        set {
            cash = value;
            OnCashChanged(Cash);
            PlayerPrefs.SetFloat("Cash", value);
        }
    }

    private void Initialization() {
        Cash = PlayerPrefs.GetFloat("Cash", 50000);
    }
    
    /// <summary>
    /// With cash at 500, a price of 400 leaves 100 and returns true. A price of 600 changes nothing
    /// and returns false.
    /// </summary>
    public bool CashTakeIfPlayerHave(float price) {
        if (Cash >= price) {
            Cash -= price;
            return true;
        }
        return false;
    }

    public string GetCashText() {
        return Cash.ToString();
    }
}
