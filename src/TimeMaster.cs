using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Keeps the date of the last save in PlayerPrefs, so the main screen can pay the away income.
/// </summary>
public class TimeMaster : MonoBehaviour
{
    public static TimeMaster instance;

    void Awake()
    {
        instance = this;
    }

    public void SaveDate()
    {
        PlayerPrefs.SetString("Savedate", DateTime.UtcNow.ToString("o", CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Seconds from the stored date to now; 0 when no date is stored.
    /// </summary>
    public float CheckDate()
    {
        string savedate = PlayerPrefs.GetString("Savedate");
        if (savedate == "")
        {
            return 0;
        }
        return (float)(DateTime.UtcNow - DateTime.Parse(savedate, CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind)).TotalSeconds;
    }
}
