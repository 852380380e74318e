/*
 * Unit view singleton: selecting a unit stores it and opens the selector popup, training adds the
 * selected unit to Training and closes the popup, and cancelling clears the selection and closes
 * it.
 */
using System.Collections.Generic;
using UnityEngine;

public class UnitItem {
    public ClientWorldObject Data;
}

/// <summary>
/// The unit view: selecting a unit opens the selector popup, whose build button trains it.
/// </summary>
public class Units : MonoBehaviour {
    public static Units Instance;

    public GameObject SelectorPopup;
    public UnitItem SelectedUnit;
    public List<UnitItem> Training = new List<UnitItem>();

    void Awake() {
        Instance = this;
    }

    public void Open() {
        gameObject.SetActive(true);
    }

    public void Close() {
        gameObject.SetActive(false);
    }

    public void SelectSpecificUnit(UnitItem unitItem) {
        SelectedUnit = unitItem;
        SelectorPopup.SetActive(true);
    }

    public void TrainSelectedUnit() {
        // SelectedUnit is kept after training, and Training keeps the order units were added in,
        // the same item possibly more than once.
        Training.Add(SelectedUnit);
        SelectorPopup.SetActive(false);
    }

    public void CancelSelection() {
        SelectedUnit = null;
        SelectorPopup.SetActive(false);
    }
}
