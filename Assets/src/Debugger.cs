/*
 * A static logging front for the game. The level helpers build a message and pass it to the
 * private Log method. When BuildSettings.LoggingEnabled is set, Log can append a timestamped line
 * to a file under the persistent data path, adds category markers, trims the text and writes it to
 * the Unity console at the matching level. Error and Critical report the message to GameAnalytics
 * before calling Log, so that report is sent even when logging is disabled.
 */
using UnityEngine;
using System;
using System.IO;

using GameAnalyticsSDK;

public class Debugger : MonoBehaviour {
    // Debug settings
    private static readonly bool LogToConsole = true;
    private static readonly bool LogToFile;
    private static readonly string LogFileName = "log.dat";

    public enum DebugLevel {
        Info,
        Warning,
        Error,
        Critical
    }

    public enum LogCategory {
        None,
        Server,
        EventService,
        Request,
        Response,
        Assets,
        Audio,
        GameState,
        Tutorial,
        Input,
        Store,
        ResourceTile,
        UI,
    }

    /// <summary>
    /// Only Info passes the category on to Log, which adds the *Category* and #Category# markers.
    /// The other levels prefix "Category: " themselves and call Log without a category, so they
    /// never get those markers.
    /// </summary>
    public static void Info(string message, LogCategory category = LogCategory.None) {
        Debugger.Log(message, Debugger.DebugLevel.Info, category);
    }

    public static void Warning(string message, LogCategory category = LogCategory.None) {
        string categoryMessage = category == LogCategory.None ? string.Empty : category + ": ";
        Debugger.Log(categoryMessage + message, Debugger.DebugLevel.Warning);
    }

    public static void Error(string message, LogCategory category = LogCategory.None) {
        GameAnalytics.NewErrorEvent(GAErrorSeverity.Error, message);

        string categoryMessage = category == LogCategory.None ? string.Empty : category + ": ";
        Debugger.Log(categoryMessage + message, Debugger.DebugLevel.Error);
    }

    public static void Critical(string message, LogCategory category = LogCategory.None) {
        GameAnalytics.NewErrorEvent(GAErrorSeverity.Critical, message);

        string categoryMessage = category == LogCategory.None ? string.Empty : category + ": ";
        Debugger.Log(categoryMessage + message, Debugger.DebugLevel.Critical);
    }

    private static void Log(string message, Debugger.DebugLevel type = Debugger.DebugLevel.Info, LogCategory category = LogCategory.None) {
        if (!BuildSettings.LoggingEnabled)
            return;

        if (LogToFile) {
            using (StreamWriter outfile = new StreamWriter(Application.persistentDataPath + "/" + Debugger.LogFileName, true)) {
                string text = DateTime.Now + " # ";

                // Critical has no tag in the file.
                switch (type) {
                    case Debugger.DebugLevel.Info:
                        text = text + "INF # ";
                        break;
                    case Debugger.DebugLevel.Warning:
                        text = text + "WAR # ";
                        break;
                    case Debugger.DebugLevel.Error:
                        text = text + "ERR # ";
                        break;
                }

                outfile.WriteLine(text + message);
            }
        }

        // Example: category Tutorial turns "Done" into "#Tutorial# *Tutorial* Done", while Server
        // gives only "*Server* Done".
        if (category != LogCategory.None) {
            message = "*" + category + "* " + message;
            if (ShouldCreateFilter(category))
                message = "#" + category + "# " + message;
        }


        if (!LogToConsole)
            return;

        // Message was too long and caused massive slowdowns and crashes.
        if (message.Length > 900)
            message = message.Substring(0, 900);

        // Critical is written with LogError, the same as Error.
        switch (type) {
            case Debugger.DebugLevel.Info:
                Debug.Log(message);
                break;
            case Debugger.DebugLevel.Warning:
                Debug.LogWarning(message);
                break;
            case Debugger.DebugLevel.Error:
            case Debugger.DebugLevel.Critical:
                Debug.LogError(message);
                break;
        }
    }

    /// <summary>
    /// Returns true for every category except the network, asset and audio ones listed; a true
    /// result adds the outer #Category# marker.
    /// </summary>
    private static bool ShouldCreateFilter(LogCategory category) {
        return (category != LogCategory.EventService 
            && category != LogCategory.Response
            && category != LogCategory.Request 
            && category != LogCategory.Server
            && category != LogCategory.Assets
            && category != LogCategory.Assets
            && category != LogCategory.Audio
        );
    }

    /// <summary>
    /// Logs the message, then a banner holding the title and the result between two runs of 20 '='
    /// characters; the color tags are rich-text markup for the console.
    /// </summary>
    public static void LogResult(string title, string message, DebugLevel level, LogCategory category = LogCategory.None) {
        string result = "<color=green>SUCCESS</color>";

        // Only DebugLevel.Error counts as FAILED and goes through Error, which also reports to
        // GameAnalytics. Warning and Critical still produce a SUCCESS banner logged at Info.
        if (level == DebugLevel.Error) {
            result = "<color=red>FAILED</color>";
            Error(message, category);
        }
        else {
            Info("<color=blue>" + message + "</color>", category);
        }

        Info("#" + category + "# " + new string('=', 20) + " " + title + " " + result + " " + new string('=', 20), category);
    }
}
