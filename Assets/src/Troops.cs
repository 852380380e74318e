/*
 * Lazily created singleton that keeps the troop movement list and replaces it whole when the
 * server answers ReloadTroopMovements. GetOccupyingMovements filters the current list, so it shows
 * nothing new until that answer has arrived.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Rivality.Shared.Enums;
using WelveRix.Network;

public class Troops {
    private static Troops _instance;

    public static Troops Instance {
        get {
            if (_instance == null) {
                _instance = new Troops();
            }
            return _instance;
        }
    }

    public List<TroopMovement> TroopMovements = new List<TroopMovement>();

    public void ReloadTroopMovements() {
        NetworkHandler.Instance.Send(RequestMethod.Get, "/troops/movements", null,
            data => TroopMovements = data.ToObject<List<TroopMovement>>());
    }

    public static List<TroopMovement> GetOccupyingMovements() {
        return Instance.TroopMovements.FindAll(m => m.IsOccupying);
    }
}
