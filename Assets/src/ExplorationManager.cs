/*
 * Lazily created singleton holding the player's exploration tasks. ReloadTasks queues a request
 * through NetworkHandler and, when the answer arrives, replaces the whole list with presentations
 * of the returned tasks; until then readers see the old list.
 */
using System.Collections.Generic;
using Assets.MarkUX.ViewModels.Models;
using Rivality.Shared.Enums;
using Rivality.Shared.Models.Shared;
using WelveRix.Network;

public class ExplorationManager {
    private static ExplorationManager _instance;

    public static ExplorationManager Instance {
        get {
            if (_instance == null) {
                _instance = new ExplorationManager();
            }
            return _instance;
        }
    }

    public List<ExplorationTaskPresentation> ExploreTasks = new List<ExplorationTaskPresentation>();

    public void ReloadTasks() {
        // If the request fails the callback never runs, and the previous list stays.
        NetworkHandler.Instance.Send(RequestMethod.Get, "/explorations", null,
            data => ExploreTasks = data.ToObject<List<SharedExplorationTask>>().ConvertAll(t => new ExplorationTaskPresentation(t)));
    }
}
