/*
 * Shows a month grid of day cells, starting at the current month and stepping forward or back one
 * month at a time. Start reads today's date and computes the month length. It shows the year label
 * and the month panel, works out the zero-based grid columns of the first day (startDay) and last
 * day (endDay), and fills Spots. ProcessEvents asks ReadEvent for each event ID's date and stores
 * the dates in dateToLocate, so UpdateSpot can have each CalendarEventButton enable the days that
 * have events. IncrementMonth and DecrementMonth derive the new month's columns from the current
 * month's edge columns.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Calendar : MonoBehaviour {

    public ReadEvent reader;
    /// <summary>
    /// dateToLocate is filled one entry per ID in the same order, so entry i of dateToLocate
    /// belongs to IDs[i]; CalendarEventButton relies on this pairing.
    /// </summary>
    public string[] IDs;

    private string dateToLocateString;

    public string[] dateToLocate;

    public int day;
    public int month;
    public int year;
    public string weekDay;
    public float yearDay;
    public int daysMonth;
    public string now;

    public CalendarEventButton[] SpotsButtons;
    public Text[] Spots;
    public Transform[] Months;
    public Text Years;
    public Text Now;

    public bool needUpdate;

    private string dayCorrected;
    private string monthCorrected;

    private float weekAux;
    private int weekDayInt;
    private int weekAuxInt;
    private int weekDayAux;
    /// <summary>
    /// Columns run 0 for Monday to 6 for Sunday, matching weekDayInt minus 1.
    /// </summary>
    public int startDay;
    public int endDay;
    private int position;

    private bool leap;

    /// <summary>
    /// The number of seconds ProcessEvents waits after each query before reading the result.
    /// </summary>
    public int delay = 1;
    
	// Use this for initialization
	void Start () {
        SetDate();
        LeapYear();
        MonthDays();
        SetYear();
        SetMonth();
        UpdateStartDayAndEndDay();
        UpdateSpot();
 	}
	
	// Update is called once per frame
	void FixedUpdate () {
        // While needUpdate is set, the columns are recomputed every physics step from the stored
        // day and weekday, but Spots is not refilled here.
        UpdateNow();
        if (needUpdate) {
            UpdateStartDayAndEndDay();
        }
	}

    public void GetEventID() {
        StartCoroutine("ProcessEvents");
    }

    public IEnumerator ProcessEvents() {
        int i = 0;
        while (i < IDs.Length)
        {
            // An ID shorter than two characters, such as an empty entry, ends the whole loop, and
            // later IDs are not queried.
            if (IDs[i].Length < 2) {
                break;
            }
            // The key and ID are set before StartQuery, and eventDataString is read after a fixed
            // wait of delay seconds rather than on a completion signal.
            reader.key = "date";
            reader.idToRead = IDs[i];
            reader.StartQuery();
            yield return new WaitForSeconds (delay);
            print("DATE: " + reader.eventDataString);
            dateToLocateString = dateToLocateString + reader.eventDataString + ";";
            // The whole string is split again each time, and the trailing ';' leaves an empty last
            // element.
            dateToLocate = dateToLocateString.Split(';');
            UpdateSpot();
            i++;
        }
    }

    void LeapYear() {
        if (System.DateTime.IsLeapYear(year))
        {
            leap = true;
        }
        else {
            leap = false;
        }

        Debug.Log("The year " + year + " is leap year: " + leap);
    }

    void MonthDays() {
        daysMonth = System.DateTime.DaysInMonth(year, month);
    }

    void SetYear() {
        Years.text = year.ToString();
    }

    void SetMonth() {
        // Months needs 12 entries, and only the one at index month-1 stays active.
        for (int i = 0; i < 12; i++) {
            if (i != month - 1)
            {
                Months[i].gameObject.SetActive(false);
            }
            else {
                Months[i].gameObject.SetActive(true);
            }
        }
    }

    void SetDate() {
        day = System.DateTime.Now.Day;
        month = System.DateTime.Now.Month;
        year = System.DateTime.Now.Year;

        yearDay = System.DateTime.Now.DayOfYear;
        weekDay = System.DateTime.Now.DayOfWeek.ToString();

        if (weekDay.Contains("Mon")) {
            weekDayInt = 1;
        }
        if (weekDay.Contains("Tue"))
        {
            weekDayInt = 2;
        }
        if (weekDay.Contains("Wed"))
        {
            weekDayInt = 3;
        }
        if (weekDay.Contains("Thu"))
        {
            weekDayInt = 4;
        }
        if (weekDay.Contains("Fri"))
        {
            weekDayInt = 5;
        }
        if (weekDay.Contains("Sat"))
        {
            weekDayInt = 6;
        }
        if (weekDay.Contains("Sun"))
        {
            weekDayInt = 7;
        }
    }

    void UpdateStartDayAndEndDay() {
        // The column of day 1 comes from today's day and weekday. For example, the 15th on a
        // Wednesday (3) gives 15-3-14 = -2, then 7+2 = 9, which wraps to column 2, a Wednesday
        // like the 1st.
        startDay = ((7 - (day - weekDayInt - (Mathf.FloorToInt(day / 7f) * 7))));
        if (startDay > 6)
        {
            startDay -= 7;
        }

        // The last day's column is the month length mod 7 counted from startDay. For example, a
        // 31-day month gives 31-28+2-1 = 4 with startDay 2, so the 31st falls on a Friday.
        endDay = daysMonth - (Mathf.FloorToInt(daysMonth / 7) * 7) + startDay - 1;
        if (endDay > 6) {
            endDay = endDay - 7;
        }
    }

    void UpdateNow() {
        now = System.DateTime.Now.ToString();
        Now.text = now;
    }

    void UpdateSpot() {

        int dayNumber = 1;
        for (int i = 0; i < Spots.Length; i++)
        {
            Spots[i].text = string.Empty;
            SpotsButtons[i].ownButton.interactable = false;
        }
        for (int i = 0; i < daysMonth; i++) {
            // Days that would land past the last Spot are counted but not drawn.
            if (startDay + i < Spots.Length)
            {
                Spots[startDay + i].text = dayNumber.ToString();
            }

            monthCorrected = month.ToString();
            dayCorrected = dayNumber.ToString();

            // Month and day are zero-padded so the date reads "year-MM-DD". For example, month 3
            // and day 5 give "-03-05", which must match the text of the event dates exactly.
            if (monthCorrected.Length == 1) {
                monthCorrected = "0" + monthCorrected;
            }

            if (dayCorrected.Length == 1) {
                dayCorrected = "0" + dayCorrected;
            }

            if (startDay + i < SpotsButtons.Length)
            {
                SpotsButtons[startDay + i].date = year.ToString() + "-" + monthCorrected + "-" + dayCorrected;
                SpotsButtons[startDay + i].CheckEventExists();
            }

            dayNumber++;
        }
    }

    public void IncrementMonth() {
        month++;
        if (month == 13) {
            month = 1;
            year++;
        }
        // The next month starts one column after this month's last day, and column 7 wraps to 0.
        // For example, endDay 4 gives startDay 5.
        startDay = endDay + 1;
        if (startDay == 7) {
            startDay = 0;
        }
        MonthDays();
        endDay = daysMonth - (Mathf.FloorToInt(daysMonth / 7) * 7) + startDay - 1;
        if (endDay > 6) {
            endDay = endDay - 7;
        }
        UpdateSpot();
        SetMonth();
        SetYear();
    }

    public void DecrementMonth() {
        month--;
        if (month == 0) {
            month = 12;
            year--;
        }
        // The previous month ends one column before this month's first day, and column -1 wraps to
        // 6.
        endDay = startDay - 1;
        if (endDay < 0) {
            endDay = 6;
        }
        MonthDays();
        // Counts back from that last column. For example, endDay 1 in a 30-day month gives 30-1-1
        // = 28, and 28 mod 7 = 0, so 7 wraps to startDay 0: the 1st falls on a Monday and the 30th
        // on a Tuesday.
        startDay = 7 - ((daysMonth - endDay - 1) - (Mathf.FloorToInt((daysMonth - endDay - 1) / 7) * 7));
        if (startDay > 6) {
            startDay = startDay - 7;
        }
        UpdateSpot();
        SetMonth();
        SetYear();
    }

}
