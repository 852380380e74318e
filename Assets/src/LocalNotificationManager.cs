/*
 * Schedules local notifications through the UTNotifications Manager whenever the app loses focus
 * after the game has started, and cancels all of them when focus returns. On losing focus it
 * queues one for each building still becoming available, each running exploration task and each
 * occupying troop movement still collecting. It also adds two fixed come-back reminders. Each
 * delay is a target time minus Server.TimeStamp, cast to int, in seconds.
 */
using System;
using System.Collections.Generic;
using Assets.MarkUX.ViewModels.Models;
using UnityEngine;
using UTNotifications;

public class LocalNotificationManager : MonoBehaviour {
    public static LocalNotificationManager Instance;
    void Awake() {
        if (Instance == null) {
            Instance = this;
        } else {
            Debugger.Warning("Instance already declared, that's not right. Fix it or suffer the consequences...");
        }
    }
    public void Start() {
        Manager.Instance.Initialize(false, 0, false);
    }

    private void OnApplicationFocus(bool focus) {
        if (!Init.IsGameStarted || Application.platform == RuntimePlatform.WindowsEditor)
            return;

        if(focus) {
            // Clearing on every return means each loss of focus schedules from an empty set.
            Manager.Instance.CancelAllNotifications();
        }
        else {
            SetNotificationsForBuildings();
            SetNotificationsForExplore();
            SetComeBackNotifications();
            SetResourceTileCollectNotifications();
        }
    }

    private void SetNotificationsForBuildings() {
        // Covers every base the user owns.
        foreach (ClientPlayerBase playerBase in UserObject.MyUser.Bases) {
            foreach (ClientWorldObject clientWorldObject in playerBase.Buildings()) {
                // Only buildings whose AvailableFrom is still in the future get a notification.
                // Example: AvailableFrom 1000 with server time 940 schedules one 60 seconds ahead.
                if(clientWorldObject.AvailableFrom > Server.TimeStamp) {
                    long time = clientWorldObject.AvailableFrom - Server.TimeStamp;
                    string title = LanguageManager.getText(TextId.MestUpgradeWorldObjectNotificationTitle);
                    string message = String.Format(LanguageManager.getText(TextId.MestUpgradeWorldObjectNotificationBody),
                        clientWorldObject.GetLocalizedName());
                    // Random IDs from 100000 to 199999 keep these notifications apart from the
                    // fixed IDs 1 and 3 used by the come-back reminders.
                    Manager.Instance.ScheduleNotification((int) time, title, message, UnityEngine.Random.Range(100000, 200000),
                        new Dictionary<string, string>() {
                        { "notification_group_summary", string.Empty }
                    }, "default_notification_profile");
                }
            }
        }
    }

    private void SetNotificationsForExplore() {
        for (int i = 0; i < ExplorationManager.Instance.ExploreTasks.Count; i++) {
            ExplorationTaskPresentation task = ExplorationManager.Instance.ExploreTasks[i];

            if (task.IsExploring) {
                // IsExploring already holds AvailableFrom ahead of server time.
                long time = task.AvailableFrom - Server.TimeStamp;
                string title = LanguageManager.getText(TextId.MestExploreTaskNotificationTitle);
                string message = String.Format(LanguageManager.getText(TextId.MestExploreTaskNotificationBody));

                Manager.Instance.ScheduleNotification((int) time, title, message, UnityEngine.Random.Range(100000, 200000),
                    new Dictionary<string, string>() {
                        { "notification_group_summary", string.Empty }
                    }, "default_notification_profile");
            }
        }
    }

    /// <summary>
    /// 172800 and 691200 seconds are two and eight days, counted from the moment focus is lost;
    /// both reminders use the same title and body.
    /// </summary>
    private static void SetComeBackNotifications() {
        Manager.Instance.ScheduleNotification(172800, LanguageManager.getText(TextId.MestComeBackNotificationTitle), LanguageManager.getText(TextId.MestComeBackNotificationBody), 1,
            new Dictionary<string, string>() {
                { "notification_group_summary", string.Empty }
            }, "default_notification_profile");

        Manager.Instance.ScheduleNotification(691200, LanguageManager.getText(TextId.MestComeBackNotificationTitle), LanguageManager.getText(TextId.MestComeBackNotificationBody), 3,
            new Dictionary<string, string>() {
                { "notification_group_summary", string.Empty }
            }, "default_notification_profile");
    }

    /// <summary>
    /// One reminder per occupying troop movement, firing when its collecting ends.
    /// </summary>
    private static void SetResourceTileCollectNotifications() {
        var troopMovements = Troops.GetOccupyingMovements();
        for (int i = 0; i < troopMovements.Count; i++) {
            TroopMovement troopMovement = troopMovements[i];
            // Uses the same future-only check as buildings; the title and body reuse the
            // exploration texts.
            if (troopMovement.CollectingUntil > Server.TimeStamp) {
                Manager.Instance.ScheduleNotification((int) (troopMovement.CollectingUntil - Server.TimeStamp), LanguageManager.getText(TextId.MestExploreTaskNotificationTitle),
                    LanguageManager.getText(TextId.MestExploreTaskNotificationBody), UnityEngine.Random.Range(100000, 200000),
                    new Dictionary<string, string>() { { "notification_group_summary", string.Empty } }, "default_notification_profile");
            }
        }
    }
}
