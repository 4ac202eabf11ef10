/*
 * Drives one calendar day cell. CheckEventExists only ever enables the button, taking the event ID
 * at the same index as the matching date in the Calendar's lists; UpdateSpot disables all cells
 * first. ShowEvent hands that ID to ViewEventID.
 */
using UnityEngine;
using UnityEngine.UI;

public class CalendarEventButton : MonoBehaviour {

    public string date;
    public string eventID;

    public Button ownButton;
    public Calendar calendarCore;

    public ViewEventID viewer;

    public void CheckEventExists() {
        for (int i = 0; i < calendarCore.dateToLocate.Length; i++) {
            if (date == calendarCore.dateToLocate[i]) {
                ownButton.interactable = true;
                eventID = calendarCore.IDs[i];
                break;
            }
        }
    }

    public void ShowEvent() {
        viewer.ID = eventID;
        viewer.SetID();
    }
}
